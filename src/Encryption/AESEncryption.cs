/*
 * Encrypts text with AES and returns Base64 of the ciphertext followed by the 16-byte IV, and
 * Decrypt splits that IV off the end again. The key is the UTF-8 bytes of the constructor string.
 * Each call builds a fresh AesManaged from the stored mode, sizes, padding and key through
 * GetAesManaged. The generic Encrypt<T> and Decrypt<T> wrap the string methods with Newtonsoft
 * JSON, so decryption needs a type compatible with the serialized one.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace galnevex.Services.Encryption
{
    /// <summary>
    /// Class for encrypting and decrypting strings.
    /// </summary>
    public class AESEncryption
    {
        #region Constants

        /// <summary>
        /// Set only by the constructor. If the UTF-8 length of the key string is not a valid AES
        /// key length (16, 24 or 32 bytes), GetAesManaged throws when it assigns Key.
        /// </summary>
        private readonly byte[] _key;                                           //Clé de chiffrement
        private CipherMode _mode = CipherMode.CBC;                              //Mode de fonctionement
        private int _keySize = 256;                                             //Taille de la clé (bits)
        private int _blockSize = 128;                                           //Taille d'un bloc (bits)
        private PaddingMode _padding = PaddingMode.PKCS7;                       //Mode de "remplissage"

        #endregion

        #region Ctor

        public AESEncryption(string keyString,
            CipherMode mode = CipherMode.CBC, int keySize = 256, int blockSize = 128, PaddingMode padding = PaddingMode.PKCS7)
        {
            // An empty string is rejected with the same ArgumentNullException as null.
            if (null == keyString || keyString.Length <= 0) throw new ArgumentNullException("keyString");

            _key = Encoding.UTF8.GetBytes(keyString);

            _mode = mode;
            _keySize = keySize;
            _blockSize = blockSize;
            _padding = padding;
        }

        #endregion

        #region Private methods

        private AesManaged GetAesManaged()
        {
            // A new instance is built on each call and disposed by the caller's using block, so
            // concurrent calls share no cipher state.
            return new AesManaged { Mode = _mode, KeySize = _keySize, BlockSize = _blockSize, Padding = _padding, Key = _key };
        }

        #endregion

        #region Public methods

        public string Encrypt<T>(T source)
        {
            return Encrypt(JsonConvert.SerializeObject(source));
        }

        public T Decrypt<T>(string source)
        {
            return JsonConvert.DeserializeObject<T>(Decrypt(source));
        }

        /// <summary>
        /// Empty text throws ArgumentNullException, so an empty string cannot be encrypted.
        /// </summary>
        public string Encrypt(string plaintext)
        {
            if (null == plaintext || plaintext.Length <= 0) throw new ArgumentNullException("plainText");

            using (var aesAlgo = GetAesManaged())
            {
                // A new random IV is generated for each call, so the same plaintext gives a
                // different output every time.
                aesAlgo.GenerateIV();
                var iv = aesAlgo.IV;

                var encryptor = aesAlgo.CreateEncryptor(aesAlgo.Key, iv);

                using (var msEncrypt = new MemoryStream())
                {
                    // Disposing the writer and crypto stream before ToArray writes the final
                    // padded block; reading msEncrypt inside these blocks would lose it.
                    using (var csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                    using (var swEncrypt = new StreamWriter(csEncrypt))
                        swEncrypt.Write(plaintext);

                    // The IV is appended after the ciphertext. For example, 5 ASCII characters pad
                    // to one 16-byte block; adding the 16-byte IV gives 32 bytes, or 44 Base64
                    // characters.
                    var encryptedContent = new List<byte>(msEncrypt.ToArray());
                    encryptedContent.AddRange(iv);
                    return Convert.ToBase64String(encryptedContent.ToArray());
                }
            }
        }

        public string Decrypt(string base64String)
        {
            // Text that is not valid Base64 makes FromBase64String throw a FormatException.
            if (string.IsNullOrWhiteSpace(base64String)) throw new ArgumentNullException("base64String");
            var encryptedContent = Convert.FromBase64String(base64String);

            // The IV is the last 16 bytes, which matches the 128-bit block size. Input shorter
            // than 16 bytes makes BlockCopy throw, and exactly 16 bytes leaves no ciphertext,
            // which DecryptStringFromBytesAes rejects.
            byte[] iv = new byte[16];
            Buffer.BlockCopy(encryptedContent, encryptedContent.Length - 16, iv, 0, 16);

            encryptedContent = encryptedContent.Take(encryptedContent.Length - 16).ToArray();

            return DecryptStringFromBytesAes(encryptedContent, iv);
        }

        private string DecryptStringFromBytesAes(byte[] cipherText, byte[] iv)
        {
            if (null == cipherText || cipherText.Length == 0) throw new ArgumentNullException("cipherText");
            if (null == iv || iv.Length == 0) throw new ArgumentNullException("iv");

            string plaintext = null;

            using (var aesAlgo = GetAesManaged())
            {
                // The IV must be set before CreateDecryptor, together with the same key, mode and
                // padding that were used to encrypt.
                aesAlgo.IV = iv;

                var decryptor = aesAlgo.CreateDecryptor(aesAlgo.Key, aesAlgo.IV);

                using (var msDecrypt = new MemoryStream(cipherText))
                using (var csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
                using (var srDecrypt = new StreamReader(csDecrypt))
                    plaintext = srDecrypt.ReadToEnd();
            }

            return plaintext;
        }

        #endregion
    }
}
