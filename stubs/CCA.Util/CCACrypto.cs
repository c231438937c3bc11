// Stand-in for the CCAvenue integration kit's crypto class, which cannot be had here.
// Only Decrypt, which the code calls: the hex-encoded AES-128-CBC text, keyed by the MD5 of the working key.
using System;
using System.Security.Cryptography;
using System.Text;

namespace CCA.Util
{
    public class CCACrypto
    {
        public string Decrypt(string encryptedText, string key)
        {
            byte[] cipher = new byte[encryptedText.Length / 2];
            for (int i = 0; i < cipher.Length; i++)
            {
                cipher[i] = Convert.ToByte(encryptedText.Substring(i * 2, 2), 16);
            }
            using (var md5 = MD5.Create())
            using (var aes = Aes.Create())
            {
                aes.Key = md5.ComputeHash(Encoding.UTF8.GetBytes(key));
                aes.IV = new byte[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15 };
                using (var decryptor = aes.CreateDecryptor())
                {
                    return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(cipher, 0, cipher.Length));
                }
            }
        }
    }
}
