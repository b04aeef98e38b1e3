using System;

namespace VideoCall.Core.Models
{
    /// <summary>
    /// A metadata message (key and value) received on the call's metadata channel.
    /// </summary>
    public class MessageReceivedArgs : EventArgs
    {
        public MessageReceivedArgs(string key, string value)
        {
            Key = key;
            Value = value;
        }

        public string Key { get; }
        public string Value { get; }
    }
}
