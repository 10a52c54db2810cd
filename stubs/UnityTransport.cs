// Stand-in for Unity Transport (Unity.Netcode.Transports.UTP), over TCP.
using System.Net;
using System.Net.Sockets;
using UnityEngine;

namespace Unity.Netcode.Transports.UTP;

public class UnityTransport : NetworkTransport
{
    private readonly HashSet<TcpClient> connections = new();
    private TcpListener listener;

    public (string Address, ushort Port, string ServerListenAddress) ConnectionData;

    public void SetConnectionData(string address, ushort port, string listenAddress) => ConnectionData = (address, port, listenAddress);

    internal override bool StartServer()
    {
        listener = new TcpListener(IPAddress.Parse(ConnectionData.ServerListenAddress), ConnectionData.Port);
        listener.Start();
        return true;
    }

    internal override bool StartClient()
    {
        try
        {
            // Connecting blocks here and a refused connection returns false; Unity Transport
            // connects asynchronously and reports failure later.
            connections.Add(new TcpClient(ConnectionData.Address, ConnectionData.Port));
            return true;
        }
        catch (SocketException exception)
        {
            Debug.LogError(exception.Message);
            return false;
        }
    }

    internal override bool Accept() => listener.Pending() && connections.Add(listener.AcceptTcpClient());
}
