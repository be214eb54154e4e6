// Stand-in for the game server (a game's server is not rebuilt here). It listens on 127.0.0.1 and speaks
// VelmeNix's framing: "$%^", the whole frame's length as a little-endian ushort, mainKind, subKind, body,
// every byte XORed with 20; frames from the client carry no subKind for mainKind 1 and 3. Plain: it records
// the frames it receives and lets the caller send frames or raw bytes and close the connection.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

public class GameServer : IDisposable
{
    const byte XOR_BYTE = 20;
    static readonly byte[] HEADER = { 36, 37, 94 };

    public class Frame
    {
        public byte mainKind;
        public byte subKind;
        public byte[] body;
    }

    readonly TcpListener listener;
    readonly List<Socket> clients = new List<Socket>();
    readonly List<Frame> received = new List<Frame>();

    /// <summary>Listens on 127.0.0.1 at port (0: any free port, then read Port).</summary>
    public GameServer(int port)
    {
        listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        new Thread(Accept) { IsBackground = true }.Start();
    }

    public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

    /// <summary>Connections accepted so far; Send, SendRaw and CloseConnection act on the latest.</summary>
    public int Connections { get { lock (clients) return clients.Count; } }

    /// <summary>The frames received so far on every connection, in order.</summary>
    public Frame[] Received { get { lock (received) return received.ToArray(); } }

    /// <summary>A frame as it goes on the wire to the client (always with subKind).</summary>
    public static byte[] Encode(byte mainKind, byte subKind, byte[] body)
    {
        int length = HEADER.Length + 4 + body.Length;
        byte[] frame = HEADER.Concat(new[] { (byte)length, (byte)(length >> 8), mainKind, subKind }).Concat(body).ToArray();
        for (int i = 0; i < frame.Length; i++) frame[i] ^= XOR_BYTE;
        return frame;
    }

    public void Send(byte mainKind, byte subKind, byte[] body) { SendRaw(Encode(mainKind, subKind, body)); }

    public void SendRaw(byte[] bytes) { Latest().Send(bytes); }

    /// <summary>Closes the latest connection from the server's side.</summary>
    public void CloseConnection()
    {
        Socket s = Latest();
        s.Shutdown(SocketShutdown.Both);
        s.Close();
    }

    public void Dispose()
    {
        listener.Stop();
        lock (clients) foreach (Socket s in clients) s.Close();
    }

    Socket Latest() { lock (clients) return clients.Last(); }

    void Accept()
    {
        try
        {
            while (true)
            {
                Socket s = listener.AcceptSocket();
                lock (clients) clients.Add(s);
                new Thread(() => Read(s)) { IsBackground = true }.Start();
            }
        }
        catch (SocketException) { }
        catch (ObjectDisposedException) { }
        // Dispose may stop the listener between two accepts.
        catch (InvalidOperationException) { }
    }

    void Read(Socket s)
    {
        List<byte> pending = new List<byte>();
        byte[] buffer = new byte[8192];
        try
        {
            int size;
            while ((size = s.Receive(buffer)) > 0)
            {
                pending.AddRange(buffer.Take(size).Select(b => (byte)(b ^ XOR_BYTE)));
                Frame frame;
                while ((frame = Decode(pending)) != null)
                    lock (received) received.Add(frame);
            }
        }
        catch (SocketException) { }
        catch (ObjectDisposedException) { }
    }

    /// <summary>Takes one whole frame off the front of pending, or null until one is there; bytes that are no frame are dropped.</summary>
    static Frame Decode(List<byte> pending)
    {
        if (pending.Count < HEADER.Length + 2) return null;
        int length = pending[3] | pending[4] << 8;
        bool hasSub = pending.Count > 5 && pending[5] != 1 && pending[5] != 3;
        int bodyStart = hasSub ? 7 : 6;
        if (!pending.Take(HEADER.Length).SequenceEqual(HEADER) || length < bodyStart)
        {
            pending.Clear();
            return null;
        }
        if (pending.Count < length) return null;
        Frame frame = new Frame { mainKind = pending[5], subKind = hasSub ? pending[6] : (byte)0, body = pending.Skip(bodyStart).Take(length - bodyStart).ToArray() };
        pending.RemoveRange(0, length);
        return frame;
    }
}
