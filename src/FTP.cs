/*
 * Wraps FtpWebRequest calls against one server root, FTP_PATH, with fixed credentials, for
 * uploading, downloading, listing, renaming and existence checks. Every method builds a fresh
 * request by appending its path arguments to FTP_PATH, so callers supply separators themselves
 * except where a method inserts them. Every method catches only WebException, logs it through
 * Unity and returns false, an empty or partial result, or default instead of throwing. Other
 * exceptions, such as local file errors or JSON parse errors, reach the caller. MakeDirectory asks
 * DirectoryExist first, so creating a directory that already exists sends no create command.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using UnityEngine;

using Newtonsoft.Json;

public class FTP
{
    /// <summary>
    /// Key and IV are taken from ProjectSetting when the class is first used and are passed only to
    /// CryptUtils.EnCrypt in Upload.
    /// </summary>
    private static byte[] Project_EnCrypt_Key = ProjectSetting.Project_EnCrypt_Key;
    private static byte[] Project_EnCrypt_IV = ProjectSetting.Project_EnCrypt_IV;
    /// <summary>
    /// Root prefixed to every request URL; the paths given to the methods are appended to it as
    /// they are, with no separator normalization.
    /// </summary>
    public static readonly string FTP_PATH = @"ftp://ftp.files.example/" + "/" + "TW" + "//" + "Android" + "//";
    public const string FTP_USERNAME = "<FTP_USERNAME>";
    public const string FTP_PASSWORD = "<FTP_PASSWORD>";

    //上传文本
    public static bool Upload(string localDirectoryPath, string fileName, string ftpDirectoryPath, bool encrypt = false)
    {
        // Uploads the whole local file in one request and returns true on success. Both the local
        // and the remote path are plain concatenations of directory and file name, so each
        // directory argument must already end with a separator; for example, localDirectoryPath
        // "Save/" and fileName "a.json" read "Save/a.json".
        Debug.Log("FTP UploadFile " + FTP_PATH + ftpDirectoryPath + fileName);
        try
        {
            FtpWebRequest ftpWebRequest = (FtpWebRequest)WebRequest.Create(FTP_PATH + ftpDirectoryPath + fileName);
            ftpWebRequest.Method = WebRequestMethods.Ftp.UploadFile;
            ftpWebRequest.Credentials = new NetworkCredential(FTP_USERNAME, FTP_PASSWORD);
            // The file is read fully into memory; a missing or unreadable local file throws an IO
            // exception, which the WebException handler does not catch.
            byte[] buffer = File.ReadAllBytes(localDirectoryPath + fileName);
            // Encryption happens before ContentLength is set, so the declared length matches the
            // bytes actually sent, which may differ from the file size.
            if (encrypt) { buffer = CryptUtils.EnCrypt(buffer, Project_EnCrypt_Key, Project_EnCrypt_IV); }
            ftpWebRequest.ContentLength = buffer.Length;
            Stream stream = ftpWebRequest.GetRequestStream();
            stream.Write(buffer, 0, buffer.Length);
            stream.Close();
            // GetResponse completes the exchange and turns a server-side failure into a
            // WebException, so true is returned only after the server has answered without error.
            FtpWebResponse ftpWebResponse = (FtpWebResponse)ftpWebRequest.GetResponse();
            ftpWebResponse.Close();
            return true;
        }
        catch (WebException error)
        {
            Debug.LogException(error);
            return false;
        }
    }

    //重新命名
    public static void Rename(string originPath, string renameToPath)
    {
        // Renames one remote item. RenameTo receives renameToPath unchanged, without the FTP_PATH
        // prefix that the source path gets. Failures are only logged, so the caller cannot tell
        // whether the rename happened.
        Debug.Log("FTP Rename " + FTP_PATH + originPath);
        try
        {
            FtpWebRequest ftpWebRequest = (FtpWebRequest)WebRequest.Create(FTP_PATH + originPath);
            ftpWebRequest.Credentials = new NetworkCredential(FTP_USERNAME, FTP_PASSWORD);
            ftpWebRequest.Method = WebRequestMethods.Ftp.Rename;
            // Timeout is in milliseconds, so 60000 gives the request one minute.
            ftpWebRequest.Timeout = 60000;
            ftpWebRequest.RenameTo = renameToPath;
            FtpWebResponse ftpWebResponse = (FtpWebResponse)ftpWebRequest.GetResponse();
            ftpWebResponse.Close();
        }
        catch (WebException error)
        {
            Debug.LogException(error);
        } 
    }

    //建立文資料夾
    public static void MakeDirectory(string directoryPath)
    {
        // The check lists the parent directory first. If that listing itself fails, DirectoryExist
        // logs and returns false, so creation is still attempted.
        if (DirectoryExist(directoryPath)) { return; }
        Debug.Log("FTP MakeDirectory " + FTP_PATH + directoryPath);
        try
        {
            FtpWebRequest ftpWebRequest = (FtpWebRequest)WebRequest.Create(FTP_PATH + directoryPath);
            ftpWebRequest.Credentials = new NetworkCredential(FTP_USERNAME, FTP_PASSWORD);
            ftpWebRequest.Method = WebRequestMethods.Ftp.MakeDirectory;
            ftpWebRequest.Timeout = 60000;
            FtpWebResponse ftpWebResponse = (FtpWebResponse)ftpWebRequest.GetResponse();
            ftpWebResponse.Close();
        }
        catch (WebException error)
        {
            Debug.LogException(error);
        }
    }

    //檔案是否存在
    public static bool FileExist(string directoryPath, string fileName)
    {
        // Lists the directory with ListDirectoryDetails and scans it line by line. Returns true at
        // the first entry whose name equals fileName exactly (ordinal, case-sensitive), and false
        // when the listing ends without a match or the request fails.
        Debug.Log("FTP FileExist " + FTP_PATH + directoryPath + "//"+ fileName);
        try
        {
            FtpWebRequest ftpWebRequest = (FtpWebRequest)WebRequest.Create(FTP_PATH + directoryPath);
            ftpWebRequest.Method = WebRequestMethods.Ftp.ListDirectoryDetails;
            ftpWebRequest.Credentials = new NetworkCredential(FTP_USERNAME, FTP_PASSWORD);
            FtpWebResponse ftpWebResponse = (FtpWebResponse)ftpWebRequest.GetResponse();
            Stream ftpResponseStream = ftpWebResponse.GetResponseStream();
            StreamReader streamReader = new StreamReader(ftpResponseStream);
            string fileString = string.Empty;
            while (fileString != null)
            {
                fileString = streamReader.ReadLine();

                if (fileString != null)
                {
                    // A detail line carries other fields before the name, so only the text after
                    // the last space is compared; a line ending "... 1024 data.json" yields
                    // "data.json".
                    fileString = fileString.Substring(fileString.LastIndexOf(" ") + 1);

                    if (fileString.Equals(fileName))
                    {
                        streamReader.Close();
                        ftpWebResponse.Close();
                        return true;
                    }
                }
            }

            streamReader.Close();
            ftpWebResponse.Close();
            return false;
        }
        catch (WebException error)
        {
            Debug.LogException(error);
            return false;
        }
    }

    //資料夾是否存在
    public static bool DirectoryExist(string directoryPath)
    {
        Debug.Log("FTP DirectoryExist " + FTP_PATH + directoryPath);
        try
        {
            // The path is split at its last '/': the part up to and including it is listed, and
            // the rest is the name searched for. For "A/B/C" the index is 3, so "A/B/" is listed
            // and "C" is matched; with no '/' the index is -1, FTP_PATH itself is listed and the
            // whole path is matched.
            int index = directoryPath.LastIndexOf("/");
            FtpWebRequest ftpWebRequest = (FtpWebRequest)WebRequest.Create(FTP_PATH + directoryPath.Substring(0, index+1));
            ftpWebRequest.Method = WebRequestMethods.Ftp.ListDirectoryDetails;
            ftpWebRequest.Credentials = new NetworkCredential(FTP_USERNAME, FTP_PASSWORD);
            FtpWebResponse ftpWebResponse = (FtpWebResponse)ftpWebRequest.GetResponse();
            Stream ftpResponseStream = ftpWebResponse.GetResponseStream();
            StreamReader streamReader = new StreamReader(ftpResponseStream);
            string fileString = string.Empty;
            while (fileString != null)
            {
                fileString = streamReader.ReadLine();

                if (fileString != null)
                {
                    // The same last-space extraction as FileExist is used, and the entry type in
                    // the detail line is not looked at, so a file with that name also counts.
                    fileString = fileString.Substring(fileString.LastIndexOf(" ") + 1);

                    if (fileString.Equals(directoryPath.Substring(index + 1, directoryPath.Length - (index + 1))))
                    {
                        streamReader.Close();
                        ftpWebResponse.Close();
                        return true;
                    }
                }
            }

            streamReader.Close();
            ftpWebResponse.Close();
            return false;
        }
        catch (WebException error)
        {
            Debug.LogException(error);
            return false;
        }
    }

    //目錄列表
    public static List<string> ListDirectory(string directoryPath)
    {
        // Returns the server's name list, one entry per line of the ListDirectory reply. The list
        // is created before the request, so a failure returns it empty or holding the entries read
        // before the error, never null.
        Debug.Log("FTP ListDirectory " + FTP_PATH + directoryPath + "//");
        List<string> fileNameList = new List<string>();
        try
        {
            FtpWebRequest ftpWebRequest = (FtpWebRequest)WebRequest.Create(FTP_PATH + directoryPath+"//");
            ftpWebRequest.Credentials = new NetworkCredential(FTP_USERNAME, FTP_PASSWORD);
            ftpWebRequest.Method = WebRequestMethods.Ftp.ListDirectory;
            ftpWebRequest.Timeout = 60000;
            FtpWebResponse ftpWebResponse = (FtpWebResponse)ftpWebRequest.GetResponse();
            using (Stream stream = ftpWebResponse.GetResponseStream())
            {
                using (StreamReader streamReader = new StreamReader(stream))
                {
                    while (!streamReader.EndOfStream)
                    {
                        // Entries are added in server order with no trimming or filtering;
                        // ReadLine drops only the line endings.
                        fileNameList.Add(streamReader.ReadLine());
                    }
                }
            }
            ftpWebResponse.Close();
        }
        catch (WebException error)
        {
            Debug.LogException(error);
        }
        return fileNameList;
    }

    //下載檔案直接存到指定資料夾
    public static void DownloadFile(string ftpDirectoryPath, string fileName, string localDirectoryPath)
    {
        // Streams a remote file to localDirectoryPath/fileName; unlike Upload, both paths get a
        // separator inserted between directory and name.
        Debug.Log("FTP DownloadFile " + FTP_PATH + ftpDirectoryPath + "//" + fileName);
        try
        {
            FtpWebRequest ftpWebRequest = (FtpWebRequest)WebRequest.Create(FTP_PATH + ftpDirectoryPath + "//" + fileName);
            ftpWebRequest.Method = WebRequestMethods.Ftp.DownloadFile;
            ftpWebRequest.Credentials = new NetworkCredential(FTP_USERNAME, FTP_PASSWORD);

            // Passive mode has the client open the data connection, and KeepAlive false closes the
            // control connection after this single request.
            ftpWebRequest.UsePassive = true;
            // Binary mode, so the file is saved byte for byte.
            ftpWebRequest.UseBinary = true;
            ftpWebRequest.KeepAlive = false;

            FtpWebResponse ftpWebResponse = (FtpWebResponse)ftpWebRequest.GetResponse();

            Stream ftpResponseStream = ftpWebResponse.GetResponseStream();
            // Copies in 10240-byte chunks until Read returns 0, so memory use stays fixed whatever
            // the file size.
            byte[] buffer = new byte[10240];
            // The local file is created only after GetResponse succeeded, so a request that fails
            // there leaves no file behind; File.Create replaces any existing file with that name.
            using (ftpWebResponse)
            using (Stream saveStream = File.Create(localDirectoryPath + "/" + fileName))
            {
                while (true)
                {
                    int readCount = ftpResponseStream.Read(buffer, 0, buffer.Length);
                    if (readCount == 0)
                    {
                        break;
                    }
                    else
                    {
                        // Only readCount bytes are written, because the last chunk is usually
                        // shorter than the buffer.
                        saveStream.Write(buffer, 0, readCount);
                    }
                }
            }
            ftpWebResponse.Close();
        }
        catch (WebException error)
        {
            Debug.LogException(error);
        }
    }

    //下载档案並将内容存成文字
    public static string DownloadFileToText(string ftpDirectoryPath, string fileName)
    {
        // Downloads a remote file and returns its contents as a string. On WebException it returns
        // whatever was decoded so far, which is empty when the request itself failed.
        Debug.Log("FTP DownloadFile " + FTP_PATH + ftpDirectoryPath + "//" + fileName);
        string text = string.Empty;
        try
        {
            FtpWebRequest ftpWebRequest = (FtpWebRequest)WebRequest.Create(FTP_PATH + ftpDirectoryPath + "//" + fileName);
            ftpWebRequest.Method = WebRequestMethods.Ftp.DownloadFile;
            ftpWebRequest.Credentials = new NetworkCredential(FTP_USERNAME, FTP_PASSWORD);

            ftpWebRequest.UsePassive = true;
            // ASCII transfer mode lets the server convert line endings, so the text may differ
            // byte for byte from the stored file.
            ftpWebRequest.UseBinary = false;
            ftpWebRequest.KeepAlive = false;

            FtpWebResponse ftpWebResponse = (FtpWebResponse)ftpWebRequest.GetResponse();
            Stream ftpResponseStream = ftpWebResponse.GetResponseStream();
            byte[] buffer = new byte[10240];
            // The uploaded text is UTF-8; the decoder keeps a character split between two reads.
            System.Text.Decoder decoder = System.Text.Encoding.UTF8.GetDecoder();
            char[] chars = new char[buffer.Length];

            while (true)
            {
                int readCount = ftpResponseStream.Read(buffer, 0, buffer.Length);
                if (readCount == 0)
                {
                    break;
                }
                else
                {
                    // Only the count returned by GetChars is appended, so characters left in chars
                    // by an earlier chunk are never included.
                    text += new string(chars, 0, decoder.GetChars(buffer, 0, readCount, chars, 0));
                }
            }
            ftpWebResponse.Close();
        }
        catch (WebException error)
        {
            Debug.LogException(error);
        }
        return text;
    }

    //取得FTP上的檔案
    public static T DownloadFile<T>(string filePath, bool deCode=false)
    {
        // Downloads one remote file, reads it as text and deserializes it as JSON into T. data
        // starts as default(T), and that value is returned when the request fails; a JSON parse
        // error is not a WebException and propagates to the caller.
        T data = default(T);

        try
        {
            Debug.Log("FTP DownloadFile " + FTP_PATH + filePath);
            // filePath is appended straight to FTP_PATH, so it carries the directory and the file
            // name together.
            FtpWebRequest ftpWebRequest = (FtpWebRequest)WebRequest.Create(FTP_PATH + filePath);
            ftpWebRequest.Method = WebRequestMethods.Ftp.DownloadFile;
            ftpWebRequest.Credentials = new NetworkCredential(FTP_USERNAME, FTP_PASSWORD);

            ftpWebRequest.UsePassive = true;
            ftpWebRequest.UseBinary = false;
            ftpWebRequest.KeepAlive = false;

            FtpWebResponse ftpWebResponse = (FtpWebResponse)ftpWebRequest.GetResponse();
            Stream ftpResponseStream = ftpWebResponse.GetResponseStream();

            using (StreamReader sr = new StreamReader(ftpResponseStream))
            {
                // The whole response body is read into one string before parsing.
                data = JsonConvert.DeserializeObject<T>(sr.ReadToEnd());
            }

            ftpWebResponse.Close();

            return data;
        }
        catch (WebException error)
        {
            Debug.LogException(error);
        }

        return data;
    }
}
