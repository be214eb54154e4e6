/*
 * Static extension helpers for bit flags stored in a byte or byte array with 1-based indexes,
 * number formatting with thousands separators, string and byte conversions, MD5 hex digests and
 * colour tags. Flag writes on a single byte wrap it in a one-element array and reuse the array
 * version.
 */
using System;
using System.Text;
using System.Globalization;
using UnityEngine;
using System.Security.Cryptography;

public static class CommonUtils
{
    /// <summary>
    /// Indexed by zero-based bit position; FlagFalseValue holds the complement at each position and
    /// is used for clearing a bit.
    /// </summary>
    private static readonly byte[] FlagTrueValue = { 1, 2, 4, 8, 16, 32, 64, 128 };
    private static readonly byte[] FlagFalseValue = { 254, 253, 251, 247, 239, 223, 191, 127 };

    public static bool GetFlag(this byte flag, int index)
    {
        // Indexes outside 1..8 read as false rather than throwing.
        if (index < 1 || index > 8)
        {
            return false;
        }

        return (flag & FlagTrueValue[index - 1]) == FlagTrueValue[index - 1];
    }

    public static bool GetFlag(this byte[] flagArray, int index)
    {
        if (flagArray == null)
        {
            return false;
        }

        // Valid indexes run from 1 to eight times the array length; anything else reads as false.
        if (index <= 0 || index > flagArray.Length * 8)
        {
            return false;
        }

        // Example: index 10 gives byteIndex 1 and bitIndex 1, so the second table entry is tested
        // against the second byte.
        int byteIndex = Mathf.FloorToInt((index-1) / 8);
        int bitIndex = (index-1) % 8;
        return (flagArray[byteIndex] & FlagTrueValue[bitIndex]) == FlagTrueValue[bitIndex];
    }

    public static byte SetFlag(this byte flag, int index, bool value)
    {
        byte[] flagArray = new byte[1];
        flagArray[0] = flag;
        flagArray = SetFlag(flagArray, index, value);
        return flagArray[0];
    }

    public static byte[] SetFlag(this byte[] flagArray, int index, bool value)
    {
        // An out-of-range index leaves the array untouched. An index in range modifies the array
        // in place, and the same instance is returned.
        if (index <= 0 || index > flagArray.Length * 8)
        {
            return flagArray;
        }

        int byteIndex = Mathf.FloorToInt((index - 1) / 8);
        int bitIndex = (index - 1) % 8;

        if (value)
        {
            flagArray[byteIndex] = (byte)(flagArray[byteIndex] | FlagTrueValue[bitIndex]);
        }
        else
        {
            flagArray[byteIndex] = (byte)(flagArray[byteIndex] & FlagFalseValue[bitIndex]);
        }

        return flagArray;
    }

    public static string ToMoneyString(this ulong value)
    {
        // Example: 1234567 becomes "1,234,567". Zero is special-cased because the "#,#" format
        // renders zero as an empty string.
        return value > 0 ? value.ToString("#,#", CultureInfo.InvariantCulture.NumberFormat) : "0";
    }

    public static string ToMoneyString(this uint value)
    {
        return value > 0 ? value.ToString("#,#", CultureInfo.InvariantCulture.NumberFormat) : "0";
    }

    public static string ToMoneyString(this ushort value)
    {
        return value > 0 ? value.ToString("#,#", CultureInfo.InvariantCulture.NumberFormat) : "0";
    }

    public static byte[] ToBytes(this string value)
    {
        // Encoding.Unicode is UTF-16 little-endian, using two bytes per BMP character; ToText is
        // its inverse.
        return Encoding.Unicode.GetBytes(value);
    }

    public static byte[] ToUTF8Bytes(this string value)
    {
        return Encoding.UTF8.GetBytes(value);
    }

    public static string MD5(this string value)
    {
        return MD5(new UTF8Encoding().GetBytes(value));
    }

    public static string Get8Char(this string value)
    {
        // Throws ArgumentOutOfRangeException when the string is shorter than eight characters.
        return value.Substring(0, 8);
    }

    public static string GetLengthCharFromEnd(this string value, int length)
    {
        // A string shorter than length is returned whole.
        if (value.Length >= length)
        {
            return value.Substring(value.Length - length, length);
        }
        else
        {
            return value.Substring(0, value.Length);
        }
    }

    public static int ToInt(this string value)
    {
        try
        {
            // Convert.ToInt32 returns 0 for null, and any format or overflow error is also mapped
            // to 0.
            return Convert.ToInt32(value);
        }
        catch
        {
            return 0;
        }
    }

    public static bool IsNumber(this string value)
    {
        // True when no character falls outside 0-9, so an empty string counts as a number.
        System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"[^0-9]");
        return !regex.IsMatch(value);
    }

    public static string MD5(this byte[] value)
    {
        MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
        byte[] bytearr = md5.ComputeHash(value);
        md5.Clear();
        string val = string.Empty;
        // Each hash byte becomes two uppercase hex digits, giving 32 characters for the 16-byte
        // digest.
        for (int i = 0; i < bytearr.Length; i++)
            val += Convert.ToString(bytearr[i], 16).ToUpper().PadLeft(2, '0');

        val = val.PadLeft(32, '0');
        return val;
    }

    public static string ToText(this byte[] value)
    {
        return Encoding.Unicode.GetString(value);
    }

    public static string ToDefaultText(this byte[] value)
    {
        // Encoding.Default depends on the platform, so the result can differ between machines.
        return Encoding.Default.GetString(value);
    }

    public static string WithColor(this string text, Color clr)
    {
        // Wraps text in a "[rrggbb]...[-]" colour tag built by ToHex.
        return string.Format("[{0}]{1}[-]", clr.ToHex(), text);
    }

    public static string ToHex(this Color clr)
    {
        // Channels are scaled from 0..1, capped at 255 and truncated. For example, r 1, g 0.5 and
        // b 0 give "ff7f00".
        byte r = (byte)(Math.Min(clr.r * 255, 255));
        byte g = (byte)(Math.Min(clr.g * 255, 255));
        byte b = (byte)(Math.Min(clr.b * 255, 255));

        return string.Format("{0:x2}{1:x2}{2:x2}", r, g, b);
    }

}
