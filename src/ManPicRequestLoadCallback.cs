/// <summary>
/// Answers a ManPicFileManager.LoadManPic request: the file (null when it could not be read) and the
/// request's arguments.
/// </summary>
public delegate void ManPicRequestLoadCallback(string aFileName, ManPicFile aFile, object[] args);
