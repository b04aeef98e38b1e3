// Stand-in for Mono.Android's Android.Net: the connectivity service with its network callbacks (registering a
// callback twice or unregistering an unknown one throws, as on Android) and Uri. The networks are simulated:
// a host or test switches them with ConnectivityManager.SetConnected.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Android.Net
{
    public class ConnectivityManager : Java.Lang.Object
    {
        private readonly List<NetworkCallback> _callbacks = new List<NetworkCallback>();
        private readonly List<(Network Network, NetworkInfo Info)> _networks = new List<(Network, NetworkInfo)>();
        private int _nextNetworkId = 100;

        public ConnectivityManager()
        {
            _networks.Add((new Network(_nextNetworkId++), new NetworkInfo(NetworkInfo.State.Connected)));
        }

        public NetworkInfo ActiveNetworkInfo
        {
            get { lock (_networks) return _networks.Select(n => n.Info).FirstOrDefault(); }
        }

        public Network[] GetAllNetworks()
        {
            lock (_networks) return _networks.Select(n => n.Network).ToArray();
        }

        public NetworkInfo GetNetworkInfo(Network network)
        {
            lock (_networks) return _networks.Where(n => n.Network == network).Select(n => n.Info).FirstOrDefault();
        }

        public NetworkInfo[] GetAllNetworkInfo()
        {
            lock (_networks) return _networks.Select(n => n.Info).ToArray();
        }

        public void RegisterNetworkCallback(NetworkRequest request, NetworkCallback networkCallback)
        {
            lock (_callbacks)
            {
                if (_callbacks.Contains(networkCallback))
                    throw new Java.Lang.IllegalArgumentException("NetworkCallback was already registered");
                _callbacks.Add(networkCallback);
            }
        }

        public void UnregisterNetworkCallback(NetworkCallback networkCallback)
        {
            lock (_callbacks)
            {
                if (!_callbacks.Remove(networkCallback))
                    throw new Java.Lang.IllegalArgumentException("NetworkCallback was not registered");
            }
        }

        /// <summary>
        /// Stand-in control: a network comes up (connected) or every network goes away (not connected); the
        /// registered callbacks hear OnAvailable/OnLost as on a device.
        /// </summary>
        public void SetConnected(bool connected)
        {
            List<Network> changed;
            lock (_networks)
            {
                if (connected)
                {
                    var network = new Network(_nextNetworkId++);
                    _networks.Add((network, new NetworkInfo(NetworkInfo.State.Connected)));
                    changed = new List<Network> { network };
                }
                else
                {
                    changed = _networks.Select(n => n.Network).ToList();
                    _networks.Clear();
                }
            }

            NetworkCallback[] callbacks;
            lock (_callbacks)
                callbacks = _callbacks.ToArray();
            foreach (var network in changed)
            foreach (var callback in callbacks)
            {
                if (connected)
                    callback.OnAvailable(network);
                else
                    callback.OnLost(network);
            }
        }

        public class NetworkCallback : Java.Lang.Object
        {
            public virtual void OnAvailable(Network network)
            {
            }

            public virtual void OnLost(Network network)
            {
            }
        }
    }

    public class Network : Java.Lang.Object
    {
        internal Network(int netId)
        {
            NetId = netId;
        }

        public int NetId { get; }
    }

    public class NetworkRequest : Java.Lang.Object
    {
        public class Builder : Java.Lang.Object
        {
            public NetworkRequest Build() => new NetworkRequest();
        }
    }

    public class NetworkInfo : Java.Lang.Object
    {
        private readonly State _state;

        internal NetworkInfo(State state)
        {
            _state = state;
        }

        public bool IsConnected => _state == State.Connected;

        public State GetState() => _state;

        public DetailedState GetDetailedState() => _state == State.Connected ? DetailedState.Connected : DetailedState.Disconnected;

        public enum State
        {
            Connecting,
            Connected,
            Suspended,
            Disconnecting,
            Disconnected,
            Unknown
        }

        public enum DetailedState
        {
            Idle,
            Connecting,
            Connected,
            Disconnecting,
            Disconnected,
            Failed
        }
    }

    public class Uri : Java.Lang.Object
    {
        private readonly string _text;

        private Uri(string text)
        {
            _text = text;
        }

        public static Uri Parse(string uriString) => new Uri(uriString);

        public static Uri FromParts(string scheme, string ssp, string fragment)
        {
            return new Uri(scheme + ":" + System.Uri.EscapeDataString(ssp ?? string.Empty) + (fragment == null ? string.Empty : "#" + System.Uri.EscapeDataString(fragment)));
        }

        public override string ToString() => _text;
    }
}
