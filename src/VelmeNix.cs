/*
 * Runs a framed, XOR-masked command protocol over an AsyncClientSocket from one Unity component,
 * reached through the lazy instance property. Received bytes are unmasked, appended to recPacket
 * and cut into Command objects by Decode_Packet. Complete commands wait in a static queue until
 * the client raises CommandHandler; Handle_Commands then passes each to onCommand. SendPacket
 * frames outgoing data in the shared sendPacket and masks it with the same constant. Client events
 * are wired in Start, Update drives the client each frame, and Reset, socket errors and
 * destruction clear buffers or close the connection.
 */
using UnityEngine;
using System.Net.Sockets;
using System.Collections.Generic;
using System;

public class VelmeNix : MonoBehaviour
{
    /// <summary>
    /// Receives each decoded command: the kinds are single bytes from the frame passed as double,
    /// and packet holds only the payload that follows them.
    /// </summary>
    public delegate void CommandHandler(double mainKind, double subKind, Packet packet);

    private const int MAX_COMMANDS = 1024;
    /// <summary>
    /// Every byte sent or received is XORed with this value; applying the same XOR twice restores
    /// the original, so one constant both masks and unmasks.
    /// </summary>
    private const byte COMMAND_XOR_BYTE = 20;
    /// <summary>
    /// A frame holds 3 header bytes, a ushort total length, a main-kind byte, a sub-kind byte (left
    /// out on send for main kinds 1 and 3), then the payload.
    /// </summary>
    private const byte COMMAND_HEADER_LENGTH = 3;
    private const string COMMAND_HEADER_STR = "$%^";

    /// <summary>
    /// Expected first bytes of every frame, checked in order by Decode_Packet and written first by
    /// SendPacket.
    /// </summary>
    private static byte[] COMMAND_HEADER_BYTE = new byte[] { 36, 37, 94 };

    /// <summary>
    /// Static, so it is shared by every instance; OnSocketReceive fills it and Handle_Commands
    /// drains it.
    /// </summary>
    private static Queue<Command> commands = new Queue<Command>();

    // ---- 單例 ----
    private static VelmeNix m_Instance;

    public static VelmeNix instance
    {
        get
        {
            // On first access this finds an existing VelmeNix in the scene, or creates a new
            // GameObject named after the type and adds one.
            if(m_Instance == null)
            {
                m_Instance = FindObjectOfType<VelmeNix>();
                if(m_Instance == null)
                {
                    m_Instance = new GameObject(typeof(VelmeNix).ToString()).AddComponent<VelmeNix>();
                }
            }
            return m_Instance;
        }
    }

    // ---- socket事件 ----
    public static Action<SocketError> onSocketError;
    public static Action onSocketConnected;
    public static Action onSocketDisconnected;

    // ---- 暫存傳送/接收的封包 ----
    private Packet recPacket = new Packet();
    private Packet sendPacket = new Packet();

    // ---- client socket ----
    private AsyncClientSocket asyncClient = new AsyncClientSocket();

    // ---- 收到封包後的事件 ----
    public static CommandHandler onCommand;

    public bool SocketConnected
    {
        get
        {
            // Reports false when there is no client instead of throwing.
            return asyncClient == null ? false : asyncClient.SocketConnected;
        }
    }

    public ENetStatus Status()
    {
        return asyncClient.currentStatus;
    }

    static bool Is_Debug_Mode = true;

    static string ConnectIP_Str = "127.0.0.1";
    static string Debug_Mode_Str = "是否連接到 {0} : {1}";

    
    void Awake()
    {
        // Awake overwrites the cached instance, so the most recently awakened component becomes
        // the singleton.
        m_Instance = this;
    }

    void Start()
    {
        // Client events are wired here, so anything the client raises before Start runs reaches no
        // handler.
        asyncClient.OnConnected += OnSocketConnect;
        asyncClient.OnDisconnected += OnSocketDisconnect;
        asyncClient.OnReceived += OnSocketReceive;
        asyncClient.OnError += OnSocketError;
        asyncClient.CommandHandler += Handle_Commands;
        
    }

    void OnDestroy()
    {
        asyncClient.Disconnect();
    }

    // Update is called once per frame
    void Update()
    {
        asyncClient.Update();
    }

    public static void Connect(string address, int port)
    {
        // Any existing connection is dropped first, so each call starts from a disconnected
        // client.
        instance.asyncClient.Disconnect();
        instance.asyncClient.Connect(address, port);
    }

