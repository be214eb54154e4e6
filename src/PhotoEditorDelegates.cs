public delegate void DownloadTextureCallBack(UnityEngine.Texture2D texture);
public delegate void DownloadGameobjectTextureCallBack(int sex, UnityEngine.GameObject item, UnityEngine.Texture2D texture, string confirm);
