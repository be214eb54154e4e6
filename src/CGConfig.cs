using Newtonsoft.Json;

/// <summary>
/// The settings the download server gives in config.txt, a JSON object read the way the server's
/// other text files are read. A missing or empty config leaves the defaults.
/// </summary>
public class CGConfig
{
    private static CGConfig m_Instance;

    public static CGConfig Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new CGConfig();
            }
            return m_Instance;
        }
    }

    //從StreamingAssets讀取資源
    public bool EnableLoadFromStreaminAsset = false;
    //首次執行從StreamingAssets複製資源
    public bool CopyResourceFromStreamingAsset = false;
    //下載逾時重試後中斷
    public bool EnableDownloadTimeOutBreak = false;

    public void Deserilize(string text)
    {
        if (string.IsNullOrEmpty(text))
        {
            return;
        }

        JsonConvert.PopulateObject(text, this);
    }
}
