/*
 * Builds the per-side hearing aid objects for the BLE wrapper's selected hearing system and
 * exposes its layout, Bluetooth status and operating system data. Initialize creates an object for
 * each side the system has, rewires connection-state handlers and derives the monaural and
 * binaural flags. Cleanup stops the programming services, removes the handlers and resets that
 * state. Until Initialize finds a selected system, Left and Right stay null.
 */
using System;
using BleHearingAidAccess.Contracts;
using BleWrapper.Core.Contracts;
using BleWrapper.Core.Models;
using Foundation.Core.BusinessLayer.Configuration;
using Foundation.Core.BusinessLayer.DataStructures.Configuration;
using Foundation.Core.BusinessLayer.MetaInformation;
using Logger.Contracts;
using IBleHearingAid = BleHearingAidAccess.Contracts.IBleHearingAid;

namespace BleHearingAidAccess
{
	public class BleHearingAidAccess : IBleHearingAidAccess
	{
		private readonly ILogger _logger;
		private readonly IEnvironmentInfo _environmentInfo;
		private readonly IBleWrapper _bleWrapper;

		// Constructor Injection
		public BleHearingAidAccess(ILogger logger,
			IEnvironmentInfoProvider environmentInfo,
			IBleWrapper bleWrapper)
		{
			_logger = logger;
			// The provider's environment information is taken once, at construction, and returned
			// from then on by GetEnvironemtInfo.
			_environmentInfo = environmentInfo.EnvironmentInformation;
			_bleWrapper = bleWrapper;
		}

		public IBleHearingAid Left { get; private set; }

		public IBleHearingAid Right { get; private set; }

		public bool IsMonauralLeft { get; private set; }

		public bool IsMonauralRight { get; private set; }

		public bool IsBinaural { get; private set; }

		public bool IsBleAvailable => _bleWrapper.BluetoothAvailable;

		public bool IsBleEnabled => _bleWrapper.BluetoothIsOn;

		public AppOperatingSystem OperatingSystem => GetOperatingSystem();

		public Version OperatingSystemVersion => GetOperatingSystemVersion();

		/// <summary>
		/// Unsubscribes before Left and Right are cleared, because the per-aid handlers are removed
		/// through those objects.
		/// </summary>
		public void Cleanup()
		{
			UnsubscribeFromConnectionStateChanged();
			Left?.StopProgrammingService();
			Right?.StopProgrammingService();
			IsMonauralLeft = false;
			IsMonauralRight = false;
			IsBinaural = false;
			Right = null;
			Left = null;
			_logger.LogAndPopulate("BleHearingAidAccess", "Cleanup called", null);
		}

		/// <summary>
		/// The system-level handler is attached only when a hearing system is selected; per-aid
		/// handlers go through each side that exists.
		/// </summary>
		private void SubscribeToConnectionStateChanged()
		{
			if (_bleWrapper.SelectedHearingSystem != null)
			{
				_bleWrapper.SelectedHearingSystem.ConnectionStateChanged += OnConnectionStateChanged;
			}
			Left?.SubscribeToConnectionStateChanged();
			Right?.SubscribeToConnectionStateChanged();
		}

		private void UnsubscribeFromConnectionStateChanged()
		{
			if (_bleWrapper.SelectedHearingSystem != null)
			{
				_bleWrapper.SelectedHearingSystem.ConnectionStateChanged -= OnConnectionStateChanged;
			}
			Left?.UnsubscribeFromConnectionStateChanged();
			Right?.UnsubscribeFromConnectionStateChanged();
		}

		public void Initialize()
		{
			_logger.LogAndPopulate("BleHearingAidAccess", "START", null);

			var selectedHearingSystem = _bleWrapper.SelectedHearingSystem;
			if (selectedHearingSystem == null)
			{
				_logger.LogAndPopulate("BleHearingAidAccess", "No selected hearing system found", null);
				return;
			}

			if (selectedHearingSystem.HasLeft())
			{
				Left = new BleHearingAid(selectedHearingSystem, Side.Left, _logger);
				_logger.LogAndPopulate("BleHearingAidAccess", "Left hearing aid found", null);
			}
			if (selectedHearingSystem.HasRight())
			{
				Right = new BleHearingAid(selectedHearingSystem, Side.Right, _logger);
				_logger.LogAndPopulate("BleHearingAidAccess", "Right hearing aid found", null);
			}

			// Removing handlers first keeps a repeated Initialize from attaching the system-level
			// handler twice.
			UnsubscribeFromConnectionStateChanged();
			SubscribeToConnectionStateChanged();

			// Monaural left needs a monaural system with only a left aid. For example, a system
			// with both sides never sets either monaural flag, while IsBinaural comes straight
			// from the system.
			IsMonauralLeft = selectedHearingSystem.IsMonaural() && selectedHearingSystem.HasLeft() && !selectedHearingSystem.HasRight();
			IsMonauralRight = selectedHearingSystem.IsMonaural() && selectedHearingSystem.HasRight() && !selectedHearingSystem.HasLeft();
			IsBinaural = selectedHearingSystem.IsBinaural();
			_logger.LogAndPopulate("BleHearingAidAccess", "END", new System.Collections.Generic.Dictionary<string, string>
			{
				["IsBinaural"] = IsBinaural.ToString(),
				["IsMonauralLeft"] = IsMonauralLeft.ToString(),
				["IsMonauralRight"] = IsMonauralRight.ToString()
			});
		}

		/// <summary>
		/// Virtual, so a derived class can supply other environment data; both operating-system
		/// properties read through it.
		/// </summary>
		public virtual IEnvironmentInfo GetEnvironemtInfo()
		{
			return _environmentInfo;
		}

		/// <summary>
		/// Only Android and iOS map to an app value; any other system makes the OperatingSystem
		/// property throw NotSupportedException.
		/// </summary>
		private AppOperatingSystem GetOperatingSystem()
		{
			switch (GetEnvironemtInfo().OperationSystem)
			{
				case Foundation.Core.BusinessLayer.Configuration.OperatingSystem.Android:
					return AppOperatingSystem.Android;
				case Foundation.Core.BusinessLayer.Configuration.OperatingSystem.Ios:
					return AppOperatingSystem.iOS;
				default:
					throw new NotSupportedException("The detected operating system is not supported");
			}
		}

		private Version GetOperatingSystemVersion()
		{
			return GetEnvironemtInfo().Version;
		}

		/// <summary>
		/// Only logs the system-level change; reconnect handling happens in each per-side object.
		/// </summary>
		private void OnConnectionStateChanged(object sender, ConnectionStateChangeArgs e)
		{
			_logger.LogAndPopulate(new LogMessage($"{nameof(ConnectionState)} of selected hearing system changed: {e.ConnectionState}", LogMessageType.Info));
		}
	}
}
