/*
 * Exposes a fixed set of logging, fit-packet and snapshot values, plus a few command entries, as
 * typed read-only accessors over the Parameters collection inherited from FapiSettingViewer. Each
 * property reads one slot of that collection at a hard-coded position, 0 through 43, and casts it
 * to the accessor type that slot is expected to hold. The properties share no state besides that
 * collection. Their only dependency is that its slots hold these types in exactly this order.
 */
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;
namespace FapiAccessLayer.ProductFapiService.Datalogging
{
        public partial class SettingViewer_9_3 : FapiSettingViewer
        {
            #region Service settings viewers

            /// <summary>
            /// Index 0 opens an unbroken sequence of indices from 0 to 43. Inserting or removing a
            /// property therefore means renumbering every later getter together with the
            /// collection's layout. Because each getter is virtual, a subclass can override it to
            /// return a different accessor.
            /// </summary>
            public virtual ReadOnlyNumberParameterAccessor DataLoggingResetTimestamp
            {
                // The explicit cast throws InvalidCastException if slot 0 holds some other
                // accessor type. A null slot casts to null without error, so callers then get null
                // rather than an exception.
                get { return (ReadOnlyNumberParameterAccessor)Parameters[0]; }
            }

            public virtual ReadOnlyNumberParameterAccessor DataLoggingRfLinkIdle
            {
                get { return (ReadOnlyNumberParameterAccessor)Parameters[1]; }
            }

            public virtual ReadOnlyNumberParameterAccessor DataLoggingRfOff
            {
                get { return (ReadOnlyNumberParameterAccessor)Parameters[2]; }
            }

            public virtual ReadOnlyNumberParameterAccessor DataLoggingRfReboot
            {
                get { return (ReadOnlyNumberParameterAccessor)Parameters[3]; }
            }

            public virtual ReadOnlyNumberParameterAccessor DataLoggingSbcErrorFlagCount
            {
                get { return (ReadOnlyNumberParameterAccessor)Parameters[4]; }
            }

            public virtual ReadOnlyNumberParameterAccessor DataLoggingSbcFaultCount
            {
                get { return (ReadOnlyNumberParameterAccessor)Parameters[5]; }
            }

            public virtual ReadOnlyNumberParameterAccessor DataLoggingScChanges
            {
                get { return (ReadOnlyNumberParameterAccessor)Parameters[6]; }
            }

            public virtual ReadOnlyNumberParameterAccessor DataLoggingSlkRequests
            {
                get { return (ReadOnlyNumberParameterAccessor)Parameters[7]; }
            }

            public virtual ReadOnlyNumberParameterAccessor DataLoggingStreaming
            {
                get { return (ReadOnlyNumberParameterAccessor)Parameters[8]; }
            }

            /// <summary>
            /// Unlike its neighbours, slot 9 holds a vector accessor. Casting it to the scalar
            /// ReadOnlyNumberParameterAccessor would fail, so the property type and the cast must
            /// be changed together.
            /// </summary>
            public virtual ReadOnlyNumberVectorParameterAccessor DataLoggingTime
            {
                get { return (ReadOnlyNumberVectorParameterAccessor)Parameters[9]; }
            }

            public virtual ReadOnlyNumberParameterAccessor DataLoggingTinVcChanges
            {
                get { return (ReadOnlyNumberParameterAccessor)Parameters[10]; }
            }

            public virtual ReadOnlyNumberParameterAccessor DataLoggingTvboxRequests
            {
                get { return (ReadOnlyNumberParameterAccessor)Parameters[11]; }
            }

            public virtual ReadOnlyNumberParameterAccessor DataLoggingVcChanges
            {
                get { return (ReadOnlyNumberParameterAccessor)Parameters[12]; }
            }

            public virtual ReadOnlyNumberParameterAccessor DataLoggingWatchdogResets
            {
                get { return (ReadOnlyNumberParameterAccessor)Parameters[13]; }
            }

            public virtual ReadOnlyNumberParameterAccessor DataLoggingWncRequests
            {
                get { return (ReadOnlyNumberParameterAccessor)Parameters[14]; }
            }

            /// <summary>
            /// The High and Low identifier parts sit in adjacent slots 15 and 16 and are exposed
            /// separately. Nothing in this class combines them.
            /// </summary>
            public virtual ReadOnlyNumberParameterAccessor EdcUniqueHiIdentifierHigh
            {
                get { return (ReadOnlyNumberParameterAccessor)Parameters[15]; }
            }

            public virtual ReadOnlyNumberParameterAccessor EdcUniqueHiIdentifierLow
            {
                get { return (ReadOnlyNumberParameterAccessor)Parameters[16]; }
            }

            /// <summary>
            /// Slots 17 to 24 are mostly vector accessors. FitPacketNumber at 21 is the one scalar
            /// among them.
            /// </summary>
            public virtual ReadOnlyNumberVectorParameterAccessor FitPacketClasses
            {
                get { return (ReadOnlyNumberVectorParameterAccessor)Parameters[17]; }
            }

            public virtual ReadOnlyNumberVectorParameterAccessor FitPacketHp
            {
                get { return (ReadOnlyNumberVectorParameterAccessor)Parameters[18]; }
            }

            public virtual ReadOnlyNumberVectorParameterAccessor FitPacketLevels
            {
                get { return (ReadOnlyNumberVectorParameterAccessor)Parameters[19]; }
            }

            public virtual ReadOnlyNumberVectorParameterAccessor FitPacketMobilityClass
            {
                get { return (ReadOnlyNumberVectorParameterAccessor)Parameters[20]; }
            }

