/*
 * Forwards Unity events of a GameObject to Lua functions in a module named after the object, with
 * "UI_" turned into "UI" and "(Clone)" removed, so "UI_Bag(Clone)" calls "UIBag.Start".
 */
using LuaInterface;
using UnityEngine;

public class LuaBehaviour : MonoBehaviour
{
	// Use this for initialization
	void Awake()
    {        
        DoFunction("Awake", gameObject);
    }

	void Start ()
    {
        if (Lua.initialized)
        {
            LuaState _luaState = Lua.luaState;
            // Publishes the transform and GameObject to Lua under keys built from the unmodified
            // object name, before Lua's Start runs.
            _luaState[name + ".transform"] = transform;
            _luaState[name + ".gameObject"] = gameObject;
        }

        DoFunction("Start");
    }

    void OnClick()
    {
        DoFunction("OnClick");
    }

    void OnClickEvent(GameObject go)
    {
        DoFunction("OnClick", go);
    }

    protected void DoFunction(string func, params object[] args)
    {
        if (!Lua.initialized) return;
        Lua.DoFunction(name.Replace("UI_", "UI").Replace("(Clone)", string.Empty), func, args);
    }

    protected object[] LazyDoFunction(string func, params object[] args)
    {
        if (!Lua.initialized) return null;
        return Lua.LazyDoFunction(name.Replace("UI_", "UI").Replace("(Clone)", string.Empty), func, args);
    }

    void OnDestroy()
    {

    }
}
