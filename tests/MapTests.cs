using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using LuaInterface;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

/// <summary>Maps: the load of map 1001 (256 by 256 pixels, 16 by 16 blocks), its elements, doors, grid and paths.</summary>
public class MapTests : IDisposable
{
    const int cMap = 1001;
    const int cRoom = MapManager.ROOMBASENUM;
    readonly LuaState L = new LuaState();

    public void Dispose()
    {
        PlayerLoop.Reset();
        L.Dispose();
    }

    /// <summary>
    /// Map 1001 (a wall down block column 8, open at row 15; a tree of three parts, animated and
    /// looping; a lamp of two, animated once; a rock of two, still, from part 1; 2x2 wallpaper
    /// pieces; a navmesh), map 1002 (512 by 256, 32 by 16 blocks, block (20, 10) closed, no navmesh,
    /// no pieces), the room map (1280 by 256, empty, no navmesh), two blue door frames, the
    /// target flag, and two teleports, the second (event index 1) at tile (2, 3) of 1001, to 2002.
    /// </summary>
    static Dictionary<string, Dictionary<string, byte[]>> Bundles()
    {
        byte[] blocks = new byte[16 * 16];
        for (int y = 0; y < 15; y++) blocks[y * 16 + 8] = 1;
        byte[] wider = new byte[32 * 16];
        wider[10 * 32 + 20] = 1;
        var data = new Dictionary<string, byte[]>
        {
            { "Map_Info.txt", Encoding.UTF8.GetBytes("1001,256,256,16,16\n1002,512,256,32,16\n100000000,1280,256,80,16\n") },
            { "Map_Block_1002.bytes", wider }, { "Map_Elememt_1002.Map", new byte[0] },
            { "Map_Block_100000000.bytes", new byte[80 * 16] }, { "Map_Elememt_100000000.Map", new byte[0] }, { "Map_Block_1001.bytes", blocks },
            { "Map_Elememt_1001.Map", Encoding.UTF8.GetBytes("tree,32,48,1,0,3\nlamp,160,200,2,0,1\nrock,100,20,0,1,0\n") },
        };
        var pictures = new Dictionary<string, byte[]>();
        foreach (var (name, parts) in new[] { ("tree", 3), ("lamp", 2), ("rock", 2) })
        {
            data[name + ".bytes"] = MapSceneData.Bytes(w =>
            {
                w.Write((byte)parts);
                for (int i = 0; i < parts; i++) { w.Write((byte)6); w.Write(Encoding.UTF8.GetBytes(name + "_" + i)); w.Write(new byte[20]); }
            });
            for (int i = 0; i < parts; i++) MapSceneData.AddSprite(pictures, name + "_" + i, 20, 40, (byte)(10 * i));
        }
        for (int i = 0; i < 4; i++) MapSceneData.AddSprite(pictures, "1001_" + i % 2 + "_" + i / 2, 128, 128, 200);
        var wide = new Dictionary<string, byte[]>();
        for (int i = 0; i < 20; i++) MapSceneData.AddSprite(wide, "100000000_" + i % 10 + "_" + i / 10, 128, 128, 100);
        var doors = new Dictionary<string, byte[]>();
        for (int i = 1; i <= 2; i++) MapSceneData.AddSprite(doors, string.Format("TP-blue{0:000}_{0:00}", i), 8, 8, (byte)i);
        return new Dictionary<string, Dictionary<string, byte[]>>
        {
            { "map/map_data", data },
            { "map/map_1001", pictures },
            { "map/map_100000000", wide },
            { "map/door", doors },
            { "map/map_navmesh", new Dictionary<string, byte[]> { { "Map_Block_1001_NavmeshData.asset", Encoding.UTF8.GetBytes("%YAML 1.1\n--- !u!238 &23800000\nNavMeshData:\n") } } },
            { "common", new Dictionary<string, byte[]> { { "TargetPositionFlag.prefab", new byte[0] } } },
            { "data/event", MapSceneData.EventTables(new[] { MapSceneData.Teleport(76, cRoom, 1, 1, 0, 1001), MapSceneData.Teleport(77, cMap, 2, 3, 0, 2002) }, new Action<BinaryWriter>[0]) },
        };
    }

    /// <summary>The map scene started as the game starts it (event tables, roles, map), then map 1001 loaded if L is given.</summary>
    internal static void StartMap(LuaState L = null)
    {
        MapSceneData.NewScene();
        TestResources.Install(Bundles());
        Event_Data.Initialize();
        Role_Manager.Initialize();
        Role_Manager.AddRole3dBase();
        MapManager.Initialize();
        TestSetup.Wait(() => Event_Data.initialized && MapManager.instance.TargetPositionFlag != null);
        if (L != null) LoadMap(L, cMap);
    }

