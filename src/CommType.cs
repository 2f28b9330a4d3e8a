/*
 * Transport kinds: serial port, Bluetooth, TCP client, TCP server, multiple clients.
 */
namespace StationControl
{
    /// <summary>
    /// 通讯方式
    /// </summary>
    public enum CommType
    {
        Com,
        Bluetooth,
        TCPClient,
        TCPServer,
        MultiClient
    }
}
