using UnityEngine;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using FairyGUI;

/// <summary>
/// The game server's TCP client. Messages go out behind NetDataUtil's send header; a thread of its
/// own reads the answers (ProtoHeader's layout) and each whole message, header and body, reaches
/// onRecMsg on the main thread, from the frame tick of a hidden object.
/// </summary>
public class NetClient2
{
    public delegate void OnRevMsg(byte[] data);

    public static string serverAddress;
    public static int port;
    public static NetClient2 instance = new NetClient2();
    // The player's id, sent in every header; the server answers with it as sn.
    public static int uuid;
    public static string serverList;
    public static string oriAddress;

    public string ipv4Address;
    public AddressFamily ipv4AddFamily = AddressFamily.InterNetwork;
    public string ipv6Address;
    public AddressFamily ipv6AddFamily = AddressFamily.InterNetworkV6;
    public BaseWindow _hostFailWindow;
    public bool _hostFailIsOn;
    public string realAddress;
    public AddressFamily realAddFamily;
    public bool firstConnect = true;
    public string IPType;
    public bool readyConnect;
    public OnRevMsg onRecMsg;

    private Socket socket;
    private Thread receiveThread;
    private volatile bool connected;
    private readonly Queue<byte[]> received = new Queue<byte[]>();
    private NetClient2Ticker ticker;