            public virtual ReadOnlyNumberParameterAccessor FitPacketNumber
            {
                get { return (ReadOnlyNumberParameterAccessor)Parameters[21]; }
            }

            public virtual ReadOnlyNumberVectorParameterAccessor FitPacketOwnVoice
            {
                get { return (ReadOnlyNumberVectorParameterAccessor)Parameters[22]; }
            }

            public virtual ReadOnlyNumberVectorParameterAccessor FitPacketStepCounter
            {
                get { return (ReadOnlyNumberVectorParameterAccessor)Parameters[23]; }
            }

            public virtual ReadOnlyNumberVectorParameterAccessor FitPacketWindActivity
            {
                get { return (ReadOnlyNumberVectorParameterAccessor)Parameters[24]; }
            }

            /// <summary>
            /// Slot 25 is the only step accessor here and is typed with YesNoStep. The generic
            /// argument is part of the cast, so a step accessor over a different step type in this
            /// slot would also fail the cast.
            /// </summary>
            public virtual ReadOnlyStepParameterAccessor<YesNoStep> IsLoggedDataModifiedByProgramHandling
            {
                get { return (ReadOnlyStepParameterAccessor<YesNoStep>)Parameters[25]; }
            }

            /// <summary>
            /// LatestFitPacket is a separate scalar at slot 26, distinct from FitPacketNumber at
            /// 21.
            /// </summary>
            public virtual ReadOnlyNumberParameterAccessor LatestFitPacket
            {
                get { return (ReadOnlyNumberParameterAccessor)Parameters[26]; }
            }

            /// <summary>
            /// Slots 27 to 38 form the snapshot group, and all are read as single numbers. This
            /// holds even where the matching FitPacket entry above is a vector, for example
            /// SnapshotHp at 31 versus FitPacketHp at 18.
            /// </summary>
            public virtual ReadOnlyNumberParameterAccessor SnapshotBinauralAdaption
            {
                get { return (ReadOnlyNumberParameterAccessor)Parameters[27]; }
            }

            public virtual ReadOnlyNumberParameterAccessor SnapshotClasses
            {
                get { return (ReadOnlyNumberParameterAccessor)Parameters[28]; }
            }

            public virtual ReadOnlyNumberParameterAccessor SnapshotClassifierNoiseLevel
            {
                get { return (ReadOnlyNumberParameterAccessor)Parameters[29]; }
            }

            public virtual ReadOnlyNumberParameterAccessor SnapshotEstimatedSnr
            {
                get { return (ReadOnlyNumberParameterAccessor)Parameters[30]; }
            }

            public virtual ReadOnlyNumberParameterAccessor SnapshotHp
            {
                get { return (ReadOnlyNumberParameterAccessor)Parameters[31]; }
            }

            public virtual ReadOnlyNumberParameterAccessor SnapshotLevel
            {
                get { return (ReadOnlyNumberParameterAccessor)Parameters[32]; }
            }

            public virtual ReadOnlyNumberParameterAccessor SnapshotMiLinkStatus
            {
                get { return (ReadOnlyNumberParameterAccessor)Parameters[33]; }
            }

            public virtual ReadOnlyNumberParameterAccessor SnapshotMobilityClass
            {
                get { return (ReadOnlyNumberParameterAccessor)Parameters[34]; }
            }

            public virtual ReadOnlyNumberParameterAccessor SnapshotNarrowFocusEffect
            {
                get { return (ReadOnlyNumberParameterAccessor)Parameters[35]; }
            }

            public virtual ReadOnlyNumberParameterAccessor SnapshotOwnVoice
            {
                get { return (ReadOnlyNumberParameterAccessor)Parameters[36]; }
            }

            public virtual ReadOnlyNumberParameterAccessor SnapshotWalkingDecision
            {
                get { return (ReadOnlyNumberParameterAccessor)Parameters[37]; }
            }

            public virtual ReadOnlyNumberParameterAccessor SnapshotWindActivity
            {
                get { return (ReadOnlyNumberParameterAccessor)Parameters[38]; }
            }

            #endregion

            #region Service procedures viewers

            /// <summary>
            /// The procedures region continues the numbering at 39 rather than restarting at 0,
            /// because both regions index one shared collection. These entries use the command
            /// accessor type but are still exposed as read-only views.
            /// </summary>
            public virtual ReadOnlyNumberCommandParameterAccessor DataLoggingReset
            {
                get { return (ReadOnlyNumberCommandParameterAccessor)Parameters[39]; }
            }


            public virtual ReadOnlyNumberCommandParameterAccessor FitDataReset
            {
                get { return (ReadOnlyNumberCommandParameterAccessor)Parameters[40]; }
            }
            public virtual ReadOnlyNumberCommandParameterAccessor PmicBsohReset
            {
                get { return (ReadOnlyNumberCommandParameterAccessor)Parameters[41]; }
            }
            /// <summary>
            /// Like the other command slots, 42 is cast to ReadOnlyNumberCommandParameterAccessor,
            /// so each procedure entry from 39 to 43 must hold that type.
            /// </summary>
            public virtual ReadOnlyNumberCommandParameterAccessor SetInitialBsohChargeCycleCount
            {
                get { return (ReadOnlyNumberCommandParameterAccessor)Parameters[42]; }
            }

            /// <summary>
            /// UpdateFitPacket at 43 is the highest index used, so the collection needs at least 44
            /// entries for every getter to reach its slot.
            /// </summary>
            public virtual ReadOnlyNumberCommandParameterAccessor UpdateFitPacket
            {
                get { return (ReadOnlyNumberCommandParameterAccessor)Parameters[43]; }
            }

            #endregion

        }
    }
