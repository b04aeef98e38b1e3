/*
 * Defines two exception types derived from BleHearingAidException. Each has three constructors
 * that pass the message, inner exception and hearing aid id unchanged to the base class, so
 * callers can catch either type separately or both through the shared base.
 */
using System;

namespace BleHearingAidAccess.Contracts
{
    public class BleHearingAidNotSupportedException : BleHearingAidException
    {
        public BleHearingAidNotSupportedException(string bleHearingAidId) : base(bleHearingAidId) { }

        public BleHearingAidNotSupportedException(string message, string bleHearingAidId) : base(message, bleHearingAidId) { }

        /// <summary>
        /// Passes innerException on, so the cause of the failure stays attached to this exception.
        /// </summary>
        public BleHearingAidNotSupportedException(string message, Exception innerException, string bleHearingAidId) : base(message, innerException, bleHearingAidId) { }
    }

    /// <summary>
    /// Has the same three constructors as the type above, so either exception can be created with
    /// the same arguments.
    /// </summary>
    public class BleHearingAidNotPairedException : BleHearingAidException
    {
        public BleHearingAidNotPairedException(string bleHearingAidId) : base(bleHearingAidId) { }

        public BleHearingAidNotPairedException(string message, string bleHearingAidId) : base(message, bleHearingAidId) { }

        public BleHearingAidNotPairedException(string message, Exception innerException, string bleHearingAidId) : base(message, innerException, bleHearingAidId) { }
    }

}
