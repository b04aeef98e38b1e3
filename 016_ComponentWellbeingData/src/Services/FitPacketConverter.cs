using System;
using System.Collections.Generic;
using System.Linq;
using Foundation.Core.BusinessLayer.DataStructures.ExtendedDataCollection;

namespace Component.Wellbeing.Data.Services
{
    /// <summary>
    /// Turns a fit packet read from a hearing aid into the packages the repository stores.
    /// </summary>
    public static class FitPacketConverter
    {
        /// <summary>
        /// The records are consecutive minutes, the last one (DataLoggingLatestFitMinute) ending when
        /// the packet was fetched; Order is the record's place in the packet.
        /// </summary>
        public static IList<FitbitPackage> ToFitbitPackages(FitPacketDto fitPacket, DateTime fetchTime)
        {
            var records = fitPacket.FitPackages.ToList();
            return records.Select((record, order) => new FitbitPackage
            {
                FetchTime = fetchTime,
                PackageNumber = fitPacket.PackageNumber,
                OperationTimeCounter = fitPacket.DataLoggingLatestFitMinute,
                Order = order,
                EstimatedTimestampMin = fetchTime.AddMinutes(order - records.Count),
                EstimatedTimestampMax = fetchTime.AddMinutes(order - records.Count + 1),
                MobilityClass = record.MobilityClass,
                StepCounter = record.StepCounter,
                OwnVoiceSeconds = record.OwnVoiceSeconds
            }).ToList();
        }
    }
}
