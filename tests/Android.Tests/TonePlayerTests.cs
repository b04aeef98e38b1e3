using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Acoustic.Core.Contracts;
using Acoustic.Core.Internal.Contracts;
using Acoustic.Core.Models;
using Acoustic.Droid.Contracts;
using Android.App;
using Android.Content;
using Android.Media;
using Xunit;

namespace Android.Tests
{
    public class TonePlayerTests
    {
        private readonly AudioManager _audio;
        private readonly NotificationManager _notifications;

        public TonePlayerTests()
        {
            Platform.Locator.Resolve<ISoundPlayManager>().SetDeviceStream(OutputStream.Media);
            _audio = (AudioManager)Application.Context.GetSystemService(Context.AudioService);
            _notifications = (NotificationManager)Application.Context.GetSystemService(Context.NotificationService);
            _audio.Mode = Mode.Normal;
            _audio.RingerMode = RingerMode.Normal;
            _audio.OutputDevices.Clear();
            _audio.OutputDevices.Add(new AudioDeviceInfo(AudioDeviceType.BuiltinSpeaker));
            _notifications.CurrentInterruptionFilter = InterruptionFilter.All;
            Platform.Locator.Resolve<IDeviceVolumeManager>().SetVolume(10);
        }

        [Theory]
        [InlineData(OutputStream.Media, Stream.Music)]
        [InlineData(OutputStream.VoiceCall, Stream.Ring)]
        public async Task PlayTone_WritesTheToneToTheSpeakerOnTheChosenStream(OutputStream output, Stream expected)
        {
            Platform.Locator.Resolve<ISoundPlayManager>().SetDeviceStream(output);
            var tone = Enumerable.Range(0, 882).Select(i => (byte)i).ToArray();

            var played = await Platform.Locator.Resolve<IAcousticAdapter>().PlayToneAsync(tone, CancellationToken.None);

            var track = AudioTrack.Created.Last();
            Assert.True(played);
            Assert.Equal(tone, track.WrittenData);
            Assert.Equal(expected, track.Attributes.LegacyStreamType);
            Assert.Equal(AudioDeviceType.BuiltinSpeaker, track.PreferredDevice.Type);
            Assert.True(track.IsReleased);
            Assert.Equal(output, Platform.Locator.Resolve<ISoundPlayManager>().GetDeviceStream());
        }

        [Fact]
        public async Task PlayTone_ReturnsFalseWhenTheMarkerNeverComes_AndTheNextToneStillPlays()
        {
            var parameters = Platform.Locator.Resolve<ITonePlayingParameters>();
            var player = Platform.Locator.Resolve<IAcousticAdapter>();
            parameters.AudioTrackMode = AudioTrackMode.Static;
            try
            {
                Assert.False(await player.PlayToneAsync(new byte[200], CancellationToken.None));
            }
            finally
            {
                parameters.ResetToDefault();
            }

            Assert.True(await player.PlayToneAsync(new byte[200], CancellationToken.None).WaitAsync(TimeSpan.FromSeconds(5)));
        }

        [Theory]
        [InlineData("ok", SoundPlayStatus.Ok)]
        [InlineData("call", SoundPlayStatus.ErrorCallInProgress)]
        [InlineData("dnd", SoundPlayStatus.ErrorDeviceDoNotDisturbIsEnabled)]
        [InlineData("silent", SoundPlayStatus.ErrorDeviceDoNotDisturbIsEnabled)]
        [InlineData("headset", SoundPlayStatus.ErrorHeadsetConnected)]
        [InlineData("low", SoundPlayStatus.ErrorDeviceVolumeTooLow)]
        [InlineData("high", SoundPlayStatus.ErrorDeviceVolumeTooHigh)]
        public void GetPlayStatus_ReportsTheFirstReasonNotToPlay(string state, SoundPlayStatus expected)
        {
            var volume = Platform.Locator.Resolve<IDeviceVolumeManager>();
            switch (state)
            {
                case "call": _audio.Mode = Mode.InCall; _audio.RingerMode = RingerMode.Silent; break;
                case "dnd": _notifications.CurrentInterruptionFilter = InterruptionFilter.Priority; break;
                case "silent": _audio.RingerMode = RingerMode.Silent; break;
                case "headset": _audio.OutputDevices.Add(new AudioDeviceInfo(AudioDeviceType.WiredHeadphones)); volume.SetVolume(0); break;
                case "low": volume.SetVolume(volume.GetDeviceMaxVolume() / 2 - 1); break;
                case "high": volume.SetVolume(volume.GetDeviceMaxVolume()); break;
            }

            Assert.Equal(expected, Platform.Locator.Resolve<ISoundPlayManager>().GetPlayStatus());
        }

        [Fact]
        public void Volume_IsReadAndSetOnTheToneStream()
        {
            var volume = Platform.Locator.Resolve<IDeviceVolumeManager>();
            volume.SetVolume(12);
            Platform.Locator.Resolve<ISoundPlayManager>().SetDeviceStream(OutputStream.VoiceCall);
            volume.SetVolume(3);

            Assert.Equal(3, volume.GetDeviceCurrentVolume());
            Assert.Equal(_audio.GetStreamMaxVolume(Stream.Ring), volume.GetDeviceMaxVolume());
            Assert.Equal(12, _audio.GetStreamVolume(Stream.Music));
        }
    }
}
