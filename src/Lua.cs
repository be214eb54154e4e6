using UnityEngine;
using UnityEngine.Networking;
using LuaInterface;


public class Lua : MonoBehaviour
{
    public static bool initialized;
    public static LuaState luaState;
    public static LuaLooper luaLooper;
    public static string luaMainScriptName = "LuaArtifact";

    public static Lua instance;

    private void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    private void OnDestroy()
    {
        if (luaLooper != null)
        {
            luaLooper.Destroy();
            luaLooper = null;
        }

        if (luaState != null)
        {
            luaState.Dispose();
            luaState = null;
        }

        LuaLooper looper = instance.gameObject.GetComponent<LuaLooper>();
        if (looper)
        {
            Destroy(looper);
        }
    }

    public static void Initialize()
    {
        instance.OnDestroy();
        initialized = false;

        string BuildAppVersion = "TW";
        string path = string.Format("{0}/{1}/{2}", BuildAppVersion, CGResource.resourceVersion, "LuaScripts/");
        if (CGResource.LoadFromStreamingAsset)
        {
            InitializeCallback();
        }
        else
        {
            Coroutines.Start(CGResource.UpdateDataByUrl(InitializeCallback, path, "LuaScripts.txt", false, false));
        }
    }

    static void InitializeCallback()
    {
        initialized = true;
        new ArtifactLuaFileUtils();
        luaState = new LuaState();
        OpenLibs();
        OpenCJson();
        luaState.LuaSetTop(0);

        Bind();

		if (CGResource.LoadFromStreamingAsset)
        {
            luaState.AddSearchPath(RMSGlobal.STREAMINGASSETS_LUA_PATH);
        }
        else
        {
            luaState.AddSearchPath(Application.persistentDataPath + "/" + "Lua");
        }
        luaLooper = instance.gameObject.AddComponent<LuaLooper>();
        luaLooper.luaState = luaState;

        luaState.Start();
        luaState.DoFile("Logic/" + luaMainScriptName);
    }

    static void OpenLibs()
    {
        luaState.OpenLibs(LuaDLL.luaopen_pb);
        luaState.OpenLibs(LuaDLL.luaopen_struct);
        luaState.OpenLibs(LuaDLL.luaopen_lpeg);

#if UNITY_EDITOR
        luaState.OpenLibs(LuaDLL.luaopen_lua);
        luaState.OpenLibs(LuaDLL.luaopen_rapidjson);
#endif
    }

    static void OpenCJson()
    {
        luaState.LuaGetField(LuaIndexes.LUA_REGISTRYINDEX, "_LOADED");
        luaState.OpenLibs(LuaDLL.luaopen_cjson);
        luaState.LuaSetField(-2, "cjson");

        luaState.OpenLibs(LuaDLL.luaopen_cjson_safe);
        luaState.LuaSetField(-2, "cjson.safe");
    }

    static void Bind()
    {
        LuaBinder.Bind(luaState);
        DelegateFactory.Init();
        LuaCoroutine.Register(luaState, instance);
    }

    public static void DoString(string str)
    {
        if (luaState == null || !initialized) return;
        luaState.DoString(str, "LuaState.cs");
    }

    public static void DoFunction(string module, string func, params object[] args)
    {
        if (luaState == null || !initialized) return;
        LuaFunction f = luaState.GetFunction(module + "." + func, false);
        if (f == null) return;
        f.Call(args);
    }

    public static object[] LazyDoFunction(string module, string func, params object[] args)
    {
        if (luaState == null || !initialized) return null;
        LuaFunction f = luaState.GetFunction(module + "." + func, false);
        if (f == null) return null;
        return f.LazyCall(args);
    }

    public static void MemoryCollect()
    {
        if (luaState == null || !initialized) return;
        luaState.LuaGC(LuaGCOptions.LUA_GCCOLLECT);
    }
}
