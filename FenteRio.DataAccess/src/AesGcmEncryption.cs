using System;
using System.Security.Cryptography;
using System.Text;

namespace FenteRio.DataAccess
{
    /// <summary>
    /// AES-256-GCM with a key given as text (a GUID string or a token). The key bytes are the
    /// SHA-256 of the UTF-8 text; an encrypted value is Base64 of nonce (12 bytes), cipher text and
    /// tag (16 bytes). The server that returns encrypted values with a passKey uses the same form.
    /// </summary>
    public class AesGcmEncryption
    {
        private const int NonceSize = 12;
        private const int MacSize = 128;

        private readonly byte[] _key;

        public AesGcmEncryption(string pKey)
        {
            using (SHA256 sha = SHA256.Create())
            {
                _key = sha.ComputeHash(Encoding.UTF8.GetBytes(pKey ?? ""));
            }
        }

        public string Encrypt(string pPlainText)
        {
            byte[] nonce = RandomNumberGenerator.GetBytes(NonceSize);
            byte[] plainBytes = Encoding.UTF8.GetBytes(pPlainText ?? "");

            var cipher = new Org.BouncyCastle.Crypto.Modes.GcmBlockCipher(new Org.BouncyCastle.Crypto.Engines.AesEngine());
            cipher.Init(true, new Org.BouncyCastle.Crypto.Parameters.AeadParameters(new Org.BouncyCastle.Crypto.Parameters.KeyParameter(_key), MacSize, nonce));
            byte[] cipherBytes = new byte[cipher.GetOutputSize(plainBytes.Length)];
            int len = cipher.ProcessBytes(plainBytes, 0, plainBytes.Length, cipherBytes, 0);
            cipher.DoFinal(cipherBytes, len);

            byte[] result = new byte[NonceSize + cipherBytes.Length];
            Buffer.BlockCopy(nonce, 0, result, 0, NonceSize);
            Buffer.BlockCopy(cipherBytes, 0, result, NonceSize, cipherBytes.Length);
            return Convert.ToBase64String(result);
        }

        public string Decrypt(string pEncryptedText)
        {
            byte[] data = Convert.FromBase64String(pEncryptedText);
            byte[] nonce = new byte[NonceSize];
            Buffer.BlockCopy(data, 0, nonce, 0, NonceSize);

            var cipher = new Org.BouncyCastle.Crypto.Modes.GcmBlockCipher(new Org.BouncyCastle.Crypto.Engines.AesEngine());
            cipher.Init(false, new Org.BouncyCastle.Crypto.Parameters.AeadParameters(new Org.BouncyCastle.Crypto.Parameters.KeyParameter(_key), MacSize, nonce));
            byte[] plainBytes = new byte[cipher.GetOutputSize(data.Length - NonceSize)];
            int len = cipher.ProcessBytes(data, NonceSize, data.Length - NonceSize, plainBytes, 0);
            len += cipher.DoFinal(plainBytes, len);

            return Encoding.UTF8.GetString(plainBytes, 0, len);
        }
    }
}
