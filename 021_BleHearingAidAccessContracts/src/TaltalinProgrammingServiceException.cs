/*
 * Exception that carries a CloudProErrorCode, so callers can branch on the code instead of parsing
 * the message.
 */
using System;
using DORVINIX.SAT.FittingApps.FitAppBaseContracts;

namespace BleHearingAidAccess.Contracts
{
    public class TaltalinProgrammingServiceException : Exception
    {
        public TaltalinProgrammingServiceException(CloudProErrorCode errorCode, string messsage)
            : base(messsage)
        {
            this.ErrorCode = errorCode;
        }

        public TaltalinProgrammingServiceException(CloudProErrorCode errorCode, string messsage, Exception innerException)
            : base(messsage, innerException)
        {
            this.ErrorCode = errorCode;
        }

        /// <summary>
        /// A get-only property assigned in both constructors, so the code cannot change after
        /// construction.
        /// </summary>
        public CloudProErrorCode ErrorCode { get; }
    }
}
