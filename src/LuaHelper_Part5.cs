using UnityEngine;

/// <summary>
/// LuaHelper.SetLayerRecursively, which Role_Manager and Role_3d_base call, until src/LuaHelper.cs
/// joins the build (Part 7): drop this file then. Same code as there.
/// </summary>
public static class LuaHelper
{
    public static void SetLayerRecursively(Transform transform, int layer)
    {
        transform.gameObject.layer = layer;
        for (int i = 0; i < transform.childCount; ++i)
        {
            SetLayerRecursively(transform.GetChild(i), layer);
        }
    }
}
