// Generated FAPI access layer (service descriptions, request builders, setting viewers) for the
// services the app uses. Each member names its service parameter; the framework carries it.
using System.Collections.Generic;
using System.Linq;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;
using FapiAccessLayer.ProductFapiConfiguration.UserConfigurableFeatures;

namespace FapiAccessLayer.ProductFapiService.UserConfigurableFeatures
{
    public static class Service
    {
        public const int Id = 18;

        public const string Name = "UserConfigurableFeatures";
    }

    [ImplementsService(Name = "UserConfigurableFeatures", ID = Service.Id, Version = "2.5", IsReleased = true)]
    public class Communication_2_5 : FapiCommunication
    {
        public Communication_2_5 GetCurrentVcPosition()
        {
            Read(new FapiParameterID(Service.Id, "CurrentVcPosition", FapiParameterType.ClientOutput));
            return this;
        }

        public Communication_2_5 SendSetVolumePositionCommand(double position, YesNoStep suppressIndicator)
        {
            Command(new FapiParameterID(Service.Id, "SetVolumePosition", FapiParameterType.Command), position, suppressIndicator.ID);
            return this;
        }

        public Communication_2_5 SendSetTinnitusNoiserVolumePositionCommand(double position, YesNoStep suppressIndicator)
        {
            Command(new FapiParameterID(Service.Id, "SetTinnitusNoiserVolumePosition", FapiParameterType.Command), position, suppressIndicator.ID);
            return this;
        }

        public Communication_2_5 SendSetSoundBalancePositionCommand(double position, YesNoStep suppressIndicator)
        {
            Command(new FapiParameterID(Service.Id, "SetSoundBalancePosition", FapiParameterType.Command), position, suppressIndicator.ID);
            return this;
        }

        public Communication_2_5 SendSetActiveHearingProgramCommand(double program, YesNoStep suppressIndicator)
        {
            Command(new FapiParameterID(Service.Id, "SetActiveHearingProgram", FapiParameterType.Command), program, suppressIndicator.ID);
            return this;
        }

        public Communication_2_5 SendSetCrosVcVolumeForAllHpCommand(double hp1, double hp2, double hp3, double hp4, double hp5, double hp6)
        {
            Command(new FapiParameterID(Service.Id, "SetCrosVcVolumeForAllHp", FapiParameterType.Command), hp1, hp2, hp3, hp4, hp5, hp6);
            return this;
        }

        public Communication_2_5 SendSetIntelliZoom1DCommand(CommandInput_IntelliZoomValueStep_2_5 value)
        {
            Command(new FapiParameterID(Service.Id, "SetIntelliZoom1D", FapiParameterType.Command), value.ID);
            return this;
        }

        public Communication_2_5 SendSideLookNarrowFocusOffCommand()
        {
            Command(new FapiParameterID(Service.Id, "SideLookNarrowFocusOff", FapiParameterType.Command));
            return this;
        }

        public Communication_2_5 SendSideLookNarrowFocusFrontCommand()
        {
            Command(new FapiParameterID(Service.Id, "SideLookNarrowFocusFront", FapiParameterType.Command));
            return this;
        }

        public Communication_2_5 SendSideLookNarrowFocusBackCommand()
        {
            Command(new FapiParameterID(Service.Id, "SideLookNarrowFocusBack", FapiParameterType.Command));
            return this;
        }

        public Communication_2_5 SendSideLookNarrowFocusLeftCommand()
        {
            Command(new FapiParameterID(Service.Id, "SideLookNarrowFocusLeft", FapiParameterType.Command));
            return this;
        }

        public Communication_2_5 SendSideLookNarrowFocusRightCommand()
        {
            Command(new FapiParameterID(Service.Id, "SideLookNarrowFocusRight", FapiParameterType.Command));
            return this;
        }
    }

