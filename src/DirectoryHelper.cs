/*
 * Static pass-throughs to System.IO.Directory.
 */
using System;
using System.IO;
using System.Security.Cryptography;

public class DirectoryHelper
{
    public static String[] GetFiles(String path)
    {
        // Returns the full paths of every file under path, searching all subdirectories.
        return Directory.GetFiles(path, "*.*", SearchOption.AllDirectories);
    }

    public static Boolean Exists(String path)
    {
        return Directory.Exists(path);
    }

    public static Boolean CreateDirectory(String path)
    {
        // Returns true unconditionally; failures surface as exceptions.
        Directory.CreateDirectory(path);
        return true;
    }

    public static String GetCurrentDirectory()
    {
        return Directory.GetCurrentDirectory();
    }
}
