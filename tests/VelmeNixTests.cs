using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>VelmeNix against the stand-in game server on 127.0.0.1, through the frame loop.</summary>
public class VelmeNixTests : IDisposable
{
    readonly GameServer server = new GameServer(0);
    readonly List<string> events = new List<string>();
    readonly List<string> commands = new List<string>();

    public VelmeNixTests()
    {
        new GameObject("net").AddComponent<VelmeNix>();
        VelmeNix.onSocketConnected = () => events.Add("connected");
        VelmeNix.onSocketDisconnected = () => events.Add("disconnected");
        VelmeNix.onSocketError = error => events.Add("error " + error);
        VelmeNix.onCommand = (main, sub, packet) => commands.Add(main + "/" + sub + ":" + BitConverter.ToString(packet.ReadBytes(packet.Length)));
    }

    public void Dispose()
    {
        PlayerLoop.Reset();
        VelmeNix.onSocketConnected = null;
        VelmeNix.onSocketDisconnected = null;
        VelmeNix.onSocketError = null;
        VelmeNix.onCommand = null;
        server.Dispose();
    }

    /// <summary>Runs frames until done, for at most five seconds.</summary>
    static void Wait(Func<bool> done) { Assert.True(TestSetup.Wait(done), "timed out"); }

    /// <summary>Runs frames for a while, so that anything on its way arrives.</summary>
    static void RunFor(int milliseconds) { TestSetup.Wait(() => false, milliseconds); }

    void Connect(int connections)
    {
        VelmeNix.Connect("127.0.0.1", server.Port);
        Wait(() => VelmeNix.instance.SocketConnected && server.Connections == connections);
    }

    static string Hex(params byte[] bytes) { return BitConverter.ToString(bytes); }

    static byte[] Join(params byte[][] parts) { return parts.SelectMany(p => p).ToArray(); }

    [Fact]
    public void ConnectsSendsReceivesAndSeesTheServerClose()
    {
        Connect(1);
        Assert.Equal(new[] { "connected" }, events);
        Assert.Equal(ENetStatus.Connected, VelmeNix.instance.Status());

        Packet body = new Packet();
        body.Write(1234);
        body.AddUnicodeString("hi");
        byte[] sent = body.GetData().Take(body.Length).ToArray();
        VelmeNix.SendPacket(4, 2, body);
        Wait(() => server.Received.Length == 1);
        GameServer.Frame got = server.Received[0];
        Assert.Equal(new object[] { (byte)4, (byte)2, Hex(sent) }, new object[] { got.mainKind, got.subKind, Hex(got.body) });

        // b is split across two reads: its rest goes out only after a, sent with b's start, has arrived.
        byte[] a = GameServer.Encode(7, 1, new byte[] { 1, 2, 3 });
        byte[] b = GameServer.Encode(7, 2, new byte[] { 4, 5, 6, 7, 8 });
        byte[] c = GameServer.Encode(9, 9, new byte[] { 10 });
        server.SendRaw(Join(a, b.Take(9).ToArray()));
        Wait(() => commands.Count == 1);
        server.SendRaw(Join(b.Skip(9).ToArray(), c));
        Wait(() => commands.Count == 3);
        Assert.Equal(new[] { "7/1:01-02-03", "7/2:04-05-06-07-08", "9/9:0A" }, commands);

        server.CloseConnection();
        Wait(() => events.Count == 2);
        Assert.Equal(new[] { "connected", "disconnected" }, events);
        Assert.Equal(ENetStatus.Disconnected, VelmeNix.instance.Status());
        Assert.False(VelmeNix.instance.SocketConnected);
    }

