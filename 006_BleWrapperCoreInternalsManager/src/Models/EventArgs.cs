using System;
using Foundation.Core.BusinessLayer.DataStructures.Configuration;
using Foundation.Core.Models;
using MaskMode = BleWrapper.Core.Internals.Manager.MaskModeManager.MaskMode;

namespace BleWrapper.Core.Models
{
    public class ConnectionStatusChangeArgs : EventArgs
    {
        public ConnectionStatusChangeArgs(Side side, ConnectionState connectionState)
        {
            Side = side;
            ConnectionState = connectionState;
        }

        public Side Side { get; }
        public ConnectionState ConnectionState { get; }
    }

    public class ConnectionStateChangeArgs : EventArgs
    {
        public ConnectionStateChangeArgs(ConnectionState connectionState)
        {
            ConnectionState = connectionState;
        }

        public ConnectionState ConnectionState { get; }
    }

    /// <summary>
    /// A value read from, or notified by, one characteristic of one hearing aid.
    /// </summary>
    public class CharacteristicEventArgs : EventArgs
    {
        public CharacteristicEventArgs(Side side, Guid id, byte[] data)
        {
            Side = side;
            Id = id;
            Data = data;
        }

        public Side Side { get; }
        public Guid Id { get; }
        public byte[] Data { get; }
    }

    public class ProgramInfoChangedArgs : EventArgs
    {
        public ProgramInfoChangedArgs(Side side, ProgramId programId)
        {
            Side = side;
            ProgramId = programId;
        }

        public Side Side { get; }
        public ProgramId ProgramId { get; }
    }

    public class CrcArgs : EventArgs
    {
        public CrcArgs(Side side)
        {
            Side = side;
        }

        public Side Side { get; }
    }

    public class SlnfChangedArgs : EventArgs
    {
        public SlnfChangedArgs(Side side, SlnfInfo value)
        {
            Side = side;
            Value = value;
        }

        public Side Side { get; }
        public SlnfInfo Value { get; }
    }

    public class AudioShoeDetectedChangedArgs : EventArgs
    {
        public AudioShoeDetectedChangedArgs(Side side, AudioShoeState state)
        {
            Side = side;
            State = state;
        }

        public Side Side { get; }
        public AudioShoeState State { get; }
    }

    public class BabyBoomerStateChangedArgs : EventArgs
    {
        public BabyBoomerStateChangedArgs(Side side, BabyBoomer state)
        {
            Side = side;
            State = state;
        }

        public Side Side { get; }
        public BabyBoomer State { get; }
    }

    public class IntelliZoomChangedArgs : EventArgs
    {
        public IntelliZoomChangedArgs(Side side, IntelliZoomPosition position)
        {
            Side = side;
            Position = position;
        }

        public Side Side { get; }
        public IntelliZoomPosition Position { get; }
    }

    public class MaskModeChangedArgs : EventArgs
    {
        public MaskModeChangedArgs(Side side, MaskMode maskMode)
        {
            Side = side;
            MaskMode = maskMode;
        }

        public Side Side { get; }
        public MaskMode MaskMode { get; }
    }

    public class BatteryLevelChangedArgs : EventArgs
    {
        public BatteryLevelChangedArgs(Side side, int levelInPercent)
        {
            Side = side;
            LevelInPercent = levelInPercent;
        }

        public Side Side { get; }
        public int LevelInPercent { get; }
    }
}
