/// <summary>
/// Public, writable message and label strings in Traditional Chinese, with English forms in the _EN
/// fields; subclasses replace values in their constructors. GameLoading takes one argument shown as
/// a percentage, so 0.5 displays as 50 percent.
/// </summary>
public class ConstString_Basic
{
    #region 错誤訊息
    public string ERRORTEXT_TITLE = "錯誤";
    public string ERRORTEXT_SYSTEM = "系統";
    public string ERRORTEXT_DOWNLOAD = "遊戲版本不符，前往下載新版本？";
    public string ERRORTEXT_CONTENT_FTP = "FTP連接失敗，請確認網路狀況後，重新啟動遊戲！";
    public string ERRORTEXT_CONTENT_BINARY = "遊戲版本不符，請重新下載！";
    public string ERRORTEXT_CONTENT_LUA = "找不到對應資源檔，請洽客服人員！";
    public string ERRORTEXT_BUTTON = "確定";
    public string ERRORTEXT_SYSTEM_EN = "System";
    public string ERRORTEXT_DOWNLOAD_EN = "Game vision not matched, go to download new vision?";
    public string ERRORTEXT_BUTTON_EN = "Confirm";

    public string CheckingVersion = "確認遊戲版本...";
    public string GameLoading = "遊戲載入中... {0:P}";
    #endregion

}
