/*
 * Checks AESEncryption from outside. A text or an object encrypted with a key comes back unchanged
 * through Decrypt with the same key. Empty or blank input throws ArgumentNullException, and a
 * different key does not give back the original text.
 */
using System;
using System.Security.Cryptography;
using galnevex.Services.Encryption;
using Xunit;

namespace galnevex.Services.Tests
{
    public class AESEncryptionTests
    {
        private const string Key = "0123456789abcdef0123456789abcdef";

        public class Aluno
        {
            public int Id { get; set; }
            public string Nome { get; set; }
        }

        [Fact]
        public void EncryptThenDecrypt_GivesTextBack()
        {
            var aes = new AESEncryption(Key);

            var cifrado = aes.Encrypt("Sumário da aula");

            // Two encryptions of the same text differ, so the output is not fixed by key and text
            // alone, yet Decrypt still reads the first one back.
            Assert.NotEqual(cifrado, aes.Encrypt("Sumário da aula"));
            Assert.Equal("Sumário da aula", aes.Decrypt(cifrado));
        }

        [Fact]
        public void EncryptThenDecryptOfObject_GivesObjectBack()
        {
            var aes = new AESEncryption(Key);

            // The object goes through the generic Encrypt and Decrypt, which have to rebuild Aluno
            // from its public settable properties.
            var aluno = aes.Decrypt<Aluno>(aes.Encrypt(new Aluno { Id = 4, Nome = "Ana" }));

            Assert.Equal(4, aluno.Id);
            Assert.Equal("Ana", aluno.Nome);
        }

        [Fact]
        public void EmptyKeyOrText_Throws()
        {
            Assert.Throws<ArgumentNullException>(() => new AESEncryption(""));
            Assert.Throws<ArgumentNullException>(() => new AESEncryption(Key).Encrypt(""));
            // Decrypt treats cipher text made only of whitespace as empty, the same way the empty
            // key and the empty text are treated.
            Assert.Throws<ArgumentNullException>(() => new AESEncryption(Key).Decrypt(" "));
        }

        [Fact]
        public void DecryptWithAnotherKey_DoesNotGiveTextBack()
        {
            var cifrado = new AESEncryption(Key).Encrypt("texto secreto");

            string lido;
            // A wrong key may either throw CryptographicException or return other text. In the
            // thrown case lido is set to null, so the single assertion covers both outcomes.
            try
            {
                lido = new AESEncryption("fedcba9876543210fedcba9876543210").Decrypt(cifrado);
            }
            catch (CryptographicException)
            {
                lido = null;
            }

            Assert.NotEqual("texto secreto", lido);
        }
    }
}
