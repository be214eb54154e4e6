using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;

/// <summary>
/// The game's TCP client. Connecting and receiving run on a thread of each connection's own; what
/// they find is queued, and Update hands it to the events on the calling (main) thread in the order
/// it happened. Events of a socket that Disconnect or a later Connect has closed are dropped, and
/// Disconnect itself raises none.
/// </summary>
public class AsyncClientSocket
{
    private const int RECEIVE_BUFFER_SIZE = 8 * 1024;

    public event Action<object> OnConnected;
    public event Action<object> OnDisconnected;
    public event Action<object, byte[], int> OnReceived;
    public event Action<object, SocketError> OnError;

    /// <summary>
    /// Raised right after each OnReceived, so that what the receiver decoded is handled before any
    /// later event.
    /// </summary>
    public event Action<object> CommandHandler;

    private readonly Queue<Action> events = new Queue<Action>();
    private Socket socket;

    public ENetStatus currentStatus { get; private set; }

    public bool SocketConnected
    {
        get
        {
            return currentStatus == ENetStatus.Connected;
        }
    }

    public void Connect(string address, int port)
    {
        Disconnect();
        Socket connecting = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        connecting.NoDelay = true;
        socket = connecting;
        currentStatus = ENetStatus.Connecting;

        Thread thread = new Thread(() => Run(connecting, address, port));
        thread.IsBackground = true;
        thread.Start();
    }

    public void Disconnect()
    {
        if (socket != null)
        {
            socket.Close();
            socket = null;
        }
        currentStatus = ENetStatus.Disconnected;
    }

    /// <summary>
    /// Hands out the queued events one at a time; if a listener throws, the rest stay queued for the
    /// next call.
    /// </summary>
    public void Update()
    {
        while (true)
        {
            Action next;
            lock (events)
            {
                if (events.Count == 0) return;
                next = events.Dequeue();
            }
            next();
        }
    }

    /// <summary>
    /// Sends size bytes of buffer from offset before returning, so the caller may reuse the buffer.
    /// Without a connection it reports NotConnected; a failed send closes the connection and reports
    /// the error.
    /// </summary>
    public void Send(byte[] buffer, int offset, int size)
    {
        if (currentStatus != ENetStatus.Connected)
        {
            Post(socket, () => RaiseError(SocketError.NotConnected));
            return;
        }

        SocketError error;
        socket.Send(buffer, offset, size, SocketFlags.None, out error);
        if (error != SocketError.Success)
        {
            Post(socket, () => { Disconnect(); RaiseError(error); });
        }
    }

    // Runs on the connection's thread: connects, then receives until the server closes or fails.
    private void Run(Socket connecting, string address, int port)
    {
        try
        {
            connecting.Connect(address, port);
            Post(connecting, () =>
            {
                currentStatus = ENetStatus.Connected;
                if (OnConnected != null) { OnConnected(this); }
            });

            byte[] buffer = new byte[RECEIVE_BUFFER_SIZE];
            while (true)
            {
                int size = connecting.Receive(buffer);
                if (size == 0)
                {
                    Post(connecting, () =>
                    {
                        Disconnect();
                        if (OnDisconnected != null) { OnDisconnected(this); }
                    });
                    return;
                }

                // Each block gets its own array, since the receiver may change it in place.
                byte[] data = new byte[size];
                Array.Copy(buffer, data, size);
                Post(connecting, () =>
                {
                    if (OnReceived != null) { OnReceived(this, data, size); }
                    if (CommandHandler != null) { CommandHandler(this); }
                });
            }
        }
        catch (SocketException e)
        {
            Post(connecting, () => { Disconnect(); RaiseError(e.SocketErrorCode); });
        }
        catch (ObjectDisposedException)
        {
            // Disconnect closed this socket; there is nothing to report.
        }
    }

    private void RaiseError(SocketError error)
    {
        if (OnError != null) { OnError(this, error); }
    }

    // Queues an event of the given socket; it is dropped if that socket is no longer the current one.
    private void Post(Socket from, Action dispatch)
    {
        lock (events)
        {
            events.Enqueue(() =>
            {
                if (from == socket) { dispatch(); }
            });
        }
    }
}
