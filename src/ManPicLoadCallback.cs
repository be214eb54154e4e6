/// <summary>
/// Called when a ManPicFile has read its file, or failed to (then its m_bLoad is false).
/// </summary>
public delegate void ManPicLoadCallback(string aFileName);
