/*
 * Encrypts and decrypts byte arrays with Rijndael using a caller-supplied key and IV, and returns
 * null after logging when a CryptographicException occurs. Both directions pass the data through a
 * UTF-8 string, so the plaintext is handled as text.
 */
using System.IO;
using System.Text;
using System.Security.Cryptography;
using UnityEngine;

public static class CryptUtils
{
    public static byte[] EnCrypt(byte[] data, byte[] encryptKey, byte[] encryptIV)
    {
        try
        {
            byte[] encArray;
            using (Rijndael rijndael = Rijndael.Create())
            {
                rijndael.Key = encryptKey;
                rijndael.IV = encryptIV;
                // Rijndael.Create defaults to CBC mode with PKCS7 padding, so DeCrypt must use the
                // same key and IV.
                ICryptoTransform encryptor = rijndael.CreateEncryptor(rijndael.Key, rijndael.IV);

                using (MemoryStream ms = new MemoryStream())
                {
                    using (CryptoStream cryptoStream = new CryptoStream(ms, encryptor, CryptoStreamMode.Write))
                    {
                        using (StreamWriter sw = new StreamWriter(cryptoStream))
                        {
                            // The bytes are decoded as UTF-8 and re-encoded by the writer, so only
                            // valid UTF-8 input round-trips byte for byte.
                            sw.Write(Encoding.UTF8.GetString(data));
                        }
                        // Read after the writer's using block because disposing the writer closes
                        // the CryptoStream, which writes the final padded block;
                        // MemoryStream.ToArray still works once the stream is closed.
                        encArray = ms.ToArray();
                    }
                }
            }
            return encArray;
        }
        catch (CryptographicException e)
        {
            Debug.LogError("A Cryptographic error occurred : " + e.Message);
            return null;
        }
    }

    public static byte[] DeCrypt(byte[] data, byte[] encryptKey, byte[] encryptIV)
    {
        try
        {
            byte[] decArray;

            using (Rijndael rijndael = Rijndael.Create())
            {
                rijndael.Key = encryptKey;
                rijndael.IV = encryptIV;
                ICryptoTransform decryptor = rijndael.CreateDecryptor(rijndael.Key, rijndael.IV);

                using (MemoryStream ms = new MemoryStream(data))
                {
                    using (CryptoStream cryptoStream = new CryptoStream(ms, decryptor, CryptoStreamMode.Read))
                    {
                        using (StreamReader sr = new StreamReader(cryptoStream))
                        {
                            // StreamReader decodes the plaintext as UTF-8, honouring a byte-order
                            // mark, and the text is re-encoded as UTF-8 bytes.
                            decArray = Encoding.UTF8.GetBytes(sr.ReadToEnd());
                        }
                    }
                }

            }
            return decArray;
        }
        catch (CryptographicException e)
        {
            // Only CryptographicException is caught; other exceptions reach the caller.
            Debug.LogError("A Cryptographic error occurred : " + e.Message);
            return null;
        }
    }
}
