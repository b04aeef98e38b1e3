using Foundation.Core.BusinessLayer.Locator;
using VideoCall.Core.Services;

namespace VideoCall.Core
{
    /// <summary>
    /// Registers the video-call core services. The app registers IVideoCallAdapter (and an
    /// ILoggerProvider for the call logger); 032 registers the IceLink and platform services.
    /// </summary>
    public static class VideoCallCore
    {
        public static void Init(IBasicServiceCollection serviceCollection)
        {
            serviceCollection.Register<IFileService, FileService>();
            serviceCollection.RegisterSingleton<IVideoCallLogger, VideoCallLogger>();
            serviceCollection.RegisterSingleton<IVideoCallConfigurationService, VideoCallConfigurationService>();
            serviceCollection.Register<IVideoCallBackendService, VideoCallBackendService>();
            serviceCollection.RegisterSingleton<IVideoCallDataPreparationService, VideoCallDataPreparationService>();
            serviceCollection.RegisterSingleton<IVideoCallChannelPreparationService, VideoCallChannelPreparationService>();
            serviceCollection.Register<IVideoCallDataTrackingService, VideoCallDataTrackingService>();
            serviceCollection.Register<IVideoCallPermissionService, VideoCallPermissionService>();
            serviceCollection.RegisterSingleton<IVideoCallBleService, VideoCallBleService>();
            serviceCollection.RegisterSingleton<IVideoRemoteFittingComponent, VideoRemoteFittingComponent>();
        }
    }
}
