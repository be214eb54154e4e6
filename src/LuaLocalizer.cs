/*
 * Copies the Lua scripts named in a list file from the streaming assets folder into a Lua folder
 * under the persistent data path, then runs the caller's callback. CopyLuaFilesToPersistent sets
 * the two paths in static fields and removes any earlier copy. The coroutine CopyProcess then
 * reads the list into LuaFilePathList and copies each entry one at a time, waiting for each copy
 * before it starts the next.
 */
using System.Collections;
using System.IO;
using UnityEngine;

public class LuaLocalizer : MonoBehaviour
{
    private static string LuaFileListPath;
    private static string LuaPersistentDataPath;
    private static string[] LuaFilePathList;

    public static void CopyLuaFilesToPersistent(System.Action iCallback)
    {
        LuaFileListPath = Path.Combine(Application.streamingAssetsPath, "LuaScriptPathList.txt");
        LuaPersistentDataPath = Path.Combine(Application.persistentDataPath, "Lua");

        // The old folder is removed first so scripts dropped from the list do not stay behind from
        // a previous copy.
        if (Directory.Exists(LuaPersistentDataPath))
        {
            Debug.LogWarning("※ PersistentDataPath 已存在 Lua Script，清除中...");
            Directory.Delete(LuaPersistentDataPath, recursive: true);
        }
        Coroutines.Start(CopyProcess(iCallback));
        // This log runs once the coroutine has started, while it is still waiting on the list
        // fetch; the log near the end of CopyProcess marks the real end of copying.
        Debug.LogWarning("※ Copy .lua Files Over.");
    }

    private static IEnumerator CopyProcess(System.Action iCallback)
    {
        // If the list cannot be read, LuaFilePathList is empty: nothing is copied and the
        // callback still runs.
        yield return LuaLocalizer.GetFileListTXT(LuaFileListPath);

        #region Copy lua scripts

        int _Counter = 0;
        foreach (string _FilePath in LuaFilePathList)
        {
            // Empty entries come from blank lines, such as the one a trailing newline leaves.
            // _Counter only counts non-empty entries, so for the lines "a.lua", "", "" both blanks
            // are logged as index 1.
            if (_FilePath == string.Empty) { Debug.LogWarning(string.Format("※ FilePath[{0}] is Empty.", _Counter)); continue; }

            string _FileSAPath = Path.Combine(Application.streamingAssetsPath, _FilePath);
            // Each copy is awaited before the next begins, so files are written in list order; a
            // file that fails to load is logged and skipped, and the loop goes on.
            yield return Coroutines.Start(CopyLuaFile(_FileSAPath)).coroutine;

            _Counter++;
        }
        Debug.LogWarning("※ Copy .lua Files Over.2");

        #endregion

        iCallback.Invoke();
    }

    /// <summary> 讀 LuaScriptPathList.txt 刷新 FilePathList </summary>
    private static IEnumerator GetFileListTXT(string iPath)
    {
        Debug.LogWarning("※ ListPath : " + iPath);

        WWW www = new WWW(iPath);
        yield return www;
        if (!string.IsNullOrEmpty(www.error)) { Debug.LogError("※ 取 LuaScriptPathList.txt 錯誤, www.Error : " + www.error); www.Dispose(); LuaFilePathList = new string[0]; yield break; }

        string _wwwText = www.text;
        www.Dispose();
        // Stripping carriage returns lets a list saved with CRLF line ends split cleanly on '\n'.
        if (_wwwText.Contains("\r")) { _wwwText = _wwwText.Replace("\r", string.Empty); }
        LuaFilePathList = _wwwText.Split('\n');
        Debug.LogWarning("※ LuaFileCount : " + LuaFilePathList.Length);
    }

    /// <summary> 把 .lua 拷貝到 PersistentDataPath/.</summary>
    private static IEnumerator CopyLuaFile(string iSAPath)
    {
        iSAPath = iSAPath.Replace("\\", "/");

        WWW www = new WWW(iSAPath);
        yield return www;

        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.LogError("※ 取 LuaFile 錯誤, www.Error : " + www.error);
            Debug.LogError(" ※ 取 LuaFile 錯誤, www.url : " + www.url);
            www.Dispose();
            yield break;
        }

        byte[] _LuaCode = www.bytes;
        www.Dispose();

        // The relative part is kept by cutting the streaming path and one separator: for the
        // streaming path "/sa" and the file "/sa/Lua/a.lua", four characters go and "Lua/a.lua" is
        // written under the persistent path. The slash replacement above keeps the length
        // unchanged, so the cut stays aligned.
        string _WritePath = Path.Combine(Application.persistentDataPath, iSAPath.Remove(0, Application.streamingAssetsPath.Length + 1));
        string _WriteFolder = Path.GetDirectoryName(_WritePath);
        if (!Directory.Exists(_WriteFolder))
        {
            Directory.CreateDirectory(_WriteFolder);
        }
        File.WriteAllBytes(_WritePath, _LuaCode);
    }
}