    public abstract class UserConfigurableFeaturesSettingViewer : FapiSettingViewer
    {
        protected UserConfigurableFeaturesSettingViewer(IUnknownStepCallback unknownStepCallback, FapiRequest fapiRequest) : base(fapiRequest, unknownStepCallback)
        {
            CurrentVcPosition = new ReadOnlyNumberParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "CurrentVcPosition", FapiParameterType.ClientOutput)));
            SetVolumePosition = new ReadOnlyNumberCommandParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "SetVolumePosition", FapiParameterType.Command)));
            SetTinnitusNoiserVolumePosition = new ReadOnlyNumberCommandParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "SetTinnitusNoiserVolumePosition", FapiParameterType.Command)));
            SetSoundBalancePosition = new ReadOnlyNumberCommandParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "SetSoundBalancePosition", FapiParameterType.Command)));
            SetActiveHearingProgram = new ReadOnlyNumberCommandParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "SetActiveHearingProgram", FapiParameterType.Command)));
            SetCrosVcVolumeForAllHp = new ReadOnlyNumberCommandParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "SetCrosVcVolumeForAllHp", FapiParameterType.Command)));
            SetIntelliZoom1D = new ReadOnlyNumberCommandParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "SetIntelliZoom1D", FapiParameterType.Command)));
            SideLookNarrowFocusOff = new ReadOnlyNumberCommandParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "SideLookNarrowFocusOff", FapiParameterType.Command)));
            SideLookNarrowFocusFront = new ReadOnlyNumberCommandParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "SideLookNarrowFocusFront", FapiParameterType.Command)));
            SideLookNarrowFocusBack = new ReadOnlyNumberCommandParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "SideLookNarrowFocusBack", FapiParameterType.Command)));
            SideLookNarrowFocusLeft = new ReadOnlyNumberCommandParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "SideLookNarrowFocusLeft", FapiParameterType.Command)));
            SideLookNarrowFocusRight = new ReadOnlyNumberCommandParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "SideLookNarrowFocusRight", FapiParameterType.Command)));
        }

        public virtual ReadOnlyNumberParameterAccessor CurrentVcPosition { get; }

        public virtual ReadOnlyNumberCommandParameterAccessor SetVolumePosition { get; }

        public virtual ReadOnlyNumberCommandParameterAccessor SetTinnitusNoiserVolumePosition { get; }

        public virtual ReadOnlyNumberCommandParameterAccessor SetSoundBalancePosition { get; }

        public virtual ReadOnlyNumberCommandParameterAccessor SetActiveHearingProgram { get; }

        public virtual ReadOnlyNumberCommandParameterAccessor SetCrosVcVolumeForAllHp { get; }

        public virtual ReadOnlyNumberCommandParameterAccessor SetIntelliZoom1D { get; }

        public virtual ReadOnlyNumberCommandParameterAccessor SideLookNarrowFocusOff { get; }

        public virtual ReadOnlyNumberCommandParameterAccessor SideLookNarrowFocusFront { get; }

        public virtual ReadOnlyNumberCommandParameterAccessor SideLookNarrowFocusBack { get; }

        public virtual ReadOnlyNumberCommandParameterAccessor SideLookNarrowFocusLeft { get; }

        public virtual ReadOnlyNumberCommandParameterAccessor SideLookNarrowFocusRight { get; }
    }

    [ImplementsService(Name = "UserConfigurableFeatures", ID = Service.Id, Version = "2.5", IsReleased = true)]
    public class SettingViewer_2_5 : UserConfigurableFeaturesSettingViewer
    {
        public SettingViewer_2_5(IUnknownStepCallback unknownStepCallback, FapiRequest fapiRequest) : base(unknownStepCallback, fapiRequest)
        {
        }
    }

    [ImplementsService(Name = "UserConfigurableFeatures", ID = Service.Id, Version = "3.0", IsReleased = true)]
    public class Communication_3_0 : FapiCommunication
    {
        public Communication_3_0 GetCurrentVcPosition()
        {
            Read(new FapiParameterID(Service.Id, "CurrentVcPosition", FapiParameterType.ClientOutput));
            return this;
        }

        public Communication_3_0 SendSetVolumePositionCommand(double position, YesNoStep suppressIndicator)
        {
            Command(new FapiParameterID(Service.Id, "SetVolumePosition", FapiParameterType.Command), position, suppressIndicator.ID);
            return this;
        }

        public Communication_3_0 SendSetTinnitusNoiserVolumePositionCommand(double position, YesNoStep suppressIndicator)
        {
            Command(new FapiParameterID(Service.Id, "SetTinnitusNoiserVolumePosition", FapiParameterType.Command), position, suppressIndicator.ID);
            return this;
        }

        public Communication_3_0 SendSetSoundBalancePositionCommand(double position, YesNoStep suppressIndicator)
        {
            Command(new FapiParameterID(Service.Id, "SetSoundBalancePosition", FapiParameterType.Command), position, suppressIndicator.ID);
            return this;
        }

        public Communication_3_0 SendSetActiveHearingProgramCommand(double program, YesNoStep suppressIndicator)
        {
            Command(new FapiParameterID(Service.Id, "SetActiveHearingProgram", FapiParameterType.Command), program, suppressIndicator.ID);
            return this;
        }

        public Communication_3_0 SendSetCrosVcVolumeForAllHpCommand(double hp1, double hp2, double hp3, double hp4, double hp5, double hp6)
        {
            Command(new FapiParameterID(Service.Id, "SetCrosVcVolumeForAllHp", FapiParameterType.Command), hp1, hp2, hp3, hp4, hp5, hp6);
            return this;
        }

        public Communication_3_0 SendSetIntelliZoom1DCommand(CommandInput_IntelliZoomValueStep_3_0 value)
        {
            Command(new FapiParameterID(Service.Id, "SetIntelliZoom1D", FapiParameterType.Command), value.ID);
            return this;
        }

        public Communication_3_0 SendSideLookNarrowFocusOffCommand()
        {
            Command(new FapiParameterID(Service.Id, "SideLookNarrowFocusOff", FapiParameterType.Command));
            return this;
        }

        public Communication_3_0 SendSideLookNarrowFocusFrontCommand()
        {
            Command(new FapiParameterID(Service.Id, "SideLookNarrowFocusFront", FapiParameterType.Command));
            return this;
        }

        public Communication_3_0 SendSideLookNarrowFocusBackCommand()
        {
            Command(new FapiParameterID(Service.Id, "SideLookNarrowFocusBack", FapiParameterType.Command));
            return this;
        }

        public Communication_3_0 SendSideLookNarrowFocusLeftCommand()
        {
            Command(new FapiParameterID(Service.Id, "SideLookNarrowFocusLeft", FapiParameterType.Command));
            return this;
        }

        public Communication_3_0 SendSideLookNarrowFocusRightCommand()
        {
            Command(new FapiParameterID(Service.Id, "SideLookNarrowFocusRight", FapiParameterType.Command));
            return this;
        }
    }

    [ImplementsService(Name = "UserConfigurableFeatures", ID = Service.Id, Version = "3.0", IsReleased = true)]
    public class SettingViewer_3_0 : UserConfigurableFeaturesSettingViewer
    {
        public SettingViewer_3_0(IUnknownStepCallback unknownStepCallback, FapiRequest fapiRequest) : base(unknownStepCallback, fapiRequest)
        {
        }
    }

    [ImplementsService(Name = "UserConfigurableFeatures", ID = Service.Id, Version = "3.1", IsReleased = true)]
    public class Communication_3_1 : FapiCommunication
    {
        public Communication_3_1 GetCurrentVcPosition()
        {
            Read(new FapiParameterID(Service.Id, "CurrentVcPosition", FapiParameterType.ClientOutput));
            return this;
        }

        public Communication_3_1 SendSetVolumePositionCommand(double position, YesNoStep suppressIndicator)
        {
            Command(new FapiParameterID(Service.Id, "SetVolumePosition", FapiParameterType.Command), position, suppressIndicator.ID);
            return this;
        }

        public Communication_3_1 SendSetTinnitusNoiserVolumePositionCommand(double position, YesNoStep suppressIndicator)
        {
            Command(new FapiParameterID(Service.Id, "SetTinnitusNoiserVolumePosition", FapiParameterType.Command), position, suppressIndicator.ID);
            return this;
        }

        public Communication_3_1 SendSetSoundBalancePositionCommand(double position, YesNoStep suppressIndicator)
        {
            Command(new FapiParameterID(Service.Id, "SetSoundBalancePosition", FapiParameterType.Command), position, suppressIndicator.ID);
            return this;
        }

        public Communication_3_1 SendSetActiveHearingProgramCommand(double program, YesNoStep suppressIndicator)
        {
            Command(new FapiParameterID(Service.Id, "SetActiveHearingProgram", FapiParameterType.Command), program, suppressIndicator.ID);
            return this;
        }

        public Communication_3_1 SendSetCrosVcVolumeForAllHpCommand(double hp1, double hp2, double hp3, double hp4, double hp5, double hp6)
        {
            Command(new FapiParameterID(Service.Id, "SetCrosVcVolumeForAllHp", FapiParameterType.Command), hp1, hp2, hp3, hp4, hp5, hp6);
            return this;
        }

        public Communication_3_1 SendSetIntelliZoom1DCommand(CommandInput_IntelliZoomValueStep_3_1 value)
        {
            Command(new FapiParameterID(Service.Id, "SetIntelliZoom1D", FapiParameterType.Command), value.ID);
            return this;
        }

        public Communication_3_1 SendSideLookNarrowFocusOffCommand()
        {
            Command(new FapiParameterID(Service.Id, "SideLookNarrowFocusOff", FapiParameterType.Command));
            return this;
        }

        public Communication_3_1 SendSideLookNarrowFocusFrontCommand()
        {
            Command(new FapiParameterID(Service.Id, "SideLookNarrowFocusFront", FapiParameterType.Command));
            return this;
        }

        public Communication_3_1 SendSideLookNarrowFocusBackCommand()
        {
            Command(new FapiParameterID(Service.Id, "SideLookNarrowFocusBack", FapiParameterType.Command));
            return this;
        }

        public Communication_3_1 SendSideLookNarrowFocusLeftCommand()
        {
            Command(new FapiParameterID(Service.Id, "SideLookNarrowFocusLeft", FapiParameterType.Command));
            return this;
        }

        public Communication_3_1 SendSideLookNarrowFocusRightCommand()
        {
            Command(new FapiParameterID(Service.Id, "SideLookNarrowFocusRight", FapiParameterType.Command));
            return this;
        }
    }

    [ImplementsService(Name = "UserConfigurableFeatures", ID = Service.Id, Version = "3.1", IsReleased = true)]
    public class SettingViewer_3_1 : UserConfigurableFeaturesSettingViewer
    {
        public SettingViewer_3_1(IUnknownStepCallback unknownStepCallback, FapiRequest fapiRequest) : base(unknownStepCallback, fapiRequest)
        {
        }
    }

    [ImplementsService(Name = "UserConfigurableFeatures", ID = Service.Id, Version = "3.2", IsReleased = true)]
    public class Communication_3_2 : FapiCommunication
    {
        public Communication_3_2 GetCurrentVcPosition()
        {
            Read(new FapiParameterID(Service.Id, "CurrentVcPosition", FapiParameterType.ClientOutput));
            return this;
        }

        public Communication_3_2 SendSetVolumePositionCommand(double position, YesNoStep suppressIndicator)
        {
            Command(new FapiParameterID(Service.Id, "SetVolumePosition", FapiParameterType.Command), position, suppressIndicator.ID);
            return this;
        }

        public Communication_3_2 SendSetTinnitusNoiserVolumePositionCommand(double position, YesNoStep suppressIndicator)
        {
            Command(new FapiParameterID(Service.Id, "SetTinnitusNoiserVolumePosition", FapiParameterType.Command), position, suppressIndicator.ID);
            return this;
        }

        public Communication_3_2 SendSetSoundBalancePositionCommand(double position, YesNoStep suppressIndicator)
        {
            Command(new FapiParameterID(Service.Id, "SetSoundBalancePosition", FapiParameterType.Command), position, suppressIndicator.ID);
            return this;
        }

        public Communication_3_2 SendSetActiveHearingProgramCommand(double program, YesNoStep suppressIndicator)
        {
            Command(new FapiParameterID(Service.Id, "SetActiveHearingProgram", FapiParameterType.Command), program, suppressIndicator.ID);
            return this;
        }

        public Communication_3_2 SendSetCrosVcVolumeForAllHpCommand(double hp1, double hp2, double hp3, double hp4, double hp5, double hp6)
        {
            Command(new FapiParameterID(Service.Id, "SetCrosVcVolumeForAllHp", FapiParameterType.Command), hp1, hp2, hp3, hp4, hp5, hp6);
            return this;
        }

        public Communication_3_2 SendSetIntelliZoom1DCommand(CommandInput_IntelliZoomValueStep_3_2 value)
        {
            Command(new FapiParameterID(Service.Id, "SetIntelliZoom1D", FapiParameterType.Command), value.ID);
            return this;
        }

        public Communication_3_2 SendSideLookNarrowFocusOffCommand()
        {
            Command(new FapiParameterID(Service.Id, "SideLookNarrowFocusOff", FapiParameterType.Command));
            return this;
        }

        public Communication_3_2 SendSideLookNarrowFocusFrontCommand()
        {
            Command(new FapiParameterID(Service.Id, "SideLookNarrowFocusFront", FapiParameterType.Command));
            return this;
        }

        public Communication_3_2 SendSideLookNarrowFocusBackCommand()
        {
            Command(new FapiParameterID(Service.Id, "SideLookNarrowFocusBack", FapiParameterType.Command));
            return this;
        }

        public Communication_3_2 SendSideLookNarrowFocusLeftCommand()
        {
            Command(new FapiParameterID(Service.Id, "SideLookNarrowFocusLeft", FapiParameterType.Command));
            return this;
        }

        public Communication_3_2 SendSideLookNarrowFocusRightCommand()
        {
            Command(new FapiParameterID(Service.Id, "SideLookNarrowFocusRight", FapiParameterType.Command));
            return this;
        }
    }

    [ImplementsService(Name = "UserConfigurableFeatures", ID = Service.Id, Version = "3.2", IsReleased = true)]
    public class SettingViewer_3_2 : UserConfigurableFeaturesSettingViewer
    {
        public SettingViewer_3_2(IUnknownStepCallback unknownStepCallback, FapiRequest fapiRequest) : base(unknownStepCallback, fapiRequest)
        {
        }
    }
}
