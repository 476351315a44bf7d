/*
 * Encrypts a string with AES under a key and IV derived from a fixed passphrase, and returns the
 * ciphertext as Base64.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Security.Cryptography;
 

    public class Cryptor
    {
        public Cryptor() { }
        public string Encrypt(string clearText)
        {
            string EncryptionKey = "ENCRYPTION_KEY_PLACEHOLDER";
            // The text is taken as UTF-16 bytes, so a decryptor must decode with the same
            // encoding.
            byte[] clearBytes = Encoding.Unicode.GetBytes(clearText); 
            using (Aes encryptor = Aes.Create())    
            {
                Rfc2898DeriveBytes pdb = new Rfc2898DeriveBytes(EncryptionKey, 
                    new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
                                 0x00, 0x00, 0x00, 0x00, 0x00 });
                // The first 32 derived bytes form the AES-256 key and the next 16 form the IV, so
                // these two calls must stay in this order.
                encryptor.Key = pdb.GetBytes(32);
                encryptor.IV = pdb.GetBytes(16);
                using (MemoryStream ms = new MemoryStream())
                {
                    using (CryptoStream cs = new CryptoStream(ms, encryptor.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        cs.Write(clearBytes, 0, clearBytes.Length);
                        // Closing flushes the final padded block into ms before ToArray reads it.
                        cs.Close();
                    }
                    clearText = Convert.ToBase64String(ms.ToArray());
                }
            }
            return clearText;
        }
    }
