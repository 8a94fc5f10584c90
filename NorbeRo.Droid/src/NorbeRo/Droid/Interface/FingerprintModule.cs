using Android.App;
using Android.Content;
using Android.Security.Keystore;
using Java.Security;
using Javax.Crypto;

namespace NorbeRo.Droid.Interface
{
    /// <summary>
    /// Gives TouchID the platform objects of a fingerprint log-in: the keyguard, the Android key
    /// store, an AES key generator for it and the AES/CBC/PKCS7 cipher the key is checked with.
    /// </summary>
    public class FingerprintModule
    {
        private readonly Context mContext;

        public FingerprintModule(Context context)
        {
            mContext = context;
        }

        public KeyguardManager ProvidesKeyguardManager(Context context)
        {
            return context.GetSystemService(Context.KeyguardService) as KeyguardManager;
        }

        public KeyStore ProvidesKeystore()
        {
            return KeyStore.GetInstance("AndroidKeyStore");
        }

        public KeyGenerator ProvidesKeyGenerator()
        {
            return KeyGenerator.GetInstance(KeyProperties.KeyAlgorithmAes, "AndroidKeyStore");
        }

        public Cipher ProvidesCipher(KeyStore keyStore)
        {
            return Cipher.GetInstance(KeyProperties.KeyAlgorithmAes + "/" + KeyProperties.BlockModeCbc + "/" + KeyProperties.EncryptionPaddingPkcs7);
        }
    }
}
