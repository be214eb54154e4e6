using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A request for an asset (with the callbacks waiting for it) or for a bundle (with the bundle once
/// loaded). A request starts Free; the first callback added makes it New. A request with no lock
/// name is released once nothing waits; a locked one stays until CGResource.Unload(lockName).
/// </summary>
public class AssetRequestInfo
{
    public string lockName;
    public ELoadState state = ELoadState.Free;
    public List<AssetRequestHandler> handlers = new List<AssetRequestHandler>();
    public Object resource;
    public bool bAssetLoaded;
    public AssetBundle assetBundle;

    public AssetRequestInfo(string assetName, string lockName)
    {
        ResetLockName(lockName);
    }

    public void ResetLockName(string lockName)
    {
        this.lockName = string.IsNullOrEmpty(lockName) ? null : lockName;
    }

    public void AddHandler(object handler, object[] args)
    {
        handlers.Add(new AssetRequestHandler(handler, args));
        if (state == ELoadState.Free)
        {
            state = ELoadState.New;
        }
    }
}
