/*
 * Static pass-throughs to System.IO.File for opening, creating, moving, reading, writing and
 * hashing files. Each call throws the usual IO exceptions instead of reporting failure through its
 * result.
 */
using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;

public class FileHelper
{
    public static Stream Open(String path)
    {
        // The caller owns the returned read-only stream and must dispose it.
        return File.OpenRead(path);
    }

    public static void Move(String source, String destination)
    {
        File.Move(source, destination);
    }

    public static Boolean Exists(String path)
    {
        return File.Exists(path);
    }

    public static Stream Create(String path)
    {
        
        // Creates or truncates the file and returns a read-write stream that the caller must
        // dispose.
        return File.Create(path);
    }

    public static StreamWriter CreateText(String path)
    {
        return File.CreateText(path);
    }

    public static Byte[] GetMD5(String path)
    {
        using (Stream stream = File.OpenRead(path)) {
            MD5 md5 = new MD5CryptoServiceProvider();
            // Returns the raw 16-byte digest, unlike CommonUtils.MD5, which returns a hex string.
            return md5.ComputeHash(stream);
        }
    }

    public static String ReadAllText(String path, Encoding encoding)
    {
        return File.ReadAllText(path, encoding);
    }

    public static String[] ReadAllLines(String path, Encoding encoding)
    {
        return File.ReadAllLines(path, encoding);
    }

    public static Byte[] ReadAllBytes(String path)
    {
        return File.ReadAllBytes(path);
    }

    public static void WriteAllText(String path, String contents, Encoding encoding)
    {
        File.WriteAllText(path, contents, encoding);
    }

    public static void WriteAllBytes(String path, Byte[] bytes)
    {
        File.WriteAllBytes(path, bytes);
    }

    public static void WriteAllLines(String path, String[] data, Encoding encoding)
    {
        File.WriteAllLines(path, data, encoding);
    }

    public static void AppendText(String path, String text, Encoding encoding)
    {
        // Creates the file when it does not exist.
        File.AppendAllText(path, text, encoding);
    }
}
