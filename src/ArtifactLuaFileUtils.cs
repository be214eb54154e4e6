/*
 * Loads Lua source bytes for the LuaInterface runtime. The constructor installs the new object as
 * the shared LuaFileUtils.Instance; Lua.InitializeCallback creates one before it builds the
 * LuaState. ReadFile then resolves a path, reads the bytes from StreamingAssets or the file
 * system, and decrypts them with the project key and IV.
 */
using LuaInterface;
using System.IO;
using UnityEngine;
using UnityEngine.Networking;

public class ArtifactLuaFileUtils : LuaFileUtils
{
    public ArtifactLuaFileUtils() : base()
    {
        LuaFileUtils.Instance = this;
    }

	public override byte[] ReadFile(string fileName)
	{
        string fullPath = FindFile(fileName);
        byte[] bytes = null;

        // If the search paths find nothing and assets come from StreamingAssets, it falls back to
        // the Lua folder there and adds .lua when the name lacks it, so "Logic/Main" becomes
        // ".../Logic/Main.lua".
        if (CGResource.LoadFromStreamingAsset && string.IsNullOrEmpty(fullPath))
        {
            fullPath = Path.Combine(RMSGlobal.STREAMINGASSETS_LUA_PATH, fileName);
            if (!fullPath.EndsWith(".lua")) { fullPath += ".lua"; }
        }

        if (!string.IsNullOrEmpty(fullPath))
        {
            // StreamingAssets paths can point inside a packed archive, so they are read through
            // UnityWebRequest instead of File.
            if (fullPath.StartsWith(Application.streamingAssetsPath))
            {
                UnityWebRequest unityRequest = UnityWebRequest.Get(fullPath);
                unityRequest.SendWebRequest();
                while (!unityRequest.isDone) { }
                if (!unityRequest.isHttpError && !unityRequest.isNetworkError)
                {
                    bytes = unityRequest.downloadHandler.data;
                }
                else
                {
                    Debug.LogError(unityRequest.error);
                }
                unityRequest.Dispose();
                unityRequest = null;
            }
            else
            {
                if (File.Exists(fullPath))
                {
                    bytes = File.ReadAllBytes(fullPath);
                }
            }

            if (bytes != null)
            {
                bytes = CryptUtils.DeCrypt(bytes, ProjectSetting.Project_EnCrypt_Key, ProjectSetting.Project_EnCrypt_IV);
            }
        }
        // Null when no path resolves, the file is missing or the request fails.
        return bytes;
    }
}
