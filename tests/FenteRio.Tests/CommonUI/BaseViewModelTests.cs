/*
 * Checks how BaseViewModel turns network results into its online flag, _terminatePage and
 * "ErrorMessage" messages. The constructor runs Forms.Init and registers TestNetworkConnection
 * before each fact. Each fact sets the double's static Fails and Connected flags first.
 * ErrorShownFor captures the message one view model sends while an action runs.
 */
using System;
using CommonUI.ViewModels;
using FenteRio.Data.Enumerations;
using FenteRio.DataAccess;
using PortableResources.Resources;
using Xamarin.Forms;
using Xunit;

namespace FenteRio.Tests.CommonUI
{
    /// <summary>
    /// The network checks and error reporting the view models rest on. The head's network service
    /// is replaced by TestNetworkConnection; the Android host stand-in provides Forms.Init.
    /// </summary>
    [Collection("Android host")]
    public class BaseViewModelTests
    {
        /// <summary>
        /// Test double of the head's INetworkConnection: reports Connected, or throws when Fails.
        /// </summary>
        public class TestNetworkConnection : INetworkConnection
        {
            /// <summary>
            /// Static so that the instance DependencyService creates reads whatever the current
            /// fact has just set.
            /// </summary>
            public static bool Connected;
            public static bool Fails;

            public bool IsConnected { get; set; }

            /// <summary>
            /// When Fails is set the check throws before IsConnected is touched, so Connected has
            /// no effect.
            /// </summary>
            public void CheckNetworkConnection()
            {
                if (Fails)
                    throw new InvalidOperationException("no connectivity service");
                IsConnected = Connected;
            }

            public bool IsNetworkChanged()
            {
                return false;
            }

            public bool ResetIPAddress(string pingUri)
            {
                return false;
            }
        }

        /// <summary>
        /// xUnit builds a new test class instance for each fact, so this setup runs before every
        /// one of them.
        /// </summary>
        public BaseViewModelTests()
        {
            Forms.Init(new Android.App.Activity(), null);
            DependencyService.Register<INetworkConnection, TestNetworkConnection>();
        }

        /// <summary>
        /// Returns the last "ErrorMessage" text sent by pViewModel during pAction, or null when it
        /// sent none.
        /// </summary>
        private static string ErrorShownFor(BaseViewModel pViewModel, Action pAction)
        {
            string shown = null;
            var subscriber = new object();
            MessagingCenter.Subscribe<BaseViewModel, string>(subscriber, "ErrorMessage", (sender, message) =>
            {
                // Filters on the sender, so messages from other view models sent during the action
                // are ignored.
                if (sender == pViewModel)
                    shown = message;
            });
            try
            {
                pAction();
            }
            finally
            {
                // Unsubscribing in finally stops this subscriber from catching messages in later
                // facts, even when the action throws.
                MessagingCenter.Unsubscribe<BaseViewModel, string>(subscriber, "ErrorMessage");
            }
            return shown;
        }

        [Fact]
        public void CheckNetworkConnection_CountsAFailingCheckAsOffline()
        {
            TestNetworkConnection.Fails = true;
            // Connected is true here, so a false result can only come from the thrown exception
            // being counted as offline.
            TestNetworkConnection.Connected = true;

            Assert.False(new BaseViewModel().CheckNetworkConnection());
        }

        [Fact]
        public void CheckNetworkStatus_OfflineTerminatesThePageWithTheNetworkError()
        {
            TestNetworkConnection.Fails = false;
            TestNetworkConnection.Connected = false;
            var viewModel = new BaseViewModel();

            string shown = ErrorShownFor(viewModel, () => viewModel.CheckNetworkStatus());

            Assert.True(viewModel._terminatePage);
            Assert.Equal(AppResources.NetworkError, shown);
        }

        [Fact]
        public void CheckNetworkStatus_OnlineKeepsThePage()
        {
            TestNetworkConnection.Fails = false;
            TestNetworkConnection.Connected = true;
            // Starting with _terminatePage set shows that an online check clears it, rather than
            // just leaving it false.
            var viewModel = new BaseViewModel { _terminatePage = true };

            string shown = ErrorShownFor(viewModel, () => viewModel.CheckNetworkStatus());

            Assert.False(viewModel._terminatePage);
            Assert.Null(shown);
        }

        [Fact]
        public void DisplayError_ConnectionErrorShowsTheNetworkError()
        {
            var viewModel = new BaseViewModel();

            string shown = ErrorShownFor(viewModel, () => viewModel.DisplayError(ErrorCodes.CONNECTION_ERROR));

            Assert.Equal(AppResources.NetworkError, shown);
        }
    }
}
