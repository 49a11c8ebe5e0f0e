/*
 * Encrypts and decrypts strings with the Rijndael cipher in CBC mode, using a key and IV built
 * from the fixed class-level values. Both methods derive the same 32-byte key from the pass phrase
 * and salt through PasswordDeriveBytes. Encrypt turns UTF-8 text into Base64 ciphertext, and
 * Decrypt reverses each of those steps in the opposite order. Neither method keeps any state
 * between calls.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace ShareModule
{
    public static class Encryption
    {
        /// <summary>
        /// Both methods read these six values, so changing any of them leaves text encrypted
        /// earlier unreadable by Decrypt.
        /// </summary>
        private static readonly string passPhrase = "<pass-phrase>";
        private static readonly string saltValue = "<salt-value>";
        private static readonly string hashAlgorithm = "SHA1";
        private static readonly int passwordIterations = 2;
        /// <summary>
        /// Used as the IV in its ASCII bytes, so it must stay exactly 16 ASCII characters to match
        /// Rijndael's default 128-bit block size.
        /// </summary>
        private static readonly string initVector = "<init-vector-16>";
        /// <summary>
        /// In bits; keySize / 8 asks the derivation for 32 bytes.
        /// </summary>
        private static readonly int keySize = 256;

        public static string Encrypt(string plainText)
        {
            byte[] ivBytes = Encoding.ASCII.GetBytes(initVector);
            byte[] saltBytes = Encoding.ASCII.GetBytes(saltValue);
            byte[] plainBytes = Encoding.UTF8.GetBytes(plainText);

            // The same pass phrase, salt, hash name and iteration count always yield the same key
            // bytes, which is what lets Decrypt rebuild the key Encrypt used.
            PasswordDeriveBytes password = new PasswordDeriveBytes(passPhrase, saltBytes, hashAlgorithm, passwordIterations);
            byte[] keyBytes = password.GetBytes(keySize / 8);

            RijndaelManaged symmetricKey = new RijndaelManaged();
            // With the default PKCS7 padding, the output grows to the next multiple of 16 bytes: 5
            // plain bytes give 16, and 16 plain bytes give 32.
            symmetricKey.Mode = CipherMode.CBC;
            ICryptoTransform encryptor = symmetricKey.CreateEncryptor(keyBytes, ivBytes);

            MemoryStream memoryStream = new MemoryStream();
            CryptoStream cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write);
            cryptoStream.Write(plainBytes, 0, plainBytes.Length);
            // Writes the last padded block; without this call memoryStream would lack the final
            // block and Decrypt would fail on the padding.
            cryptoStream.FlushFinalBlock();

            // The bytes are copied out before the streams are closed.
            byte[] cipherBytes = memoryStream.ToArray();
            memoryStream.Close();
            cryptoStream.Close();

            // Base64 keeps the binary ciphertext storable as a string.
            return Convert.ToBase64String(cipherBytes);
        }

        public static string Decrypt(string cipherText)
        {
            byte[] ivBytes = Encoding.ASCII.GetBytes(initVector);
            byte[] saltBytes = Encoding.ASCII.GetBytes(saltValue);
            // Throws FormatException when the input is not valid Base64.
            byte[] cipherBytes = Convert.FromBase64String(cipherText);

            PasswordDeriveBytes password = new PasswordDeriveBytes(passPhrase, saltBytes, hashAlgorithm, passwordIterations);
            byte[] keyBytes = password.GetBytes(keySize / 8);

            RijndaelManaged symmetricKey = new RijndaelManaged();
            symmetricKey.Mode = CipherMode.CBC;
            ICryptoTransform decryptor = symmetricKey.CreateDecryptor(keyBytes, ivBytes);

            MemoryStream memoryStream = new MemoryStream(cipherBytes);
            CryptoStream cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read);

            // Sized to the ciphertext length, because removing the padding leaves the plaintext no
            // longer than the ciphertext; decryptedCount records how many bytes the single Read
            // filled.
            byte[] plainBytes = new byte[cipherBytes.Length];
            int decryptedCount = cryptoStream.Read(plainBytes, 0, plainBytes.Length);
            memoryStream.Close();
            cryptoStream.Close();

            // Decodes only the filled bytes, so the unused zeros at the end of the buffer stay out
            // of the result.
            return Encoding.UTF8.GetString(plainBytes, 0, decryptedCount);
        }
    }
}
