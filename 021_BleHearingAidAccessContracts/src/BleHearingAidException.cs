/*
 * Abstract base exception that records which hearing aid failed; each constructor passes any
 * message and inner exception on to Exception and stores the device id.
 */
using System;

namespace BleHearingAidAccess.Contracts
{
    public abstract class BleHearingAidException : Exception
    {
        /// <summary>
        /// Set only by the constructors, exactly as given, with no null or empty check.
        /// </summary>
        public string BleHearingAidId { get; private set; }

        public BleHearingAidException(string bleHearingAidId)
        {
            this.BleHearingAidId = bleHearingAidId;
        }

        public BleHearingAidException(string message, string bleHearingAidId)
            : base(message)
        {
            this.BleHearingAidId = bleHearingAidId;
        }

        public BleHearingAidException(string message, Exception innerException, string bleHearingAidId)
            : base(message, innerException)
        {
            this.BleHearingAidId = bleHearingAidId;
        }
    }
}
