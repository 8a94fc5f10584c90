// Stand-in for the PCLCrypto package, which is not served here. Only the members the data access
// calls are present; the work is handed on to System.Security.Cryptography.
using System;
using System.Security.Cryptography;

namespace PCLCrypto
{
    /// <summary>
    /// WinRTCrypto and NetFxCrypto each hold one shared instance per service for the whole run.
    /// CreateSymmetricKey keeps a copy of the key bytes, so later changes to the caller's array
    /// leave the key as it was. Encrypt and Decrypt build a new Aes from that copy on each call and
    /// dispose it afterward, while Dispose on the key itself does nothing.
    /// </summary>
    public enum SymmetricAlgorithm
    {
        AesCbcPkcs7
    }

    public interface ICryptographicKey : IDisposable
    {
        int KeySize { get; }
    }

    public interface ICryptographicBuffer
    {
        byte[] GenerateRandom(int length);
    }

    public interface ISymmetricKeyAlgorithmProvider
    {
        int BlockLength { get; }
        ICryptographicKey CreateSymmetricKey(byte[] keyMaterial);
    }

    public interface ISymmetricKeyAlgorithmProviderFactory
    {
        ISymmetricKeyAlgorithmProvider OpenAlgorithm(SymmetricAlgorithm algorithm);
    }

    public interface ICryptographicEngine
    {
        byte[] Encrypt(ICryptographicKey key, byte[] data, byte[] iv = null);
        byte[] Decrypt(ICryptographicKey key, byte[] data, byte[] iv = null);
    }

    public interface IDeriveBytes
    {
        byte[] GetBytes(string password, byte[] salt, int iterations, int countBytes);
        byte[] GetBytes(byte[] keyMaterial, byte[] salt, int iterations, int countBytes);
    }

    public static class WinRTCrypto
    {
        public static ICryptographicBuffer CryptographicBuffer { get; } = new RandomBuffer();
        public static ISymmetricKeyAlgorithmProviderFactory SymmetricKeyAlgorithmProvider { get; } = new AesProviderFactory();
        public static ICryptographicEngine CryptographicEngine { get; } = new AesEngine();
    }

    public static class NetFxCrypto
    {
        public static IDeriveBytes DeriveBytes { get; } = new Pbkdf2();
    }

    internal class RandomBuffer : ICryptographicBuffer
    {
        public byte[] GenerateRandom(int length)
        {
            return RandomNumberGenerator.GetBytes(length);
        }
    }

    internal class AesProviderFactory : ISymmetricKeyAlgorithmProviderFactory
    {
        public ISymmetricKeyAlgorithmProvider OpenAlgorithm(SymmetricAlgorithm algorithm)
        {
            return new AesProvider();
        }
    }

    internal class AesProvider : ISymmetricKeyAlgorithmProvider
    {
        public int BlockLength => 16;

        public ICryptographicKey CreateSymmetricKey(byte[] keyMaterial)
        {
            return new AesKey((byte[])keyMaterial.Clone());
        }
    }

    internal class AesKey : ICryptographicKey
    {
        internal AesKey(byte[] key)
        {
            Key = key;
        }

        internal byte[] Key { get; }

        public int KeySize => Key.Length * 8;

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// AES-CBC with PKCS#7 padding; as in the package, a missing IV is a zero IV.
    /// </summary>
    internal class AesEngine : ICryptographicEngine
    {
        public byte[] Encrypt(ICryptographicKey key, byte[] data, byte[] iv = null)
        {
            using (Aes aes = Create(key))
                return aes.EncryptCbc(data, iv ?? new byte[16], PaddingMode.PKCS7);
        }

        public byte[] Decrypt(ICryptographicKey key, byte[] data, byte[] iv = null)
        {
            using (Aes aes = Create(key))
                return aes.DecryptCbc(data, iv ?? new byte[16], PaddingMode.PKCS7);
        }

        private static Aes Create(ICryptographicKey key)
        {
            Aes aes = Aes.Create();
            aes.Key = ((AesKey)key).Key;
            return aes;
        }
    }

    /// <summary>
    /// PBKDF2 with HMAC-SHA1 (Rfc2898DeriveBytes), as in the package.
    /// </summary>
    internal class Pbkdf2 : IDeriveBytes
    {
        public byte[] GetBytes(string password, byte[] salt, int iterations, int countBytes)
        {
            return Rfc2898DeriveBytes.Pbkdf2(password, salt, iterations, HashAlgorithmName.SHA1, countBytes);
        }

        public byte[] GetBytes(byte[] keyMaterial, byte[] salt, int iterations, int countBytes)
        {
            return Rfc2898DeriveBytes.Pbkdf2(keyMaterial, salt, iterations, HashAlgorithmName.SHA1, countBytes);
        }
    }
}