    public static bool NetworkAvailable()
    {
        return !Network.player.ipAddress.Equals("0.0.0.0");
    }

    public static void Reset()
    {
        instance.asyncClient.Disconnect();

        // Both buffers are cleared so that a later connection neither decodes leftover bytes nor
        // resends a stale frame.
        instance.recPacket.Clear();
        instance.sendPacket.Clear();
    }
    //---按行字段，避免短包/長封包拆包--------  
    private enum EDecodeResult
    {
        Success      = 0,
        ERR_HeaderCode,
        ERR_Length,
    };

    /// <summary>
    /// Unmasks the received bytes, appends them to recPacket and decodes as many complete frames as
    /// the buffer holds. A frame split across reads stays buffered until the rest arrives; a bad
    /// header discards everything buffered.
    /// </summary>
    private void OnSocketReceive(object sender, byte[] data, int size)
    {
        if (data == null || data.Length <= 0 || size <= 0)
        {
            return;
        }

        for (int i = 0; i < size; i++)
        {
            // The XOR is applied to the caller's array itself, so data holds unmasked bytes after
            // this loop.
            data[i] = (byte)(data[i] ^ COMMAND_XOR_BYTE);
        }

        recPacket.WriteBytes(data, 0, size);
        EDecodeResult Return_Enum = EDecodeResult.Success;
        // Each Success queues a command and moves on to the next frame, ERR_HeaderCode clears the
        // buffer, and ERR_Length stops the loop to wait for more data.
        while (recPacket.Length > 0)
        {
            Command cmd;
            Return_Enum = Decode_Packet(out cmd, ref recPacket);
            switch (Return_Enum)
            {
                case EDecodeResult.Success:
                    commands.Enqueue(cmd);
                    break;
                case EDecodeResult.ERR_HeaderCode:
                    recPacket.Clear();
                    break;
                case EDecodeResult.ERR_Length:
                    break;
            }
            if (Return_Enum == EDecodeResult.ERR_Length) break;
        }

        // Unread leftovers are moved to the front so the next append continues the partial frame.
        // When nothing was consumed or nothing is left, the buffer is cleared unless decoding
        // stopped on ERR_Length, in which case the partial frame is kept.
        if (recPacket.ReadIndex > 0 && recPacket.Length > 0)
        {
            recPacket.MoveDataToHead();
        }
        else if(Return_Enum != EDecodeResult.ERR_Length)
        {
            recPacket.Clear();
        }
    }

    //封包連線成功
    private void OnSocketConnect(object sender = null)
    {
        Debug.LogWarning("Socket Connected");
        if(onSocketConnected!=null)
        {
            onSocketConnected();
        }
    }

    //封包連線關閉
    private void OnSocketDisconnect(object sender)
    {
        Debug.LogWarning("Socket Disconnected");
        if (onSocketDisconnected != null)
        {
            onSocketDisconnected();
        }
    }

    //封包連線錯誤
    private void OnSocketError(object sender, SocketError errorCode)
    {
        Debug.LogWarning("Socket Error " + errorCode);
        // Both buffers are dropped on a socket error, so a half-received or half-built frame is
        // not carried into the next connection.
        recPacket.Clear();
        sendPacket.Clear();
        if (onSocketError != null)
        {
            onSocketError(errorCode);
        }
    }


