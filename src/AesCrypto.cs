/*
 * Converts strings to Base64 AES ciphertext and back. Both methods share one static key and IV, so
 * text from Encrypt can only be read through Decrypt with the same two arrays.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

public sealed class AesCrypto
{
    /// <summary>
    /// Assigning to aes.Key needs 16, 24 or 32 bytes, and aes.IV needs 16. Changing the length of
    /// either string makes both methods throw.
    /// </summary>
    private static readonly byte[] Key = Encoding.UTF8.GetBytes("KEY_PLACEHOLDER_0123456789ABCDEF"); 
    private static readonly byte[] IV = Encoding.UTF8.GetBytes("IV_PLACEHOLDER_0");

    public static string Encrypt(string plainText)  
    {

        using (var aes = Aes.Create())
        {
            aes.Key = Key;
            aes.IV = IV;

            var encryptor = aes.CreateEncryptor(aes.Key, aes.IV);
            using (var ms = new MemoryStream())
            {
                using (var cs = new CryptoStream(ms, encryptor, CryptoStreamMode.Write))
                using (var sw = new StreamWriter(cs))
                {
                    sw.Write(plainText);
                }
                // The writer and the CryptoStream are disposed before ms.ToArray, which flushes
                // the final padded block into ms.
                return Convert.ToBase64String(ms.ToArray());
            }
        }

    }

    public static string Decrypt(string crypto)
    {
        using (var aes = Aes.Create())
        {
            aes.Key = Key;
            aes.IV = IV;

            var decryptor = aes.CreateDecryptor(aes.Key, aes.IV);
            using (var ms = new MemoryStream(Convert.FromBase64String(crypto)))
            using (var cs = new CryptoStream(ms, decryptor, CryptoStreamMode.Read))
            using (var sr = new StreamReader(cs))
            {
                return sr.ReadToEnd();
            }
        }
    }
}
