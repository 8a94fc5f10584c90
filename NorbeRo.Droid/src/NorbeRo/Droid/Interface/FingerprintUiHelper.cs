/*
 * Wraps Android's FingerprintManager for the fingerprint dialog. The nested builder holds the
 * manager, and Build pairs it with one dialog fragment. StartListening opens an authentication
 * under a fresh cancellation signal, and the sensor's callbacks then write to that fragment and to
 * App.TouchIDStatus. StopListening cancels any authentication still open. Success clears the
 * signal itself, so a stop after success has nothing to cancel.
 */
using Android.Hardware.Fingerprints;
using Android.OS;
using CommonUI;

namespace NorbeRo.Droid.Interface
{
    /// <summary>
    /// Listens to the fingerprint sensor for TouchID while its dialog shows. App.TouchIDStatus is 1
    /// while listening and 2 once the finger is recognised, which the passcode page's timer waits
    /// for; a finger not recognised is told in the dialog, which keeps listening.
    /// </summary>
    public class FingerprintUiHelper : FingerprintManager.AuthenticationCallback
    {
        private readonly FingerprintManager mFingerprintManager;
        private readonly FingerprintDialogFragment mFragment;
        private CancellationSignal mCancellationSignal;

        private FingerprintUiHelper(FingerprintManager fingerprintManager, FingerprintDialogFragment fragment)
        {
            mFingerprintManager = fingerprintManager;
            mFragment = fragment;
        }

        public bool IsFingerprintAuthAvailable
        {
            get { return mFingerprintManager.IsHardwareDetected && mFingerprintManager.HasEnrolledFingerprints; }
        }

        public void StartListening(FingerprintManager.CryptoObject cryptoObject)
        {
            // With no sensor or no enrolled finger, nothing is started and App.TouchIDStatus keeps
            // its previous value.
            if (!IsFingerprintAuthAvailable)
            {
                return;
            }

            // Each start gets its own signal, because a signal stays cancelled once Cancel has
            // been called on it.
            mCancellationSignal = new CancellationSignal();
            App.TouchIDStatus = 1;
            // The flags are 0 and the handler is null, so the callbacks below arrive on the main
            // looper.
            mFingerprintManager.Authenticate(cryptoObject, mCancellationSignal, 0, this, null);
        }

        public void StopListening()
        {
            if (mCancellationSignal != null)
            {
                mCancellationSignal.Cancel();
                // Clearing the field makes a second StopListening do nothing.
                mCancellationSignal = null;
            }
        }

        public override void OnAuthenticationSucceeded(FingerprintManager.AuthenticationResult result)
        {
            // The operation has already ended, so the signal is dropped rather than cancelled.
            mCancellationSignal = null;
            mFragment.Dismiss();
            App.TouchIDStatus = 2;
        }

        public override void OnAuthenticationFailed()
        {
            if (mFragment.StatusMsg != null)
            {
                mFragment.StatusMsg.Text = "Fingerprint not recognized. Try again.";
            }
        }

        public class FingerprintUiHelperBuilder
        {
            private readonly FingerprintManager mFingerPrintManager;

            public FingerprintUiHelperBuilder(FingerprintManager fingerprintManager, FingerprintDialogFragment fragment)
            {
                mFingerPrintManager = fingerprintManager;
            }

            public FingerprintUiHelper Build(FingerprintDialogFragment fragment)
            {
                // The helper gets the fragment passed here, not the one passed to the builder's
                // constructor.
                return new FingerprintUiHelper(mFingerPrintManager, fragment);
            }
        }
    }
}
