// Replacement for tolua's LuaFileUtils, LuaLooper and LuaCoroutine (not served). LuaFileUtils finds
// scripts in its search paths ("folder/?.lua" patterns); LuaState.DoFile and Lua's require read
// through Instance.ReadFile, so a subclass that sets Instance (the project's ArtifactLuaFileUtils)
// decides how scripts are read.
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace LuaInterface
{
    public class LuaFileUtils
    {
        static LuaFileUtils instance;

        public static LuaFileUtils Instance
        {
            get
            {
                if (instance == null) instance = new LuaFileUtils();
                return instance;
            }
            protected set { instance = value; }
        }

        protected List<string> searchPaths = new List<string>();

        /// <summary>Adds a folder (or a "folder/?.lua" pattern); later paths are searched after earlier ones.</summary>
        public void AddSearchPath(string path)
        {
            path = path.Replace('\\', '/');
            if (!path.EndsWith("?.lua")) path = path.TrimEnd('/') + "/?.lua";
            if (searchPaths.Contains(path)) return;
            searchPaths.Add(path);
        }

        /// <summary>The full path of a script ("Logic/Main" or "Logic/Main.lua") found in the search paths, or null.</summary>
        public string FindFile(string fileName)
        {
            if (string.IsNullOrEmpty(fileName)) return null;
            if (fileName.EndsWith(".lua")) fileName = fileName.Substring(0, fileName.Length - 4);
            if (Path.IsPathRooted(fileName)) return File.Exists(fileName + ".lua") ? fileName + ".lua" : null;
            foreach (string pattern in searchPaths)
            {
                string fullPath = pattern.Replace("?", fileName);
                if (File.Exists(fullPath)) return fullPath;
            }
            return null;
        }

        /// <summary>The script's bytes, or null when no search path has it.</summary>
        public virtual byte[] ReadFile(string fileName)
        {
            string fullPath = FindFile(fileName);
            return fullPath != null ? File.ReadAllBytes(fullPath) : null;
        }
    }

    /// <summary>
    /// The component that ticks the running state each frame, as tolua's looper drives its update
    /// beats: it calls Lua's global Update(deltaTime, unscaledDeltaTime), LateUpdate() and
    /// FixedUpdate(fixedDeltaTime) where the scripts define them. Destroy lets the state go.
    /// </summary>
    public class LuaLooper : MonoBehaviour
    {
        public LuaState luaState = null;

        void Beat(string name, params object[] args)
        {
            LuaFunction beat = luaState == null ? null : luaState.GetFunction(name, false);
            if (beat == null) return;
            try { beat.Call(args); }
            catch (LuaException e) { Debug.LogError(e.Message); }
        }

        void Update() { Beat("Update", Time.deltaTime, Time.unscaledDeltaTime); }

        void LateUpdate() { Beat("LateUpdate"); }

        void FixedUpdate() { Beat("FixedUpdate", Time.fixedDeltaTime); }

        public void Destroy()
        {
            luaState = null;
        }
    }

    /// <summary>
    /// Registers nothing: no Lua function is registered with the state here (nothing in the
    /// project calls one).
    /// </summary>
    public static class LuaCoroutine
    {
        public static void Register(LuaState state, MonoBehaviour behaviour) { }
    }
}
