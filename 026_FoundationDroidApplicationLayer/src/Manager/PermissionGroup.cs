/*
 * Maps each core permission category to the Android manifest permission strings that must be
 * granted for it. Each category has its own public readonly array field, and GetPermissions picks
 * one by switch and hands back that same array instance. Readonly only fixes the field reference,
 * so a caller could still change the array's elements.
 */
using System;
using Foundation.Core.BusinessLayer.Manager;

namespace Foundation.Droid.ApplicationLayer.Manager
{
	[Obsolete("became obsolete with changes in permission manager")]
	public class PermissionGroup
	{
		public readonly string[] CameraPermission =
		{
			Android.Manifest.Permission.Camera
		};

		public readonly string[] ContactsPermission =
		{
			Android.Manifest.Permission.GetAccounts
		};

		public readonly string[] LocationPermission =
		{
			Android.Manifest.Permission.AccessFineLocation
		};

		public readonly string[] MicrophonePermission =
		{
			Android.Manifest.Permission.RecordAudio
		};

		/// <summary>
		/// Storage maps to two permissions, read and write, so callers get a two-entry array.
		/// </summary>
		public readonly string[] StoragePermission =
		{
			Android.Manifest.Permission.ReadExternalStorage,
			Android.Manifest.Permission.WriteExternalStorage
		};

		public readonly string[] PhoneStatePermission =
		{
			Android.Manifest.Permission.ReadPhoneState
		};
		
		/// <summary>
		/// Gets the specific android permissions for requested permission.
		/// </summary>
		/// <param name="requestedPermission"></param>
		/// <returns>android permissions required for specific permission</returns>
		public string[] GetPermissions(EnumPermission requestedPermission)
		{
			// Starts as an empty array so any category without a case below returns empty rather
			// than null.
			string[] perms = new string[]{};

			switch (requestedPermission)
			{
				case EnumPermission.Camera:
					perms = CameraPermission;
					break;
				case EnumPermission.Contacts:
					perms = ContactsPermission;
					break;
				case EnumPermission.Location:
					perms = LocationPermission;
					break;
				case EnumPermission.Microphone:
					perms = MicrophonePermission;
					break;
				case EnumPermission.Storage:
					perms = StoragePermission;
					break;
				case EnumPermission.PhoneState:
					perms = PhoneStatePermission;
					break;
			}

			return perms;
		}
	}
}
