using UnityEngine;

/// <summary>
/// The first scene's bootstrap: checks the resource version against the download server.
/// </summary>
public class GameStart : MonoBehaviour
{
    void Start()
    {
        CGResource.Initialize();
    }
}
