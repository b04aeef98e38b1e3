/*
 * Sets the side-look narrow focus state (off, front, back, left or right) as a permanent setting
 * through the user-configurable-features service and returns the error code for that command.
 * InitFapiRequest and Deserialize each fetch the contract version afresh and branch the same way.
 * Exact matches for 2.5, 3.0 and 3.1 get their own service types, and any other version uses the
 * 3.2 types. Inside each branch, a switch maps the state to one command on the request side and to
 * that command's result on the viewer side. The two sets of switches must stay in step when a
 * state or a version is added.
 */
using System;
using Fapi.Core.Contracts;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;
using FapiAccessLayer;
using FapiAccessLayer.ProductFapiService.UserConfigurableFeatures;
using Foundation.Core.BusinessLayer;
using Foundation.Core.BusinessLayer.DataStructures.FapiServiceStructure;

namespace Fapi.Core.Internals.HiCommands.FapiCommandImplementations
{
    internal class SetSideLookNarrowFocusFapiCommand : FapiHiCommandBase
    {
        /// <summary>
        /// The requested state, kept exactly as given with no conversion. It is checked only when a
        /// request or response is built.
        /// </summary>
        private readonly EnumSlnfState _slnf;

        public SetSideLookNarrowFocusFapiCommand(EnumSlnfState slnf, IUnknownStepCallback unknownStepCallback) : base(unknownStepCallback)
        {
            // No range check is made here. An undefined value is accepted and fails later, in the
            // switch defaults.
            _slnf = slnf;
        }

        protected override FapiRequest InitFapiRequest()
        {
            System.Version userConfigurableFeaturesContractVersion =
                FapiRepository.GetContractVersion(Service.Id);

            // System.Version.Equals also compares build and revision, so a version reported with
            // more parts, such as 2.5.0, would not equal 2.5 and would fall through to the 3.2
            // branch.
            if (userConfigurableFeaturesContractVersion.Equals(new System.Version(2, 5)))
            {
                Communication_2_5 communication = CreateFapiCommunication()
                    .AsPermanentSetting()
                    .SelectService<Communication_2_5>();

                // Each state sends exactly one command. The communication type differs per
                // version, which is why this switch is repeated in every branch.
                switch (_slnf)
                {
                    case EnumSlnfState.Off:
                        communication.SendSideLookNarrowFocusOffCommand();
                        break;
                    case EnumSlnfState.Front:
                        communication.SendSideLookNarrowFocusFrontCommand();
                        break;
                    case EnumSlnfState.Back:
                        communication.SendSideLookNarrowFocusBackCommand();
                        break;
                    case EnumSlnfState.Left:
                        communication.SendSideLookNarrowFocusLeftCommand();
                        break;
                    case EnumSlnfState.Right:
                        communication.SendSideLookNarrowFocusRightCommand();
                        break;
                    default:
                        // An undefined state aborts with FapiException before anything is
                        // serialized. For example, (EnumSlnfState)99 gives the message "Unknown
                        // SLNF: 99".
                        throw new FapiException(string.Format("Unknown SLNF: {0}", _slnf));
                }

                return communication.SerializeFapiCommunicationRequest();
            }
            else if (userConfigurableFeaturesContractVersion.Equals(new System.Version(3, 0)))
            {
                // Same state-to-command mapping as the 2.5 branch, on the 3.0 communication type.
                Communication_3_0 communication = CreateFapiCommunication()
                    .AsPermanentSetting()
                    .SelectService<Communication_3_0>();

                switch (_slnf)
                {
                    case EnumSlnfState.Off:
                        communication.SendSideLookNarrowFocusOffCommand();
                        break;
                    case EnumSlnfState.Front:
                        communication.SendSideLookNarrowFocusFrontCommand();
                        break;
                    case EnumSlnfState.Back:
                        communication.SendSideLookNarrowFocusBackCommand();
                        break;
                    case EnumSlnfState.Left:
                        communication.SendSideLookNarrowFocusLeftCommand();
                        break;
                    case EnumSlnfState.Right:
                        communication.SendSideLookNarrowFocusRightCommand();
                        break;
                    default:
                        throw new FapiException(string.Format("Unknown SLNF: {0}", _slnf));
                }

                return communication.SerializeFapiCommunicationRequest();
            }
            else if(userConfigurableFeaturesContractVersion.Equals(new System.Version(3, 1)))
            {
                // Same mapping on the 3.1 communication type.
                Communication_3_1 communication = CreateFapiCommunication()
                    .AsPermanentSetting()
                    .SelectService<Communication_3_1>();

                switch (_slnf)
                {
                    case EnumSlnfState.Off:
                        communication.SendSideLookNarrowFocusOffCommand();
                        break;
                    case EnumSlnfState.Front:
                        communication.SendSideLookNarrowFocusFrontCommand();
                        break;
                    case EnumSlnfState.Back:
                        communication.SendSideLookNarrowFocusBackCommand();
                        break;
                    case EnumSlnfState.Left:
                        communication.SendSideLookNarrowFocusLeftCommand();
                        break;
                    case EnumSlnfState.Right:
                        communication.SendSideLookNarrowFocusRightCommand();
                        break;
                    default:
                        throw new FapiException(string.Format("Unknown SLNF: {0}", _slnf));
                }

                return communication.SerializeFapiCommunicationRequest();
            }
            else
            {
                // Fallback for every version other than 2.5, 3.0 and 3.1, whether older or newer,
                // built on the 3.2 communication type.
                Communication_3_2 communication = CreateFapiCommunication()
                    .AsPermanentSetting()
                    .SelectService<Communication_3_2>();

                switch (_slnf)
                {
                    case EnumSlnfState.Off:
                        communication.SendSideLookNarrowFocusOffCommand();
                        break;
                    case EnumSlnfState.Front:
                        communication.SendSideLookNarrowFocusFrontCommand();
                        break;
                    case EnumSlnfState.Back:
                        communication.SendSideLookNarrowFocusBackCommand();
                        break;
                    case EnumSlnfState.Left:
                        communication.SendSideLookNarrowFocusLeftCommand();
                        break;
                    case EnumSlnfState.Right:
                        communication.SendSideLookNarrowFocusRightCommand();
                        break;
                    default:
                        throw new FapiException(string.Format("Unknown SLNF: {0}", _slnf));
                }

                return communication.SerializeFapiCommunicationRequest();
            }
        }