    /// <summary>
    /// The host's IPv6 address, or an empty string when it has none (or does not resolve).
    /// </summary>
    public static string GetIPv6(string host, string port)
    {
        foreach (IPAddress address in Resolve(host))
        {
            if (address.AddressFamily == AddressFamily.InterNetworkV6)
            {
                return address.ToString();
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// The address to connect to: the host's IPv4 address if it has one, else its IPv6 address. A host
    /// that does not resolve comes back as it was, as IPv4.
    /// </summary>
    public void getIPType(string host, string port, out string ip, out AddressFamily family)
    {
        ip = host;
        family = AddressFamily.InterNetwork;
        IPAddress[] addresses = Resolve(host);
        foreach (IPAddress address in addresses)
        {
            if (address.AddressFamily == AddressFamily.InterNetwork)
            {
                ipv4Address = ip = address.ToString();
                return;
            }
        }
        foreach (IPAddress address in addresses)
        {
            if (address.AddressFamily == AddressFamily.InterNetworkV6)
            {
                ipv6Address = ip = address.ToString();
                family = AddressFamily.InterNetworkV6;
                return;
            }
        }
    }

    private static IPAddress[] Resolve(string host)
    {
        IPAddress address;
        if (IPAddress.TryParse(host.Trim('[', ']'), out address))
        {
            return new IPAddress[] { address };
        }
        try
        {
            return Dns.GetHostAddresses(host);
        }
        catch (Exception e)
        {
            Debug.Log("NetClient2: " + host + " does not resolve: " + e.Message);
            return new IPAddress[0];
        }
    }

    /// <summary>
    /// Connects to the game server and starts receiving; a failed connection shows the hostFailHint
    /// dialog, whose reconnect button tries again.
    /// </summary>
    public void Init(string host, int port)
    {
        Close();
        serverAddress = host;
        NetClient2.port = port;
        getIPType(host, port.ToString(), out realAddress, out realAddFamily);
        IPType = realAddFamily == AddressFamily.InterNetworkV6 ? "ipv6" : "ipv4";
        if (ticker == null)
        {
            GameObject go = new GameObject("NetClient2");
            UnityEngine.Object.DontDestroyOnLoad(go);
            ticker = go.AddComponent<NetClient2Ticker>();
            ticker.client = this;
        }
        readyConnect = true;
        try
        {
            socket = new Socket(realAddFamily, SocketType.Stream, ProtocolType.Tcp);
            socket.Connect(IPAddress.Parse(realAddress), port);
        }
        catch (Exception e)
        {
            readyConnect = false;
            Debug.Log("NetClient2: connection to " + host + ":" + port + " failed: " + e.Message);
            socket.Close();
            socket = null;
            ShowHostFail();
            return;
        }
        readyConnect = false;
        firstConnect = false;
        connected = true;
        Socket s = socket;
        receiveThread = new Thread(() => Receive(s));
        receiveThread.IsBackground = true;
        receiveThread.Start();
    }

    /// <summary>
    /// Reads whole messages: the 8-byte header decoded by NetDataUtil, whose length counts the bytes
    /// after the length field, then the body.
    /// </summary>
    private void Receive(Socket s)
    {
        try
        {
            byte[] header = new byte[NetDataUtil.HEADER_LENGTH];
            while (ReadFull(s, header, 0, header.Length))
            {
                ProtoHeader h = NetDataUtil.decodeHeader(header);
                int bodyLen = Math.Max(0, h.packet_len + 2 - NetDataUtil.HEADER_LENGTH);
                byte[] message = new byte[NetDataUtil.HEADER_LENGTH + bodyLen];
                Array.Copy(header, message, header.Length);
                if (!ReadFull(s, message, header.Length, bodyLen))
                {
                    break;
                }
                lock (received)
                {
                    received.Enqueue(message);
                }
            }
        }
        catch (Exception e)
        {
            Debug.Log("NetClient2: receive ended: " + e.Message);
        }
        if (s == socket)
        {
            connected = false;
        }
    }

    private static bool ReadFull(Socket s, byte[] buffer, int offset, int count)
    {
        while (count > 0)
        {
            int n = s.Receive(buffer, offset, count, SocketFlags.None);
            if (n <= 0)
            {
                return false;
            }
            offset += n;
            count -= n;
        }
        return true;
    }

    /// <summary>
    /// Hands the messages received since the last frame to onRecMsg, in order.
    /// </summary>
    private void Dispatch()
    {
        while (true)
        {
            byte[] message;
            lock (received)
            {
                if (received.Count == 0)
                {
                    return;
                }
                message = received.Dequeue();
            }
            if (onRecMsg != null)
            {
                onRecMsg(message);
            }
        }
    }

    private void ShowHostFail()
    {
        if (_hostFailIsOn || UIPackage.GetByName("LoginUI") == null)
        {
            return;
        }
        _hostFailIsOn = true;
        _hostFailWindow = new BaseWindow();
        _hostFailWindow.contentPane = UIPackage.CreateObject("LoginUI", "hostFailHint").asCom;
        _hostFailWindow.CenterOn(GRoot.inst, true);
        _hostFailWindow.modal = false;
        _hostFailWindow.contentPane.GetChild("quitBtn").asButton.onClick.Add(() => Application.Quit());
        _hostFailWindow.contentPane.GetChild("reconBtn").asButton.onClick.Add(() =>
        {
            _hostFailWindow.Hide();
            _hostFailIsOn = false;
            Init(serverAddress, port);
        });
        _hostFailWindow.Show("top");
    }

    public void SendMessage(byte[] body, int cmd)
    {
        SendMessage(body, cmd, getUuid());
    }

    public void SendMessage(byte[] body, int cmd, int uuid)
    {
        byte[] header = NetDataUtil.createHeaderBytes(cmd, body.Length, uuid);
        SendMsg(CollectionUtil.mergeArr(header, body));
    }

    public int getUuid()
    {
        return uuid;
    }

    public void Close()
    {
        connected = false;
        lock (received)
        {
            received.Clear();
        }
        if (socket != null)
        {
            Socket s = socket;
            socket = null;
            try
            {
                s.Shutdown(SocketShutdown.Both);
            }
            catch (SocketException)
            {
            }
            s.Close();
        }
    }

    /// <summary>
    /// Sends bytes that are framed already; without a connection they are dropped.
    /// </summary>
    public void SendMsg(byte[] data)
    {
        if (IsConnected() == 0)
        {
            Debug.Log("NetClient2: not connected, message dropped");
            return;
        }
        try
        {
            socket.Send(data);
        }
        catch (Exception e)
        {
            Debug.Log("NetClient2: send failed: " + e.Message);
            connected = false;
        }
    }

    /// <summary>
    /// Four bytes from offset, most significant first.
    /// </summary>
    public static int BytesToInt(byte[] data, int offset)
    {
        return data[offset] << 24 | data[offset + 1] << 16 | data[offset + 2] << 8 | data[offset + 3];
    }

    /// <summary>
    /// The value as four bytes, most significant first.
    /// </summary>
    public static byte[] IntToBytes(int value)
    {
        return NetDataUtil.encodeValueToBytes(value);
    }

    /// <summary>
    /// 1 while connected, else 0.
    /// </summary>
    public int IsConnected()
    {
        return connected && socket != null ? 1 : 0;
    }

    private class NetClient2Ticker : MonoBehaviour
    {
        public NetClient2 client;

        void Update()
        {
            client.Dispatch();
        }
    }
}
