/// <summary>
/// Replaces the Chinese strings with Simplified Chinese versions in its constructor; the _EN fields
/// keep their base values.
/// </summary>
public class ConstString_China : ConstString_Basic
{
    public ConstString_China()
    {
        #region 错误信息
        ERRORTEXT_TITLE = "错误";
        ERRORTEXT_SYSTEM = "系統";
        ERRORTEXT_DOWNLOAD = "游戏版本不符，前往下载新版本？";
        ERRORTEXT_CONTENT_FTP = "FTP连接失败，请确认网络状况后，重新启动游戏！";
        ERRORTEXT_CONTENT_BINARY = "游戏版本不符，请重新下载！";
        ERRORTEXT_CONTENT_LUA = "找不到对应资源文件，请洽客服人员！";
        ERRORTEXT_BUTTON = "确认";

        CheckingVersion = "确认游戏版本...";
        GameLoading = "游戏载入中... {0:P}";
        #endregion

    }
}