        public override object Deserialize()
        {
            // Looked up again rather than stored. It must give the same version as during
            // InitFapiRequest for the viewer to match the request.
            System.Version userConfigurableFeaturesContractVersion =
                FapiRepository.GetContractVersion(Service.Id);

            if (userConfigurableFeaturesContractVersion.Equals(new System.Version(2, 5)))
            {
                // The viewer type must match the communication type used for the request, so these
                // version tests mirror the ones above exactly.
                SettingViewer_2_5 viewer = GetFapiSettingsViewer().SelectService<SettingViewer_2_5>();

                // Returns the error code of the command chosen for the same state.
                // GetValueOrDefault(0) turns a missing code into 0, so a Front request with no
                // reported error code yields 0.
                switch (_slnf)
                {
                    case EnumSlnfState.Off:
                        return viewer.SideLookNarrowFocusOff.ErrorCode.GetValueOrDefault(0);
                    case EnumSlnfState.Front:
                        return viewer.SideLookNarrowFocusFront.ErrorCode.GetValueOrDefault(0);
                    case EnumSlnfState.Back:
                        return viewer.SideLookNarrowFocusBack.ErrorCode.GetValueOrDefault(0);
                    case EnumSlnfState.Left:
                        return viewer.SideLookNarrowFocusLeft.ErrorCode.GetValueOrDefault(0);
                    case EnumSlnfState.Right:
                        return viewer.SideLookNarrowFocusRight.ErrorCode.GetValueOrDefault(0);
                    default:
                        // Throws the same FapiException as the request side, so an undefined state
                        // never produces a silent 0.
                        throw new FapiException(string.Format("Unknown SLNF: {0}", _slnf));
                }
            }
            else if (userConfigurableFeaturesContractVersion.Equals(new System.Version(3, 0)))
            {
                // Same readback on the 3.0 viewer, paired with the 3.0 request branch.
                SettingViewer_3_0 viewer = GetFapiSettingsViewer().SelectService<SettingViewer_3_0>();

                switch (_slnf)
                {
                    case EnumSlnfState.Off:
                        return viewer.SideLookNarrowFocusOff.ErrorCode.GetValueOrDefault(0);
                    case EnumSlnfState.Front:
                        return viewer.SideLookNarrowFocusFront.ErrorCode.GetValueOrDefault(0);
                    case EnumSlnfState.Back:
                        return viewer.SideLookNarrowFocusBack.ErrorCode.GetValueOrDefault(0);
                    case EnumSlnfState.Left:
                        return viewer.SideLookNarrowFocusLeft.ErrorCode.GetValueOrDefault(0);
                    case EnumSlnfState.Right:
                        return viewer.SideLookNarrowFocusRight.ErrorCode.GetValueOrDefault(0);
                    default:
                        throw new FapiException(string.Format("Unknown SLNF: {0}", _slnf));
                }

            }
            else if (userConfigurableFeaturesContractVersion.Equals(new System.Version(3, 1)))
            {
                // Same readback on the 3.1 viewer.
                SettingViewer_3_1 viewer = GetFapiSettingsViewer().SelectService<SettingViewer_3_1>();

                switch (_slnf)
                {
                    case EnumSlnfState.Off:
                        return viewer.SideLookNarrowFocusOff.ErrorCode.GetValueOrDefault(0);
                    case EnumSlnfState.Front:
                        return viewer.SideLookNarrowFocusFront.ErrorCode.GetValueOrDefault(0);
                    case EnumSlnfState.Back:
                        return viewer.SideLookNarrowFocusBack.ErrorCode.GetValueOrDefault(0);
                    case EnumSlnfState.Left:
                        return viewer.SideLookNarrowFocusLeft.ErrorCode.GetValueOrDefault(0);
                    case EnumSlnfState.Right:
                        return viewer.SideLookNarrowFocusRight.ErrorCode.GetValueOrDefault(0);
                    default:
                        throw new FapiException(string.Format("Unknown SLNF: {0}", _slnf));
                }
            }
            else
            {
                // Fallback viewer for all other versions, paired with the 3.2 request branch.
                SettingViewer_3_2 viewer = GetFapiSettingsViewer().SelectService<SettingViewer_3_2>();

                switch (_slnf)
                {
                    case EnumSlnfState.Off:
                        return viewer.SideLookNarrowFocusOff.ErrorCode.GetValueOrDefault(0);
                    case EnumSlnfState.Front:
                        return viewer.SideLookNarrowFocusFront.ErrorCode.GetValueOrDefault(0);
                    case EnumSlnfState.Back:
                        return viewer.SideLookNarrowFocusBack.ErrorCode.GetValueOrDefault(0);
                    case EnumSlnfState.Left:
                        return viewer.SideLookNarrowFocusLeft.ErrorCode.GetValueOrDefault(0);
                    case EnumSlnfState.Right:
                        return viewer.SideLookNarrowFocusRight.ErrorCode.GetValueOrDefault(0);
                    default:
                        throw new FapiException(string.Format("Unknown SLNF: {0}", _slnf));
                }
            }
        }
    }
}
