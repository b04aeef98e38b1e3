/*
 * Supplies the video call configuration. It loads the embedded JSON resource through IFileService
 * and ISerializationService on the first access of VideoCallConfiguration and caches the result
 * afterwards.
 */
using Foundation.Core.BusinessLayer.Manager.HttpManager;
using VideoCall.Core.Models;

namespace VideoCall.Core.Services
{
    public class VideoCallConfigurationService : IVideoCallConfigurationService
    {
        private const string VideoCallConfigurationFilePath = "VideoCall.Core.Configuration.VideoCallConfiguration.Json";

        private readonly IFileService _fileService;
        private readonly ISerializationService _serializationService;

        private VideoCallConfiguration _videoCallConfiguration;
        
        /// <summary>
        /// If deserialization returns null, nothing is cached and the next access reads and parses
        /// the resource again.
        /// </summary>
        public VideoCallConfiguration VideoCallConfiguration => _videoCallConfiguration ??
                                                                (_videoCallConfiguration = ReadVideoCallConfiguration());

        public VideoCallConfigurationService(IFileService fileService, ISerializationService serializationService)
        {
            _fileService = fileService;
            _serializationService = serializationService;
        }

        private VideoCallConfiguration ReadVideoCallConfiguration()
        {
            // No assembly is passed, so FileService looks the resource up in its own default
            // assembly.
            var content = _fileService.ReadFile(VideoCallConfigurationFilePath);
            return _serializationService.DeserializeJsonString<VideoCallConfiguration>(content);
        }
    }
}
