/*
 * Turns text into RC2 cipher text, in Base64, using the 16-byte key and the 8-byte IV held in
 * static fields.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Goals.Class
{
    /// <summary>
    /// Encrypts a text with a key and IV held here, Base64 out
    /// </summary>
    public class Encrypt
    {
        public enum CryptoTypes { encTypeRC2 }

        static readonly byte[] Key = Encoding.UTF8.GetBytes("Goals#RC2#Key#16");
        static readonly byte[] IV = Encoding.UTF8.GetBytes("Goals#IV");

        public string Encrypts(string text, CryptoTypes cryptoType)
        {
            using (RC2 rc2 = RC2.Create())
            using (ICryptoTransform encryptor = rc2.CreateEncryptor(Key, IV))
            {
                byte[] data = Encoding.UTF8.GetBytes(text);
                // The UTF-8 bytes are padded to whole 8-byte blocks, so 5 bytes of text give 8
                // cipher bytes and 12 Base64 characters.
                return Convert.ToBase64String(encryptor.TransformFinalBlock(data, 0, data.Length));
            }
        }
    }
}
