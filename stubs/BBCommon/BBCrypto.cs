// Stand-in for the maker's BBCommon library, which no package registry serves: only the members
// GarnoRa calls. Password-based, authenticated encryption whose output is Base64 text:
// PBKDF2 (HMAC-SHA1, 10000 rounds, 16-byte salt) derives an AES-256-CBC key and an HMAC-SHA256 key;
// the text is salt | IV | ciphertext | tag.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace BBCommon
{
    public static class BBCrypto
    {
        private const int SaltBytes = 16;
        private const int BlockBytes = 16;
        private const int TagBytes = 32;
        private const int Iterations = 10000;

        public static string SimpleEncryptWithPassword(string secretMessage, string password)
        {
            byte[] salt = new byte[SaltBytes];
            using (RandomNumberGenerator random = RandomNumberGenerator.Create())
                random.GetBytes(salt);
            byte[] cryptKey, authKey;
            DeriveKeys(password, salt, out cryptKey, out authKey);

            using (Aes aes = Aes.Create())
            using (MemoryStream body = new MemoryStream())
            {
                aes.Key = cryptKey;
                aes.GenerateIV();
                byte[] plain = Encoding.UTF8.GetBytes(secretMessage);
                byte[] cipher;
                using (ICryptoTransform encryptor = aes.CreateEncryptor())
                    cipher = encryptor.TransformFinalBlock(plain, 0, plain.Length);
                body.Write(salt, 0, salt.Length);
                body.Write(aes.IV, 0, aes.IV.Length);
                body.Write(cipher, 0, cipher.Length);
                using (HMACSHA256 hmac = new HMACSHA256(authKey))
                {
                    byte[] tag = hmac.ComputeHash(body.ToArray());
                    body.Write(tag, 0, tag.Length);
                }
                return Convert.ToBase64String(body.ToArray());
            }
        }

        /// <summary>
        /// Throws CryptographicException when the password is wrong or the text was changed.
        /// </summary>
        public static string SimpleDecryptWithPassword(string encryptedMessage, string password)
        {
            byte[] data = Convert.FromBase64String(encryptedMessage.Trim());
            int bodyLength = data.Length - TagBytes;
            if (bodyLength < SaltBytes + 2 * BlockBytes)
                throw new CryptographicException("The encrypted text is too short.");

            byte[] salt = new byte[SaltBytes];
            Array.Copy(data, salt, SaltBytes);
            byte[] cryptKey, authKey;
            DeriveKeys(password, salt, out cryptKey, out authKey);

            byte[] tag;
            using (HMACSHA256 hmac = new HMACSHA256(authKey))
                tag = hmac.ComputeHash(data, 0, bodyLength);
            int difference = 0;
            for (int i = 0; i < TagBytes; i++)
                difference |= tag[i] ^ data[bodyLength + i];
            if (difference != 0)
                throw new CryptographicException("Wrong password, or the encrypted text was changed.");

            using (Aes aes = Aes.Create())
            {
                aes.Key = cryptKey;
                byte[] iv = new byte[BlockBytes];
                Array.Copy(data, SaltBytes, iv, 0, BlockBytes);
                aes.IV = iv;
                int start = SaltBytes + BlockBytes;
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                    return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, start, bodyLength - start));
            }
        }

        private static void DeriveKeys(string password, byte[] salt, out byte[] cryptKey, out byte[] authKey)
        {
            using (Rfc2898DeriveBytes kdf = new Rfc2898DeriveBytes(password, salt, Iterations))
            {
                cryptKey = kdf.GetBytes(32);
                authKey = kdf.GetBytes(32);
            }
        }
    }
}
