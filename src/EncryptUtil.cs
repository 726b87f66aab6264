/*
 * Encrypts strings with DES: UTF-8 text goes in and Base64 ciphertext comes out, and decryption
 * reverses this. Both directions build the cipher through the same key helper. Decryption turns
 * any failure into a null result.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// 存档加密：DES，密钥和向量取密钥串UTF-8的前8字节（不足补0），密文为Base64
/// </summary>
public class EncryptUtil
{
    public static string EncryptDES(string encryptString, string encryptKey)
    {
        byte[] data = Encoding.UTF8.GetBytes(encryptString);
        using (DES des = CreateDES(encryptKey))
        using (ICryptoTransform transform = des.CreateEncryptor())
        {
            return Convert.ToBase64String(transform.TransformFinalBlock(data, 0, data.Length));
        }
    }

    /// <summary>
    /// 解密失败（不是Base64、密钥不对等）返回null
    /// </summary>
    public static string DecryptDES(string decryptString, string decryptKey)
    {
        try
        {
            byte[] data = Convert.FromBase64String(decryptString);
            using (DES des = CreateDES(decryptKey))
            using (ICryptoTransform transform = des.CreateDecryptor())
            {
                return Encoding.UTF8.GetString(transform.TransformFinalBlock(data, 0, data.Length));
            }
        }
        catch (Exception)
        {
            return null;
        }
    }

    private static DES CreateDES(string key)
    {
        byte[] rgbKey = new byte[8];
        byte[] keyBytes = Encoding.UTF8.GetBytes(key);
        // Keys longer than 8 bytes are cut to their first 8. Shorter ones leave trailing zero
        // bytes: a 5-byte key fills bytes 0 to 4, and bytes 5 to 7 stay 0.
        Array.Copy(keyBytes, rgbKey, Math.Min(keyBytes.Length, 8));
        DES des = DES.Create();
        des.Key = rgbKey;
        des.IV = rgbKey;
        return des;
    }
}
