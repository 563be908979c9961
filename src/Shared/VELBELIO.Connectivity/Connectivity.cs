using System;

namespace VELBELIO.Connectivity
{
    public enum ConnectionState
    {
        Unknown,
        Connected
    }

    /// <summary>Tells whether the program is online.</summary>
    public interface IConnectionManager
    {
        ConnectionState ConnectionState { get; }
    }

    /// <summary>The payload of ConnectivityChanged.</summary>
    public class ConnectionStateChangedEventArgs : EventArgs
    {
        public ConnectionState CurrentState;
    }
}
