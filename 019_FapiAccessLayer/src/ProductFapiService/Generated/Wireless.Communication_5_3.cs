// Generated FAPI access layer: Wireless 5.3 request builder, addressing the parameters by the
// service indexes its setting viewer (Wireless.cs) reads.
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;
using FapiAccessLayer.ProductFapiConfiguration.Wireless;

namespace FapiAccessLayer.ProductFapiService.Wireless
{
    [ImplementsService(Name = "Wireless", ID = 38, Version = "5.3", IsReleased = false)]
    public class Communication_5_3 : FapiCommunication
    {
        public Communication_5_3 GetTinnitusVcBinauralSynchronization()
        {
            Read(new NumericFapiParameterID(38, 5, FapiParameterType.ClientInput));
            return this;
        }

        public Communication_5_3 SendConfigureRfKeepAliveCommand(CommandInput_KeepAliveSendIntervalStep_5_3 interval)
        {
            Command(new NumericFapiParameterID(38, 0, FapiParameterType.Command), interval.ID);
            return this;
        }

        public Communication_5_3 SendRfOffCommand()
        {
            Command(new NumericFapiParameterID(38, 5, FapiParameterType.Command));
            return this;
        }
    }
}
