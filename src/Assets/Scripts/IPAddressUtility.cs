/*
 * Returns the first IPv4 address DNS lists for this machine's host name, or a fallback message if
 * there is none.
 */
using System.Linq;
using System.Net;
using System.Net.Sockets;

public static class IPAddressUtility
{
    public static string GetLocalIPAddress()
        => Dns.GetHostEntry(Dns.GetHostName()).AddressList
            .Where(address => address.AddressFamily == AddressFamily.InterNetwork) // ipv4 only
            .Select(ip => ip.ToString())
            .FirstOrDefault() ?? "No address found!";
}
