using System.IO;
using System.Text;
using UnityEngine;
using Xunit;

// CommonUtils, TextChecker, FileHelper, DirectoryHelper, ConstString.
public class HelperTests
{
    [Fact]
    public void CommonUtils_FlagsNumbersTextAndHashes()
    {
        byte flag = 0;
        flag = flag.SetFlag(1, true).SetFlag(8, true).SetFlag(9, true);
        Assert.Equal(0x81, flag);
        Assert.True(flag.GetFlag(8));
        Assert.False(flag.GetFlag(2));
        Assert.False(flag.GetFlag(0));
        byte[] flags = new byte[2];
        flags.SetFlag(10, true);
        Assert.Equal(new byte[] { 0, 2 }, flags);
        Assert.True(flags.GetFlag(10));
        Assert.Equal(new byte[] { 0, 0 }, flags.SetFlag(10, false));

        Assert.Equal("1,234,567", 1234567ul.ToMoneyString());
        Assert.Equal("0", 0u.ToMoneyString());
        Assert.Equal(42, "42".ToInt());
        Assert.Equal(0, "4x".ToInt());
        Assert.True("0123".IsNumber());
        Assert.False("12a".IsNumber());
        Assert.Equal("E10ADC3949BA59ABBE56E057F20F883E", "123456".MD5());
        Assert.Equal("abcdefgh", "abcdefghij".Get8Char());
        Assert.Equal("ij", "abcdefghij".GetLengthCharFromEnd(2));
        Assert.Equal("名字", "名字".ToBytes().ToText());
        Assert.Equal("[ff7f00]hi[-]", "hi".WithColor(new Color(1f, 0.5f, 0f, 1f)));
    }

    [Fact]
    public void TextChecker_CountsFullWidthCharactersTwice()
    {
        Assert.Equal(4, TextChecker.GetLength("ab中"));
        Assert.True(TextChecker.Check("abc123", TextChecker.AlphaNumeric, 2, 8));
        Assert.False(TextChecker.Check("中文名字好", TextChecker.Name, 0, 8));
        Assert.True(TextChecker.Check("名字_1", TextChecker.Name));
        Assert.False(TextChecker.Check("a", TextChecker.Account, 2));
        Assert.True(TextChecker.Check("a.b@c.com", TextChecker.Emails));
        Assert.False(TextChecker.Check("256.1.1.1", TextChecker.IPAddress));
    }

    [Fact]
    public void FileAndDirectoryHelpers_WorkOnRealFolders()
    {
        string dir = TestSetup.NewFolder();
        Assert.True(DirectoryHelper.CreateDirectory(dir + "/a/b"));
        Assert.True(DirectoryHelper.Exists(dir + "/a/b"));
        FileHelper.WriteAllText(dir + "/a/b/t.txt", "一", Encoding.UTF8);
        FileHelper.AppendText(dir + "/a/b/t.txt", "二", Encoding.UTF8);
        Assert.Equal("一二", FileHelper.ReadAllText(dir + "/a/b/t.txt", Encoding.UTF8));
        FileHelper.WriteAllLines(dir + "/a/l.txt", new[] { "x", "y" }, Encoding.UTF8);
        Assert.Equal(new[] { "x", "y" }, FileHelper.ReadAllLines(dir + "/a/l.txt", Encoding.UTF8));
        FileHelper.WriteAllBytes(dir + "/a/bin", Encoding.ASCII.GetBytes("123456"));
        Assert.Equal("123456".MD5(), System.BitConverter.ToString(FileHelper.GetMD5(dir + "/a/bin")).Replace("-", ""));
        Assert.Equal("123456".MD5(), FileHelper.ReadAllBytes(dir + "/a/bin").MD5());
        FileHelper.Move(dir + "/a/bin", dir + "/a/moved");
        Assert.False(FileHelper.Exists(dir + "/a/bin"));
        Assert.Throws<IOException>(() => FileHelper.Move(dir + "/a/l.txt", dir + "/a/moved"));
        using (StreamWriter w = FileHelper.CreateText(dir + "/c.txt")) w.Write("c");
        using (Stream s = FileHelper.Open(dir + "/c.txt")) Assert.Equal('c', s.ReadByte());
        Assert.Equal(4, DirectoryHelper.GetFiles(dir).Length);
    }

    [Fact]
    public void ConstString_GivesTheBasicTexts()
    {
        Assert.Equal("確定", ConstString.Inst.ERRORTEXT_BUTTON);
        Assert.StartsWith("遊戲載入中... 50", string.Format(ConstString.Inst.GameLoading, 0.5));
        Assert.Equal("确认", new ConstString_China().ERRORTEXT_BUTTON);
    }
}
