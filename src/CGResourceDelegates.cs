public delegate void CGResourceEvent();
public delegate void CGResourceLoadCallback(string assetName, UnityEngine.Object asset, params object[] args);
public delegate void CGDataLoadCallback(string assetName, DataReader reader);
