using System;
using System.Linq;
using LuaInterface;
using UnityEngine;
using Xunit;

/// <summary>Roles on map 1001 (see MapTests): pools, moves along paths, the server and Lua told.</summary>
public class RoleTests : IDisposable
{
    readonly GameServer server = new GameServer(0);
    readonly LuaState L = new LuaState();

    public void Dispose()
    {
        PlayerLoop.Reset();
        L.Dispose();
        server.Dispose();
    }

    static ushort[] Place(GameServer.Frame frame) { return new[] { BitConverter.ToUInt16(frame.body, 0), BitConverter.ToUInt16(frame.body, 2) }; }

    [Fact]
    public void RolesWalkTheirPathsFrameByFrameStopAndTellTheServerAndLua()
    {
        MapTests.StartMap();
        Assert.Equal(1, Role_Manager.RoleArrayCount);
        Assert.True(Role_Manager.instance.GetNpc(29) != null && Role_Manager.instance.GetPet(29) != null && Role_Manager.instance.GetNpc(30) == null);
        Assert.NotNull(Role_Manager.Get_ManPic_Role_Show(2, 29));
        Role_Manager.AddRole3dBase();
        Assert.Equal("Role_0001", Role_Manager.instance.GetRole(1).name);
        MapTests.LoadMap(L, 1001);
        new GameObject("net").AddComponent<VelmeNix>();
        VelmeNix.Connect("127.0.0.1", server.Port);
        TestSetup.Wait(() => server.Connections == 1 && VelmeNix.instance.SocketConnected);

        Role_3d_base role = Role_Manager.instance.GetRole(0);
        role.SetMainID(1);
        Role_Manager.SetRolePos(0, 72, 88);
        MapTests.Near(new Vector3(0.72f, -0.88f, 1.1f * 136 / 256), Role_Manager.RolePos(0));
        L.DoString("starts, stops = 0, 0 function start(args, target) starts = starts + 1 end function stop(args) stops = stops + 1 end function Calls() return starts, stops end");
        role.SetStartMoveCallback(L.GetFunction("start"), "a");
        Role_Manager.SetStopMoveCallBack(1, 0, L.GetFunction("stop"), "b");

        // A click four cells straight up: the target flag shows, the role faces up and walks a step each frame.
        Vector3 target = MapManager.MapGridToWorld(4, 1);
        Input.mousePosition = Role_Manager.GetScreenPos(target);
        MapManager.DoMouseClick();
        Assert.True(MapManager.instance.TargetPositionFlagActive);
        Assert.Equal(new object[] { eDirection.top, eNpc_Action.Action_Walk }, new object[] { role.NowDir, role.NowAct });
        float startY = role.RolePos.y;
        TestSetup.Wait(() => role.RolePos.y > startY);
        Assert.True(role.IsMoving() && role.RolePos.y < target.y);
        TestSetup.Wait(() => !role.IsMoving());
        MapTests.Near(new Vector3(target.x, target.y, 1.1f * (256 + (target.y - 0.32f) * 100) / 256), role.RolePos);
        Assert.Equal(eNpc_Action.Action_Rest, role.NowAct);
        Assert.Equal((int)eDirection.top, Role_Manager.GetRoleDirection(1, 0));
        Assert.Equal("1 1", string.Join(" ", L.GetFunction("Calls").LazyCall()));
        Role_Manager.RoleStopMoveTrigger(0);
        Assert.False(MapManager.instance.TargetPositionFlagActive);

        // The server heard where the main role set out for (4/1) and where it stopped (4/2), in map pixels.
        TestSetup.Wait(() => server.Received.Length == 2);
        Assert.Equal(new[] { "4/1", "4/2" }, server.Received.Select(f => f.mainKind + "/" + f.subKind));
        Assert.True(server.Received.All(f => Math.Abs(Place(f)[0] - 72) <= 1 && Math.Abs(Place(f)[1] - 24) <= 1));

        // Another role walks the places it is given, and tells nobody.
        Role_3d_base other = Role_Manager.instance.GetRole(1);
        other.SetMainID(2);
        Role_Manager.SetRolePos(1, 40, 100);
        Role_Manager.ClearMovePath(1, 1);
        Role_Manager.AddMovePos(1, 1, 40, 40);
        Role_Manager.StartMove(1, 1);
        Assert.True(other.IsMoving());
        TestSetup.Wait(() => !other.IsMoving());
        MapTests.Near(new Vector3(0.4f, -0.4f, other.RolePos.z), other.RolePos);
        Role_Manager.Red3dSetDir(1, (int)eDirection.left);
        Assert.Equal((int)eDirection.left, Role_Manager.GetRoleDirection(1, 1));
        Assert.Equal(2, server.Received.Length);
    }
}
