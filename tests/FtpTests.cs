using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Text;
using Xunit;

/// <summary>A real FTP server (Debian's python3-pyftpdlib) on 127.0.0.1:21, serving a new folder with the credentials FTP.cs sends.
/// FTP.FTP_PATH names ftp.files.example, which the hosts file points at 127.0.0.1 (.ci/run writes the line).</summary>
public sealed class FtpServer : IDisposable
{
    public readonly string Root = TestSetup.NewFolder();
    readonly Process process;

    public FtpServer()
    {
        Directory.CreateDirectory(Path.Combine(Root, "TW", "Android"));
        var start = new ProcessStartInfo("/usr/bin/python3")
        {
            ArgumentList = { "-m", "pyftpdlib", "-i", "127.0.0.1", "-p", "21", "-w", "-d", Root, "-u", FTP.FTP_USERNAME, "-P", FTP.FTP_PASSWORD },
            RedirectStandardError = true,
            RedirectStandardOutput = true,
        };
        process = Process.Start(start);
        process.BeginErrorReadLine();
        process.BeginOutputReadLine();
        for (int i = 0; i < 100; i++)
        {
            try { using (new TcpClient("127.0.0.1", 21)) return; }
            catch (SocketException) { System.Threading.Thread.Sleep(100); }
        }
        throw new InvalidOperationException("the FTP server did not start");
    }

    public string Folder(string path) { return Path.Combine(Root, "TW", "Android", path); }

    public void Dispose()
    {
        process.Kill();
        process.WaitForExit();
    }
}

// FTP against a real server.
public class FtpTests : IClassFixture<FtpServer>
{
    readonly FtpServer server;

    public FtpTests(FtpServer server) { this.server = server; }

    public class Settings
    {
        public string name;
        public int level;
    }

    [Fact]
    public void Ftp_UploadsListsRenamesAndDownloads()
    {
        string local = TestSetup.NewFolder() + "/";
        File.WriteAllText(local + "plain.txt", "hello ftp");
        File.WriteAllText(local + "secret.txt", "lua source");
        File.WriteAllText(local + "set.json", "{\"name\":\"cfg\",\"level\":3}");

        Assert.False(FTP.DirectoryExist("data"));
        FTP.MakeDirectory("data");
        Assert.True(FTP.DirectoryExist("data"));
        FTP.MakeDirectory("data");

        FTP.Upload(local, "plain.txt", "data/");
        FTP.Upload(local, "secret.txt", "data/", true);
        FTP.Upload(local, "set.json", "data/");
        Assert.Equal("hello ftp", File.ReadAllText(server.Folder("data/plain.txt")));
        byte[] stored = File.ReadAllBytes(server.Folder("data/secret.txt"));
        Assert.Equal("lua source", Encoding.UTF8.GetString(CryptUtils.DeCrypt(stored, ProjectSetting.Project_EnCrypt_Key, ProjectSetting.Project_EnCrypt_IV)));

        Assert.True(FTP.FileExist("data", "plain.txt"));
        Assert.False(FTP.FileExist("data", "none.txt"));
        List<string> names = FTP.ListDirectory("data");
        names.Sort();
        Assert.Equal(new[] { "plain.txt", "secret.txt", "set.json" }, names);

        FTP.Rename("data/plain.txt", "renamed.txt");
        Assert.True(FTP.FileExist("data", "renamed.txt"));

        string back = TestSetup.NewFolder();
        FTP.DownloadFile("data", "renamed.txt", back);
        Assert.Equal("hello ftp", File.ReadAllText(back + "/renamed.txt"));
        Assert.Equal("hello ftp", FTP.DownloadFileToText("data", "renamed.txt"));
        // Binary bytes come back as sent, and text keeps its UTF-8 characters past one read.
        File.WriteAllBytes(local + "data.bin", new byte[] { 1, 0x0A, 2, 0xFF });
        string chinese = "中文 " + new string('字', 5000);
        File.WriteAllText(local + "chinese.txt", chinese);
        FTP.Upload(local, "data.bin", "data/");
        FTP.Upload(local, "chinese.txt", "data/");
        FTP.DownloadFile("data", "data.bin", back);
        Assert.Equal(new byte[] { 1, 0x0A, 2, 0xFF }, File.ReadAllBytes(back + "/data.bin"));
        Assert.Equal(chinese, FTP.DownloadFileToText("data", "chinese.txt"));
        Settings settings = FTP.DownloadFile<Settings>("data/set.json");
        Assert.Equal("cfg", settings.name);
        Assert.Equal(3, settings.level);

        // Failed requests are logged and give the empty answer.
        Assert.Equal(string.Empty, FTP.DownloadFileToText("data", "none.txt"));
        Assert.Null(FTP.DownloadFile<Settings>("data/none.json"));
        Assert.Empty(FTP.ListDirectory("none"));
    }
}
