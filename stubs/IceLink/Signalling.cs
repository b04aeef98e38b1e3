// Stand-in for FM.IceLink's signalling client (the WebSync metadata channel of a session and the
// conference joined over it), its ICE server description and its DTLS certificate. Joining is a
// licensed operation.
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace FM.IceLink
{
    public class IceServer
    {
        public IceServer(string url, string username, string password)
        {
            Url = url;
            Username = username;
            Password = password;
        }

        public string Url { get; }
        public string Username { get; }
        public string Password { get; }
    }

    public enum IceGatherPolicy
    {
        All,
        NoHost,
        Relay
    }

    /// <summary>A self-signed certificate for the DTLS handshakes of a call.</summary>
    public class Certificate
    {
        private Certificate(X509Certificate2 certificate)
        {
            X509 = certificate;
        }

        public X509Certificate2 X509 { get; }

        public static Certificate Generate()
        {
            using (var rsa = RSA.Create(2048))
            {
                var request = new CertificateRequest("CN=IceLink", rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                return new Certificate(request.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddDays(30)));
            }
        }
    }

    public class ConferenceOptions
    {
        public IceServer[] IceServers { get; set; }
        public IceGatherPolicy IceGatherPolicy { get; set; }
        public bool AudioSend { get; set; }
        public bool AudioReceive { get; set; }
        public bool VideoSend { get; set; }
        public bool VideoReceive { get; set; }
    }

    /// <summary>
    /// Joins the metadata channel of a session on a signalling server, reports the peers of the
    /// channel and relays key/value messages; the conference is joined over the channel.
    /// </summary>
    public class SignallingClient
    {
        private readonly string _serverUrl;

        public SignallingClient(string serverUrl, string domainName, string domainKey, Certificate certificate)
        {
            _serverUrl = serverUrl;
            DomainName = domainName;
            DomainKey = domainKey;
            Certificate = certificate;
        }

        public string DomainName { get; }
        public string DomainKey { get; }
        public Certificate Certificate { get; }
        public string Channel { get; private set; }
        public ConferenceOptions Conference { get; private set; }

        public event Action<string> PeerJoining;
        public event Action<string> PeerJoined;
        public event Action<string> PeerLeaving;
        public event Action<string> PeerLeft;
        public event Action<string, string> MessageReceived;

        public Future<object> JoinChannel(string channel, string userName)
        {
            if (!License.Current.IsValid)
            {
                return Promise<object>.RejectNow(License.Refusal($"Joining channel {channel} on {_serverUrl}"));
            }

            Channel = channel;
            return Promise<object>.ResolveNow(null);
        }

        public Future<object> LeaveChannel()
        {
            Channel = null;
            return Promise<object>.ResolveNow(null);
        }

        public Future<object> JoinConference(ConferenceOptions options)
        {
            if (!License.Current.IsValid)
            {
                return Promise<object>.RejectNow(License.Refusal("Joining the conference"));
            }

            if (Channel == null)
            {
                return Promise<object>.RejectNow(new InvalidOperationException("The metadata channel is not joined."));
            }

            Conference = options;
            return Promise<object>.ResolveNow(null);
        }

        public Future<object> LeaveConference()
        {
            Conference = null;
            return Promise<object>.ResolveNow(null);
        }

        public Future<object> Publish(string key, string value)
        {
            if (Channel == null)
            {
                return Promise<object>.RejectNow(new InvalidOperationException("The metadata channel is not joined."));
            }

            return Promise<object>.ResolveNow(null);
        }
    }
}