    /// <summary>LuaLoadMap with a Lua callback, until the callback has come.</summary>
    internal static void LoadMap(LuaState L, int map)
    {
        L.DoString("loaded = 0 function done() loaded = loaded + 1 end function Loaded() return loaded end");
        MapManager.LuaLoadMap(map, map, L.GetFunction("done"), false);
        TestSetup.Wait(() => Loaded(L) == 1);
        Assert.Equal(1, Loaded(L));
    }

    static int Loaded(LuaState L) { return Convert.ToInt32(L.GetFunction("Loaded").LazyCall()[0]); }

    [Fact]
    public void LoadMapLoadsItsPartsAndCallsBackOnce()
    {
        StartMap(L);
        TestSetup.Wait(() => false, 400);
        Assert.Equal(1, Loaded(L));
        Assert.Equal(new object[] { "1001", 256 }, new object[] { MapManager.instance.MapID, MapManager.instance.NowMap.Height });
        Assert.True(MapManager.instance.IsBlock(8, 0) && !MapManager.instance.IsBlock(8, 15) && !MapManager.instance.IsBlock(7, 0));
        Assert.Equal(4, GameObject.FindObjectsOfType<SpriteRenderer>().Count(r => r.name.StartsWith("1001_") && r.sprite != null));
        Assert.Equal(3, GameObject.FindObjectsOfType<SpriteRenderer>().Count(r => r.name.StartsWith("m_Element_") && r.sprite != null));
        Assert.Equal(1, MapManager.instance.MapEventDoor.DoorCount);

        // A larger map without its navmesh asset builds one from its own blocks, then calls back.
        LoadMap(L, 1002);
        Assert.True(MapManager.instance.IsBlock(20, 10) && !MapManager.instance.IsBlock(8, 0));
        var sources = (List<UnityEngine.AI.NavMeshBuildSource>)typeof(MapManager).GetField("navMeshBuildSourceList", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(MapManager.instance);
        Assert.Equal(32 * 16 - 1, sources.Count);
    }

    [Fact]
    public void OnTheRoomMapTheNavmeshIsBuiltAndTheWallpaperFollowsTheCamera()
    {
        StartMap();
        MapManager.SetRolePos(cRoom, 100, 100);
        LoadMap(L, cRoom);
        // The view, 8 by 4.5 units at the map's left end, shows columns 0 to 6: 0 to 7 are in.
        Transform pool = GameObject.FindObjectsOfType<GameObject>().First(g => g.name == "MapWallPaper_Pool").transform;
        Assert.Equal(16, pool.childCount);
        Assert.NotNull(Child(pool, "100000000_6_1").GetComponent<SpriteRenderer>().sprite);
        Near(new Vector3(8.32f, -1.92f, 1.1f), Child(pool, "100000000_6_1").position);

        // At the right end it shows columns 3 to 9: 2 to 9 are shown, the others hidden.
        MapManager.SetRolePos(cRoom, 1200, 100);
        TestSetup.Wait(() => Child(pool, "100000000_9_0")?.GetComponent<SpriteRenderer>().sprite != null);
        Assert.Equal(new[] { false, true, true }, new[] { "100000000_1_0", "100000000_2_0", "100000000_9_1" }.Select(n => Child(pool, n).gameObject.activeSelf));
        Assert.Equal(1, Loaded(L));
    }

    [Fact]
    public void ADragBeforeTheTargetFlagHasLoadedGoesThrough()
    {
        MapSceneData.NewScene();
        TestResources.Install(Bundles());
        Role_Manager.Initialize();
        Role_Manager.AddRole3dBase();
        MapManager.Initialize();
        Assert.Null(MapManager.instance.TargetPositionFlag);
        MapManager.instance.DoMouseDrag();
        Assert.False(MapManager.instance.TargetPositionFlagActive);
    }

    static SpriteRenderer Find(string name) { return GameObject.FindObjectsOfType<GameObject>().First(g => g.name == name).GetComponent<SpriteRenderer>(); }

    /// <summary>The child of that name, or null.</summary>
    internal static Transform Child(Transform parent, string name) { return Enumerable.Range(0, parent.childCount).Select(parent.GetChild).FirstOrDefault(c => c.name == name); }

    /// <summary>The sprite names an element (or door) shows over a while.</summary>
    static List<string> Watch(SpriteRenderer renderer, int milliseconds)
    {
        List<string> seen = new List<string>();
        TestSetup.Wait(() => { string now = renderer.sprite?.name; if (seen.Count == 0 || seen[seen.Count - 1] != now) seen.Add(now); return false; }, milliseconds);
        return seen;
    }

    [Fact]
    public void ElementsStandAtTheirPlaceAndLevelAndAnimateByTheirFlags()
    {
        StartMap(L);
        SpriteRenderer tree = Find("m_Element_001"), lamp = Find("m_Element_002"), rock = Find("m_Element_003");
        Near(new Vector3(0.42f, -0.68f, 1.1f * (256 - 48 - 40) / 256), tree.transform.position);
        Near(new Vector3(1.7f, -2.2f, 0), lamp.transform.position);
        Near(new Vector3(1.1f, -0.4f, 1.1f - 0.001f), rock.transform.position);

        Assert.Contains("tree_2,tree_0", string.Join(",", Watch(tree, 1200)));
        // Animated once: the lamp holds its last part; the still rock keeps its start frame.
        Assert.Equal(new[] { "lamp_1" }, Watch(lamp, 10));
        Assert.Equal("rock_1", rock.sprite.name);
        MapManager.ReSetElement(2, 0, 0, 10, 0, 0);
        Assert.Equal("rock_0", rock.sprite.name);
        Assert.Equal(1.2f, rock.transform.position.x, 4);
    }

    [Fact]
    public void DoorsStandAtTheirChangePointsAnimateAndTheirPortalCheckReachesLua()
    {
        StartMap(L);
        EventTrigger trigger = new GameObject("button").AddComponent<EventTrigger>();
        trigger.triggers.Add(new EventTrigger.Entry { eventID = EventTriggerType.PointerClick });
        L["button"] = trigger.gameObject;
        L.DoString("function check(idx) portal = idx end function update(i, t, scene) target = scene return button end function clear() end function Portal() return portal, target end");
        MapManager.instance.MapEventDoor.InitializeLuaAdapter(L.GetFunction("check"), L.GetFunction("update"), L.GetFunction("clear"));
        // The server puts the main role under the door, as the script does after a load.
        MapManager.SetRolePos(cMap, 94, 150);
        SpriteRenderer door = MapManager.instance.MapEventDoor.AniPic[0];
        Near(new Vector3(0.94f, -0.56f, 1.1f * 100 / 256), door.transform.position);
        Assert.Contains("TP-blue002_02,TP-blue001_01", string.Join(",", Watch(door, 600)));

        Role_Manager.RoleStopMoveTrigger(0);
        Assert.Equal(new[] { 1, 2002 }, L.GetFunction("Portal").LazyCall().Select(Convert.ToInt32));
        trigger.OnPointerClick(new PointerEventData(null));
        Assert.True(MapManager.instance.MainRole.GetComponent<Role_3d_base>().IsMoving());
    }

    [Fact]
    public void GridHelpersConvertAndPathsGoAroundBlocks()
    {
        StartMap(L);
        MapManager map = MapManager.instance;
        Assert.Equal(new[] { 3, -1 }, Cell(MapManager.WorldToMapGrid(new Vector3(0.5f, -0.3f, 0))));
        Near(new Vector3(0.4f, -0.56f, 0), MapManager.MapGridToWorld(2, 3));
        Near(new Vector3(1f, -0.5f, 0), MapManager.MapToWorld(100, 50));
        Assert.Equal(new[] { 100, 50 }, Cell(MapManager.WorldToMap(new Vector3(1.005f, -0.505f, 0))));
        Assert.True(map.IsBlock(-1, 0) && map.IsBlock(0, 16));

        // A blocked target moves to the first free cell of the search: (8, 5) is walled, (6, 5) is not.
        Vector3 goal = MapManager.MapGridToWorld(8, 5);
        sMapPos cell = new sMapPos();
        Assert.True(map.CheckMoveTarget(ref goal, ref cell));
        Assert.Equal(new[] { 6, 5 }, Cell(cell));
        Assert.Equal(MapManager.MapGridToWorld(6, 5), goal);

        // From (4, 5) to (12, 5) the path goes round the wall through its gap at row 15.
        MapManager.SetRolePos(cMap, 72, 88);
        Role_3d_base role = Role_Manager.instance.GetRole(0);
        Vector3 target = MapManager.MapGridToWorld(12, 5);
        Assert.True(Role_Manager.RoleStartMove(0, ref target, false, true));
        Vector3[] path = role.GetPath();
        Assert.Equal(new[] { target, target }, new[] { path.Last(), role.GetFindPathGoal() });
        Assert.Contains(path, p => MapManager.WorldToMapGridAbs(p).y == 15);
        Assert.DoesNotContain(path, p => map.IsBlock(MapManager.WorldToMapGridAbs(p).x, MapManager.WorldToMapGridAbs(p).y));

        // None into a walled cell: (12, 2) closed in by SetBlock, and a blocked cell itself.
        for (int y = 1; y <= 3; y++) for (int x = 11; x <= 13; x++) if (x != 12 || y != 2) map.SetBlock(y * 16 + x, 1);
        Role_MoveController walk = new Role_MoveController();
        sMapPos from = new sMapPos { x = 4, y = 5 };
        Assert.False(walk.FindingPath(from, new sMapPos { x = 12, y = 2 }, 256) || walk.FindingPath(from, new sMapPos { x = 8, y = 0 }, 256));
        Assert.Equal(Vector3.zero, walk.NextMovePos());
    }

    static int[] Cell(sMapPos pos) { return new[] { pos.x, pos.y }; }

    internal static void Near(Vector3 expected, Vector3 actual) { Assert.True((expected - actual).magnitude < 1e-4f, expected + " != " + actual); }
}
