/*
 * Provides fingerprint support on Android. TouchID reports whether fingerprint hardware with
 * enrolled prints is present. In AuthenticateUser it generates a keystore key that requires user
 * authentication, initialises a cipher with it, shows FingerprintDialogFragment and starts
 * listening through a FingerprintUiHelper that wraps the cipher. The helper is held in a static
 * field so the dialog's Cancel button can stop listening through the static Callback. Both that
 * path and TouchIDSetListen reset App.TouchIDStatus to 0. MainActivity.FingerprintPermission and
 * MainActivity.activity must be set before a TouchID is built.
 */
using Android.App;
using Android.Content;
using Android.Hardware.Fingerprints;
using Android.OS;
using Android.Security.Keystore;
using NorbeRo.Droid;
using NorbeRo.Droid.Interface;
using CommonUI;
using Java.IO;
using Java.Security;
using Java.Security.Cert;
using Java.Security.Spec;
using Javax.Crypto;
using FenteRio.DataAccess;
using FenteRio.Data.Enumerations;
using FenteRio.Interface;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

[assembly: Xamarin.Forms.Dependency(typeof(NorbeRo.Droid.Interface.TouchID))]

namespace NorbeRo.Droid.Interface
{
    public class TouchID : ITouchID
    {
        private FingerprintModule fingerprintModule;
        /// <summary>
        /// CreateKey stores the key under this alias and InitCipher looks it up by it, so the two
        /// must match.
        /// </summary>
        private static string KEY_NAME = "my_key";
        private KeyguardManager mKeyguardManager;
        private FingerprintManager mFingerprintManager;
        private KeyStore mKeyStore;
        private KeyGenerator mKeyGenerator;
        private Cipher mCipher;
        private FingerprintUiHelper.FingerprintUiHelperBuilder mFingerprintUiHelperBuilder;
        /// <summary>
        /// Static so that FingerprintDialogFragment.Callback can stop listening without a TouchID
        /// instance, and each AuthenticateUser call replaces it.
        /// </summary>
        public static FingerprintUiHelper mFingerprintUiHelper;
        /// <summary>
        /// ShowDialog creates this once and reuses it on later calls.
        /// </summary>
        public FingerprintDialogFragment newFragment;
        FingerprintManager.CryptoObject cryptoObject;
        public TouchID()
        {
            try
            {
                // Without the permission flag the manager stays null, and every check below then
                // reports no fingerprint support.
                if (MainActivity.FingerprintPermission)
                {
                    mFingerprintManager = MainActivity.activity.GetSystemService("fingerprint") as FingerprintManager;
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
        }

        public bool HasTouchDevice()
        {

            try
            {
                if (MainActivity.FingerprintPermission && mFingerprintManager != null)
                {
                    return mFingerprintManager.IsHardwareDetected && mFingerprintManager.HasEnrolledFingerprints;

                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }

            return false;
        }

        /// <summary>
        /// Runs the same test as HasTouchDevice but without the try block, so an exception from the
        /// manager reaches the caller.
        /// </summary>
        public BiometricsType BiometricsType()
        {
            BiometricsType bioType = FenteRio.Data.Enumerations.BiometricsType.None;
            bioType = FenteRio.Data.Enumerations.BiometricsType.None;

            if (MainActivity.FingerprintPermission && mFingerprintManager != null)
            {
                if (mFingerprintManager.IsHardwareDetected && mFingerprintManager.HasEnrolledFingerprints)
                {
                    bioType = FenteRio.Data.Enumerations.BiometricsType.FingerPrint;
                }
            }

            return bioType;
        }

        /// <summary>
        /// Sets up the cryptography and the dialog for one fingerprint attempt. The returned task
        /// always yields false, so the outcome is not carried by the return value.
        /// </summary>
        public async Task<bool> AuthenticateUser()
        {
            if (MainActivity.FingerprintPermission && mFingerprintManager != null && mFingerprintManager.HasEnrolledFingerprints && mFingerprintManager.IsHardwareDetected)
            {
                fingerprintModule = new FingerprintModule(MainActivity.activity);
                mKeyguardManager = fingerprintModule.ProvidesKeyguardManager(MainActivity.activity);
                mKeyStore = fingerprintModule.ProvidesKeystore();
                mKeyGenerator = fingerprintModule.ProvidesKeyGenerator();
                mCipher = fingerprintModule.ProvidesCipher(mKeyStore);

                // CreateKey must run before InitCipher, which fetches the key by KEY_NAME, and
                // each call regenerates the key under the same alias.
                CreateKey();
                // When InitCipher fails, for instance after the key is invalidated by enrolment
                // changes, no dialog is shown and nothing listens.
                if (InitCipher())
                {
                    await ShowDialog();

                    // The cipher is wrapped so the fingerprint framework can authorise it, and the
                    // key's authentication requirement makes it usable only after a successful
                    // scan.
                    cryptoObject = new FingerprintManager.CryptoObject(mCipher);

                    FingerprintManager fingerprintManager = MainActivity.activity.GetSystemService("fingerprint") as FingerprintManager;
                    mFingerprintUiHelperBuilder = new FingerprintUiHelper.FingerprintUiHelperBuilder(fingerprintManager, newFragment);
                    mFingerprintUiHelper = mFingerprintUiHelperBuilder.Build(newFragment);
                    mFingerprintUiHelper.StartListening(cryptoObject);

                }

            }
            return false;
        }

        /// <summary>
        /// Shows the shared dialog under the tag novamobiledialog. It first removes any fragment
        /// already shown under that tag and adds the transaction to the back stack, and Show
        /// commits the transaction.
        /// </summary>
        public async Task ShowDialog()
        {
            FragmentTransaction ft = MainActivity.activity.FragmentManager.BeginTransaction();

            if (ft != null)
            {
                Android.App.Fragment prev = MainActivity.activity.FragmentManager.FindFragmentByTag("novamobiledialog");

                if (prev != null)
                {
                    ft.Remove(prev);
                }

                ft.AddToBackStack(null);
            }

            if (newFragment == null)
            {
                newFragment = new FingerprintDialogFragment();

                // The returned instance is discarded, and only the call's effect of storing the
                // title, content and self-reference on newFragment is used.
                newFragment.NewInstance(newFragment, PortableResources.Resources.AppResources.Login, PortableResources.Resources.AppResources.FingerprintConfirm);
                newFragment.Cancelable = false;
            }

            newFragment.Show(ft, "novamobiledialog");
        }

        public void TouchIDSetListen(bool IsListen)
        {
            // True restarts listening with the cryptoObject from the last AuthenticateUser, and
            // false dismisses the dialog and stops listening. If called before AuthenticateUser,
            // the null helper or fragment throws, the error is posted, and TouchIDStatus is not
            // reset.
            try
            {
                if (IsListen)
                {
                    mFingerprintUiHelper.StartListening(cryptoObject);
                }
                else
                {
                    newFragment.Dismiss();
                    mFingerprintUiHelper.StopListening();
                }

                App.TouchIDStatus = 0;

            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
        }

        public void CreateKey()
        {
            try
            {
                // The keystore must be loaded before keys can be generated in it or read from it.
                mKeyStore.Load(null);

                // The key serves encryption and decryption in CBC mode with PKCS7 padding and can
                // be used only after the user authenticates.
                mKeyGenerator.Init(

                  new KeyGenParameterSpec.Builder(KEY_NAME, KeyStorePurpose.Encrypt | KeyStorePurpose.Decrypt)

                  .SetBlockModes(KeyProperties.BlockModeCbc)
                  .SetUserAuthenticationRequired(true)
                  .SetEncryptionPaddings(KeyProperties.EncryptionPaddingPkcs7)
                  .Build());

                mKeyGenerator.GenerateKey();
            }
            catch (Java.Security.NoSuchAlgorithmException ex)
            {
                Tools.PostError(ex);
            }
            catch (Java.Security.InvalidAlgorithmParameterException ex2)
            {
                Tools.PostError(ex2);
            }
            catch (CertificateException ex3)
            {
                Tools.PostError(ex3);
            }
            catch (IOException ex4)
            {
                Tools.PostError(ex4);
            }
        }

        /// <summary>
        /// Returns true only when the key is found and the cipher is initialised for encryption,
        /// and each listed failure is posted and yields false.
        /// </summary>
        private bool InitCipher()
        {
            try
            {

                mKeyStore.Load(null);
                IKey key = mKeyStore.GetKey(KEY_NAME, null);
                mCipher.Init(CipherMode.EncryptMode, key);

                return true;
            }
            catch (Android.Security.Keystore.KeyPermanentlyInvalidatedException ex)
            {
                Tools.PostError(ex);
            }
            catch (KeyStoreException ex2)
            {
                Tools.PostError(ex2);
            }
            catch (CertificateException ex3)
            {
                Tools.PostError(ex3);
            }
            catch (UnrecoverableKeyException ex4)
            {
                Tools.PostError(ex4);
            }
            catch (IOException ex5)
            {
                Tools.PostError(ex5);
            }
            catch (Java.Security.NoSuchAlgorithmException ex6)
            {
                Tools.PostError(ex6);
            }
            catch (Java.Security.InvalidKeyException ex7)
            {
                Tools.PostError(ex7);
            }

            return false;
        }
    }

    public class FingerprintDialogFragment : Android.App.DialogFragment
    {
        private string title = "";
        private string content = "";

        Android.App.AlertDialog.Builder alert;
        FingerprintDialogFragment newFragment;

        public Android.Widget.TextView StatusMsg;


        public FingerprintDialogFragment NewInstance(FingerprintDialogFragment NewFragment, string Title, string Content)
        {
            title = Title;
            content = Content;
            newFragment = NewFragment;

            return new FingerprintDialogFragment();
        }


        /// <summary>
        /// Sizes the dialog to 85% of the display width and 40% of its height, which is 918 by 768
        /// on a 1080 by 1920 display.
        /// </summary>
        public override void OnStart()
        {
            base.OnStart();

            int width;
            int height;
            Android.Graphics.Point size;

            Android.Views.Display display = Dialog.Window.WindowManager.DefaultDisplay;
            size = new Android.Graphics.Point();
            display.GetSize(size);

            width = size.X;
            height = size.Y;

            Dialog.Window.SetLayout((int)(width * 0.85), (int)(height * 0.4));

        }

        public override Android.App.Dialog OnCreateDialog(Bundle savedInstanceState)
        {

            alert = new Android.App.AlertDialog.Builder(Activity);
            alert.SetTitle("   " + title);
            StatusMsg = new Android.Widget.TextView(Activity);
            StatusMsg.Text = content + "\n\n" + PortableResources.Resources.AppResources.FingerprintSensor;
            StatusMsg.TextSize = 18;

            alert.SetView(StatusMsg);
            alert.SetIcon(Resource.Drawable.fingerprint);

            // The positive button is labelled Cancel and runs the static Callback with the
            // fragment that NewInstance stored.
            alert.SetPositiveButton(PortableResources.Resources.AppResources.Cancel, (sender, e) =>
            {
                Callback(newFragment);
            });

            return alert.Create();
        }

        /// <summary>
        /// Stops the shared helper if it exists, dismisses the given fragment and resets
        /// App.TouchIDStatus to 0, posting any failure instead of throwing it.
        /// </summary>
        public static void Callback(FingerprintDialogFragment newFragment)
        {
            try
            {
                if (TouchID.mFingerprintUiHelper != null)
                {
                    TouchID.mFingerprintUiHelper.StopListening();
                }
                if (newFragment != null)
                {
                    newFragment.Dismiss();
                }
                App.TouchIDStatus = 0;
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
        }
    }

}
