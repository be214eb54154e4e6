using UnityEngine;

/// <summary>
/// The first scene's bootstrap: checks the resource version against the download server, then
/// starts Lua once the resources are initialized.
/// </summary>
public class GameStart : MonoBehaviour
{
    private bool luaStarted = false;

    void Start()
    {
        CGResource.Initialize();
    }

    void Update()
    {
        if (CGResource.initialized && !luaStarted)
        {
            luaStarted = true;
            Lua.Initialize();
        }
    }
}