    //---解码封包--------  
    private EDecodeResult Decode_Packet(out Command command, ref Packet recPacket)
    {
        // Reads one frame from the current read position. Header and length bytes are consumed as
        // they are checked; when the frame is incomplete, the read index is moved back by what was
        // consumed, so the next call starts at the same header.
        command = null;

        // 命令封包最少長度 需包含 標頭碼
        if (recPacket.Length < COMMAND_HEADER_LENGTH)
        {
            return EDecodeResult.ERR_Length;
        }

        for (int i = 0; i < COMMAND_HEADER_LENGTH; i++)
        {
            // Each Read<byte> consumes one byte, so the loop compares the next three bytes with
            // the header in order.
            if (COMMAND_HEADER_BYTE[i] != recPacket.Read<byte>(0))
            {
                Debug.LogError("333333333333333333333333  Head Error!!");
                return EDecodeResult.ERR_HeaderCode;
            }
        }
            //读取封包长度数据  
        if (recPacket.Length < sizeof(ushort))
        {
            recPacket.DecReadIdx(COMMAND_HEADER_LENGTH);
            return EDecodeResult.ERR_Length;
        }  
       
        // 封包長度
        ushort length = recPacket.Read<ushort>(0);
        // Four bytes inside the declared length follow the header: the 2-byte length itself plus
        // main and sub kind, since the decoder always reads a sub-kind byte.
        byte cmdSubLen = sizeof(ushort) + sizeof(byte) * 2;
        // The smallest valid frame is 7 bytes (3 header + 4), so a shorter declared length is
        // treated like a bad header.
        if (length < COMMAND_HEADER_LENGTH + cmdSubLen)
        {
            return EDecodeResult.ERR_HeaderCode;
        }
        // 封包最少長度 = 命令封包標頭 LENGTH : 2
        // 封包最少長度 = COMMAND_HEADER_BYTE : 3
        if (recPacket.Length < (length - COMMAND_HEADER_LENGTH - sizeof(ushort)))
        {
            // The remaining bytes must cover both kinds and the payload, that is length minus the
            // 5 bytes already read; length 17 needs 12 more bytes, 2 kinds plus 10 payload.
            // Otherwise header and length are unread again.
            recPacket.DecReadIdx(COMMAND_HEADER_LENGTH + sizeof(ushort));
            return EDecodeResult.ERR_Length;
        }

        command = new Command();
        command.mainKind = recPacket.Read<byte>(0);
        command.subKind = recPacket.Read<byte>(0);

        // The payload size is length minus 7 bytes of header, length and kinds; for length 17 that
        // is 10 bytes, copied into the command's own packet.
        command.packet.WriteBytes(recPacket, length - COMMAND_HEADER_LENGTH - cmdSubLen);

        return EDecodeResult.Success;
    }
    //---讀出封包數據並刪除封包（執行）--------  
    private void Handle_Commands(object sender)
    {
        // Dispatches every queued command in arrival order; an exception from a handler is logged
        // and the next command still runs.
        while (commands.Count > 0)
        {
            Command command = commands.Dequeue();
            try
            {
                if (onCommand != null)
                {
                    onCommand(command.mainKind, command.subKind, command.packet);
                }
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

    }



    // 傳送封包 : 有兩種發送狀況
    // 1.MainCode 並無定義封包類型   => 封包格式( 標籤 長度 主命令 子命令 數據 )
    // 2.MainCode 為定義封包類型     => 封包格式( 標籤 長度 主命令 數據 )
    //---發送封包方法--------  
    public static void SendPacket(byte mainKind, byte subKind, Packet packet)
    {
        // Main kinds 1 and 3 are sent without a sub-kind byte, so cmdSubLen is 3 instead of 4. A
        // 10-byte payload with main kind 2 gives a length of 10 + 4 + 3 = 17, the whole frame
        // including the header; with main kind 1 it is 16.
        bool isDefMainCode = (mainKind == 1 || mainKind == 3);
        int packetLength = packet != null ? packet.Length : 0;
        // 命令子封包 ( 根據封包類型編輯 )
        byte cmdSubLen = isDefMainCode ? (byte)3 : (byte)4;

        // sendPacket is one shared buffer reused by every call, so it is cleared first and each
        // frame is built alone.
        instance.sendPacket.Clear();
        // 寫入 COMMAND_HEADER ; 寫入標頭碼
        for (int i = 0; i < COMMAND_HEADER_LENGTH; i++) { instance.sendPacket.Write(COMMAND_HEADER_BYTE[i]); }
        
        // 寫入封包長度 => 命令長度 + 封包長度
        instance.sendPacket.Write((ushort)(packetLength + cmdSubLen + COMMAND_HEADER_LENGTH));

        // 寫入命令碼
        instance.sendPacket.Write(mainKind);

        // 若 MainCode 為無定義類型, 需多設置 SubCode
        if (!isDefMainCode) { instance.sendPacket.Write(subKind); }

        // 寫入訊息內容
        if (packetLength > 0) { instance.sendPacket.WriteBytes(packet, packetLength); }

        // Masking covers the whole frame, header included, matching the unmasking of every
        // received byte in OnSocketReceive.
        instance.sendPacket.XOR(COMMAND_XOR_BYTE);
        instance.asyncClient.Send(instance.sendPacket.GetData(), instance.sendPacket.ReadIndex, instance.sendPacket.Length);

    }

    private void onCommand_test(double mainKind, double subKind, Packet packet)
    {
    }

    public void OnApplicationPause(bool pause)
    {
        // On pause or resume, a connection that is already down is reset, which drops buffered
        // bytes before any reconnect.
        if (!SocketConnected) { Reset(); }
    }
}