    [Fact]
    public void FramesCutInTheHeaderOrTheLengthWaitForTheirRest()
    {
        Connect(1);
        byte[] a = GameServer.Encode(1, 1, new byte[] { 1 });
        byte[] b = GameServer.Encode(2, 2, new byte[] { 2 });
        byte[] c = GameServer.Encode(3, 3, new byte[] { 3 });

        server.SendRaw(Join(a, b.Take(2).ToArray()));
        Wait(() => commands.Count == 1);
        server.SendRaw(Join(b.Skip(2).ToArray(), c.Take(4).ToArray()));
        Wait(() => commands.Count == 2);
        server.SendRaw(c.Skip(4).ToArray());
        Wait(() => commands.Count == 3);

        Assert.Equal(new[] { "1/1:01", "2/2:02", "3/3:03" }, commands);
    }

    [Fact]
    public void AWrongHeaderOrLengthDropsTheRestOfItsRead()
    {
        Connect(1);
        byte[] badHeader = GameServer.Encode(5, 5, new byte[0]);
        badHeader[0] ^= 1;
        byte[] badLength = GameServer.Encode(5, 5, new byte[0]);
        badLength[3] ^= 7 ^ 6;  // the length field says 6, below the 7 bytes of the smallest frame

        int round = 0;
        foreach (byte[] bad in new[] { badHeader, badLength })
        {
            round++;
            server.SendRaw(Join(GameServer.Encode(1, (byte)round, new byte[] { 1 }), bad, GameServer.Encode(2, (byte)round, new byte[] { 2 })));
            Wait(() => commands.Count == 2 * round - 1);
            RunFor(50);
            server.Send(3, (byte)round, new byte[] { 3 });
            Wait(() => commands.Count == 2 * round);
        }

        Assert.Equal(new[] { "1/1:01", "3/1:03", "1/2:01", "3/2:03" }, commands);
        Assert.Equal(new[] { "connected" }, events);
    }

    [Fact]
    public void KindsOneAndThreeGoWithoutSubKind()
    {
        Connect(1);
        VelmeNix.SendPacket(1, 9, null);
        Packet body = new Packet();
        body.Write((ushort)513);
        VelmeNix.SendPacket(3, 9, body);
        body.Write((ushort)514);
        VelmeNix.SendPacket(6, 9, body);
        Wait(() => server.Received.Length == 3);

        Assert.Equal(new[] { "1/0:", "3/0:01-02", "6/9:02-02" }, server.Received.Select(f => f.mainKind + "/" + f.subKind + ":" + Hex(f.body)));
    }

    [Fact]
    public void RefusedConnectionAndSendingWithoutOneAreErrors()
    {
        int port;
        using (GameServer closed = new GameServer(0))
        {
            port = closed.Port;
        }
        VelmeNix.Connect("127.0.0.1", port);
        Assert.Equal(ENetStatus.Connecting, VelmeNix.instance.Status());
        Wait(() => events.Count == 1);
        Assert.Equal("error ConnectionRefused", events[0]);
        Assert.Equal(ENetStatus.Disconnected, VelmeNix.instance.Status());
        Assert.False(VelmeNix.instance.SocketConnected);

        VelmeNix.SendPacket(4, 1, null);
        Wait(() => events.Count == 2);
        Assert.Equal("error NotConnected", events[1]);
    }

    [Fact]
    public void ResetClosesQuietlyAndForgetsAPartialFrame()
    {
        Connect(1);
        byte[] b = GameServer.Encode(2, 2, new byte[] { 2, 2 });
        server.SendRaw(Join(GameServer.Encode(1, 1, new byte[] { 1 }), b.Take(8).ToArray()));
        Wait(() => commands.Count == 1);

        VelmeNix.Reset();
        Assert.Equal(ENetStatus.Disconnected, VelmeNix.instance.Status());
        Assert.False(VelmeNix.instance.SocketConnected);
        RunFor(100);
        Assert.Equal(new[] { "connected" }, events);

        Connect(2);
        server.Send(3, 3, new byte[] { 3 });
        Wait(() => commands.Count == 2);
        Assert.Equal(new[] { "1/1:01", "3/3:03" }, commands);
    }
}
