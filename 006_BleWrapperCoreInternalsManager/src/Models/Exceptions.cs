using System;
using Foundation.Core.BusinessLayer.DataStructures;
using Foundation.Core.BusinessLayer.DataStructures.Configuration;

namespace BleWrapper.Core.Models
{
    public class BleWrapperException : Exception
    {
        public BleWrapperException(string message) : base(message)
        {
        }

        public BleWrapperException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// The hearing aid has no programming service.
    /// </summary>
    public class ProgrammingNotSupportedException : BleWrapperException
    {
        public ProgrammingNotSupportedException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// An operation was asked for a hearing aid that is not connected.
    /// </summary>
    public class NotConnectedException : BleWrapperException
    {
        public NotConnectedException(string message) : base(message)
        {
        }
    }

    public class InvalidSideException : BleWrapperException
    {
        public InvalidSideException(Side side) : base($"Invalid side: {side}.")
        {
        }
    }

    public class InvalidReceiverSideException : BleWrapperException
    {
        public InvalidReceiverSideException(ReceiverSide receiverSide) : base($"Invalid receiver side: {receiverSide}.")
        {
        }
    }

    public class DeviceDoesNotSupportOperationException : BleWrapperException
    {
        public DeviceDoesNotSupportOperationException() : base("The device does not support this operation.")
        {
        }
    }

    public class ActiveProgramInfoVersionDoesNotSupportException : BleWrapperException
    {
        public ActiveProgramInfoVersionDoesNotSupportException(Version version)
            : base($"Active program info version {version} does not carry this value.")
        {
        }
    }
}
