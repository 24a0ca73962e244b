// Stand-in for the COM encryptor AXCommonr.TCommonrAXClass, which can't be had here. Its own
// reversible encryption: AES with a key fixed in this file, a random IV in front, Base64 text.
// The configurator encrypts with it and the service decrypts the same text.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace AXCommonr
{
    public class TCommonrAXClass
    {
        private static readonly byte[] Key = SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes("AXCommonr stand-in key"));

        public void EncryptDB(string data, out string result)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = Key;
                aes.GenerateIV();
                using (MemoryStream output = new MemoryStream())
                {
                    output.Write(aes.IV, 0, aes.IV.Length);
                    using (CryptoStream crypto = new CryptoStream(output, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        byte[] plain = Encoding.UTF8.GetBytes(data ?? "");
                        crypto.Write(plain, 0, plain.Length);
                    }
                    result = Convert.ToBase64String(output.ToArray());
                }
            }
        }

        public void DecryptDB(string data, out string result)
        {
            byte[] cipher = Convert.FromBase64String(data ?? "");
            using (Aes aes = Aes.Create())
            {
                aes.Key = Key;
                byte[] iv = new byte[aes.BlockSize / 8];
                Array.Copy(cipher, iv, iv.Length);
                aes.IV = iv;
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                {
                    byte[] plain = decryptor.TransformFinalBlock(cipher, iv.Length, cipher.Length - iv.Length);
                    result = Encoding.UTF8.GetString(plain);
                }
            }
        }
    }
}
