/*
 * Two transport kinds: NetSocket, value 0, and WebSocket, value 1.
 */
using System.Net.Sockets;
using ObreTra.Common;
using ObreTra.Device.CPAAnalyzer;
using ObreTra.Log;
using ObreTra.Utils;

namespace ObreTra.Communication.TCP
{
    public enum TcpServerEnum
    {
        NetSocket,
        WebSocket
    }
}
