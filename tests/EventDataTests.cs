using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using LuaInterface;
using UnityEngine;
using Xunit;

/// <summary>Event_Data's nine tables, loaded through CGResource, and its EventEntity in Lua.</summary>
public class EventDataTests : IDisposable
{
    public void Dispose() { PlayerLoop.Reset(); }

    static void Text(BinaryWriter w, string text, int lengthBytes)
    {
        byte[] bytes = Encoding.UTF8.GetBytes(text);
        if (lengthBytes == 1) w.Write((byte)bytes.Length); else w.Write((ushort)bytes.Length);
        w.Write(bytes);
    }

    /// <summary>
    /// Two results, an event (id 50) and a teleport (id 77, event index 1) on map 1001 to 2002, two
    /// touches and talk1 records (their tables hold one past the count), talk lines 1 and 2 (only
    /// line 1 is an NPC line), a string index, a string, a story, and NPCs 500 and 501.
    /// </summary>
    static Dictionary<string, byte[]> Tables()
    {
        Dictionary<string, byte[]> tables = MapSceneData.EventTables(
            new Action<BinaryWriter>[] { w => { w.Write(50); w.Write(new byte[26]); }, MapSceneData.Teleport(77, 1001, 2, 3, 1, 2002) },
            new[] { MapSceneData.Npc(500, "Ann", 900), MapSceneData.Npc(501, "Bo", 901) });
        tables["Client_k1.bytes"] = MapSceneData.Bytes(w =>
        {
            w.Write(2);
            w.Write(7); w.Write((ushort)40); w.Write((byte)3); w.Write(-5);
            w.Write(9); w.Write((ushort)41); w.Write((byte)2); w.Write(6);
        });
        tables["Client_k3.bytes"] = MapSceneData.Bytes(w => { w.Write(1); w.Write(new byte[22]); w.Write((byte)4); w.Write((ushort)12); w.Write(new byte[19]); });
        tables["Client_k4.bytes"] = MapSceneData.Bytes(w => { w.Write(1); w.Write(new byte[5]); w.Write(1); w.Write((byte)2); });
        tables["Client_k5.bytes"] = MapSceneData.Bytes(w =>
        {
            w.Write(2);
            w.Write(60); w.Write((byte)2); Text(w, "hello", 2);
            w.Write(61); w.Write((byte)1); Text(w, "me", 2);
        });
        tables["Client_k6.bytes"] = MapSceneData.Bytes(w => { w.Write(1); w.Write(62); Text(w, "index", 2); });
        tables["Client_k7.bytes"] = MapSceneData.Bytes(w => { w.Write(1); Text(w, "word", 1); });
        tables["Client_EvtExplain.bytes"] = MapSceneData.Bytes(w => { w.Write(1); w.Write((ushort)3); w.Write(new byte[41 + 2 + Event_Data.cOneStoryEvtIDMax * 85]); });
        return tables;
    }

    [Fact]
    public void TablesLoadAndEachQueryAnswersFromThem()
    {
        MapSceneData.NewScene();
        TestResources.Install(new Dictionary<string, Dictionary<string, byte[]>> { { "data/event", Tables() } });
        Event_Data.Initialize();
        TestSetup.Wait(() => Event_Data.initialized);
        Assert.True(Event_Data.initialized);

        // Every result record reaches RAL: [0, kind] the master number, [position, kind] the value.
        Assert.Equal(new[] { 40, -5, 41, 6 }, new[] { Event_Data.GetRAL(0, 7), Event_Data.GetRAL(3, 7), Event_Data.GetRAL(0, 9), Event_Data.GetRAL(2, 9) });
        sEvt_out_Attrib evt;
        Assert.True(Event_Data.GetEventData(1, out evt) && evt.evt_id == 77);
        Assert.Equal(new[] { 1, -1 }, new[] { Event_Data.EventIDToIndex(77), Event_Data.EventIDToIndex(5) });
        Assert.Equal(new[] { 1001, 2002, 0 }, new[] { Event_Data.GetChangePointSceneByEventID(1), Event_Data.GetChangePointTargetByEventID(1), Event_Data.GetChangePointSceneByEventID(0) });
        sTouch_out_Attrib touch;
        Assert.True(Event_Data.GetTouchData(1, out touch) && touch.touch_order == 4 && touch.touch_even_no == 12);
        Assert.False(Event_Data.GetTouchData(2, out touch));
        Assert.Equal(2, Event_Data.GetNpcAutoTalkLineMax(1));
        Assert.Equal(new[] { "hello", "" }, new[] { Event_Data.GetNpcAutoTalkStr(1, 1), Event_Data.GetNpcAutoTalkStr(1, 2) });
        sTalk2_Attrib talk;
        Assert.True(Event_Data.GetTalk2Data(2, out talk) && talk.talk_memo == "me");
        sStr_index_Attrib index;
        Assert.True(Event_Data.GetStrIndexData(1, out index) && index.str_master == "index");
        sStr6byte_Attrib word;
        Assert.True(Event_Data.GetStrData(1, out word) && word.str_memo == "word");
        Assert.False(Event_Data.GetStrData(2, out word));

        // The last NPC is read too: its record and its event entity.
        sNpcAttrib npc;
        Assert.True(Event_Data.GetNpcData(2, out npc) && npc.NpcID == 501 && npc.Name == "Bo" && npc.npc_free_talk == 5010);
        Assert.Same(npc, Event_Data.GetEventEntity(901).data);
        Assert.False(Event_Data.GetNpcData(3, out npc));
        Assert.Equal(new[] { 1, 1, 2 }, new[] { 900, 901, 77 }.Select(id => Event_Data.GetEventEntity(id).kind));
        Assert.Null(Event_Data.GetEventEntity(50));

        // In Lua, through its wrap: read an entity, make one and change it.
        using (LuaState L = new LuaState())
        {
            LuaBinder.Bind(L);
            L.DoString("function read(e) return e.kind, e.data ~= nil end " +
                "function make() local e = Event_Data.EventEntity.New(3.9, 'x') e.kind = e.kind + 1 e.data = nil return e end " +
                "function bad() return pcall(Event_Data.EventEntity.New, 1) end");
            Assert.Equal("2 True", string.Join(" ", L.GetFunction("read").LazyCall(Event_Data.GetEventEntity(77))));
            Event_Data.EventEntity made = (Event_Data.EventEntity)L.GetFunction("make").LazyCall()[0];
            Assert.Equal(4, made.kind);
            Assert.Null(made.data);
            object[] bad = L.GetFunction("bad").LazyCall();
            Assert.Equal(false, bad[0]);
            Assert.Contains("invalid arguments to ctor method: Event_Data.EventEntity.New", (string)bad[1]);
        }
    }
}
