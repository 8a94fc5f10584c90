/*
 * Pushes a new beacon configuration to one device through a fixed chain of cloud and Bluetooth
 * steps, and reports progress through GeofenceService.UpdateBeaconStatus. OnDeviceDiscovered keeps
 * the device. CreateSecureConfig, on a pool thread, registers the config in the cloud and fetches
 * its secure form, and the connection is then opened on the main thread. Authentication success
 * triggers ApplyConfiguration. A successful write closes the connection and folds the device's
 * reply into the config, and SyncWithCloud reports the applied config to the cloud. Statuses 1 to
 * 4 mark progress, and negative values mark failures.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Com.Syveza.Sdk.Android.Ble.Connection;
using Com.Syveza.Sdk.Android.Ble.Exception;
using Com.Syveza.Sdk.Android.Cloud;
using Com.Syveza.Sdk.Android.Cloud.Api.Executor;
using Com.Syveza.Sdk.Android.Common.Model;
using Com.Syveza.Sdk.Android.Common.Profile;
using NorbeRo.Droid;
using Android.OS;
using Android.App;
using Android.Content;
using Android.Util;
using FenteRio.DataAccess;
using System.Collections;

namespace NorbeRo.Droid.PluginsHelp
{
    public class SecureConfigApplier: Java.Lang.Object, ISyvezaDeviceConnectionConnectionListener, IWriteListener
    {
        private const string TAG = "SecureConfigApplier";

        /// <summary>
        /// Created in ConnectWithDevice. ApplyConfiguration and the error and write callbacks use
        /// it, so they can only run after a connection attempt.
        /// </summary>
        public ISyvezaDeviceConnection deviceConnection;

        private ISyvezaCloud cloud;
        private Context context;
        private IRemoteBluetoothDevice device;
        /// <summary>
        /// The first secure config fetched for the device. It carries the SecureRequest that is
        /// written to the beacon and, after ApplySecureResponse, the state that is synced back to
        /// the cloud.
        /// </summary>
        private Config secureConfig;
        private Handler uiHandler;
        string uniqueID = "";

        public SecureConfigApplier(string APIKEY,string UniqueID)
        {
            uniqueID = UniqueID;
            context = MainActivity.activity;
            cloud = SyvezaCloudFactory.Create(APIKEY);
            // Bound to the main looper and used to move the connection step off the pool thread.
            uiHandler = new Handler(Looper.MainLooper);
        }

        public async void OnDeviceDiscovered(IRemoteBluetoothDevice device)
        {
            this.device = device;
            // The cloud calls in CreateSecureConfig wait on Execute results, so they run on a pool
            // thread instead of the caller's thread.
            ThreadPool.QueueUserWorkItem((state) => {


                CreateSecureConfig(false);


            });
        }

        public async Task CreateSecureConfig(bool IsConnected)
        {
            try
            {
                Config config;
                // A shuffled beacon needs only the shuffle flag. Otherwise proximity UUID, major
                // and TX power come from GeofenceService, and Convert.ToUInt16 throws on values
                // above 65535, which the general catch clause here handles.
                if (GeofenceService.IsBeaconShuffled)
                    config = new Config.Builder()
                        .Shuffled(true)
                        .Build();
                else
                    config = new Config.Builder()
                        .Proximity(Java.Util.UUID.FromString(GeofenceService.BeaconNewUUID))
                        .Major(Convert.ToUInt16(GeofenceService.BeaconNewMajorID))
                        .Shuffled(false)
                        .TxPower(Convert.ToUInt16(GeofenceService.BeaconNewTransmissionPower))
                        .Build();

                ((RequestExecutor)cloud.Configs().Create(config).ForDevices(uniqueID).WithType(Com.Syveza.Sdk.Android.Common.Model.DeviceType.Beacon)).Execute();

                // Reads back the config just created, from the secure configs for the same device
                // id, as a paginated list.
                IList configs = ((Com.Syveza.Sdk.Android.Cloud.Response.Paginated.Configs)((RequestExecutor)cloud.Configs().Secure().WithIds(uniqueID)).Execute()).ConfigsList;
                // Assumes the cloud returned at least one secure config for this device. An empty
                // list throws and is handled by the general catch clause.
                secureConfig = (Config)configs[0];

                // Connecting is posted to the main thread. This method returns before the
                // connection opens, and later steps arrive through the listener callbacks.
                uiHandler.Post(ConnectWithDevice);

                return;
            }
            catch (Java.IO.IOException e)
            {
                GeofenceService.UpdateBeaconStatus = -1;
                Log.Error(TAG, "IO exception: " + e.Message);
                Tools.PostError(e, "");
            }
            catch (Com.Syveza.Sdk.Android.Cloud.Exception.SyvezaCloudException e)
            {
                GeofenceService.UpdateBeaconStatus = -2;
                Log.Error(TAG, "Exception from Syveza Cloud: " + e.Message);
                Tools.PostError(e, "");
            }
            catch (Exception e)
            {
                GeofenceService.UpdateBeaconStatus = -2;
                Log.Error(TAG, "Secure config not created: " + e.Message);
                Tools.PostError(e, "");
            }
            
        }

        private void ConnectWithDevice()
        {
            try
            {
                // This instance is passed as the connection listener, so OnConnectionOpened,
                // OnAuthenticationSuccess and the error callbacks below are called for this
                // device.
                deviceConnection = SyvezaDeviceConnectionFactory.Create(context, device, this);
                deviceConnection.Connect();
            }
            catch (Exception e)
            {
                Tools.PostError(e, "");
            }
        }

        public void ApplyConfiguration()
        {
            try
            {
                // This instance is also passed as the write listener, so OnWriteSuccess or
                // OnWriteFailure follows.
                deviceConnection.ApplySecureConfig(secureConfig.SecureRequest, this);
            }
            catch (Exception e)
            {
                Tools.PostError(e, "");
            }
        }

        private void OnConfigurationApplied(WriteListenerWriteResponse response)
        {
            try
            {
                // The device's reply and its timestamp are folded into secureConfig before the
                // sync. The cloud call again goes to a pool thread.
                secureConfig.ApplySecureResponse(response.Extra, response.UnixTimestamp);
                ThreadPool.QueueUserWorkItem((state) => {


                    SyncWithCloud();


                });
            }
            catch (Exception e)
            {
                Tools.PostError(e, "");
            }
        }

        async Task SyncWithCloud()
        {
            try
            {
                ((RequestExecutor)cloud.Devices().ApplySecureConfigs(secureConfig)).Execute();
                Log.Info(TAG, "Data synchronized with Cloud");

                // Status 3 is set only for a non-shuffled auto-punch beacon. Every other
                // successful sync sets 4.
                if (GeofenceService.IsBeaconShuffled == false)
                {
                    if (GeofenceService.IsAutoPunchBeacon)
                        GeofenceService.UpdateBeaconStatus = 3;
                    else
                        GeofenceService.UpdateBeaconStatus = 4;
                } else
                    GeofenceService.UpdateBeaconStatus = 4;
                return;
            }
            catch (Java.IO.IOException e)
            {
                GeofenceService.UpdateBeaconStatus = -1;
                Log.Error(TAG, "IO exception: " + e.Message);
                Tools.PostError(e, "");
            }
            catch (Com.Syveza.Sdk.Android.Cloud.Exception.SyvezaCloudException e)
            {
                GeofenceService.UpdateBeaconStatus = -6;
                Log.Error(TAG, "Data not synchronized with Cloud, exception: " + e);
                Tools.PostError(e, "");
            }
            
        }

        public void OnAuthenticationFailure(int failureCode)
        {
            GeofenceService.UpdateBeaconStatus = -5;
            Log.Error(TAG, "Authentication failure: " + failureCode);
        }

        public void OnAuthenticationSuccess(IRemoteBluetoothDeviceCharacteristics characteristics)
        {
            // Writing starts only after the device has authenticated the connection.
            ApplyConfiguration();
        }

        public void OnCharacteristicsUpdated(IRemoteBluetoothDeviceCharacteristics characteristics)
        {

        }

        public void OnConnectionOpened()
        {
            GeofenceService.UpdateBeaconStatus = 1;
            Log.Info(TAG, "Device connection opened");
        }

        public void OnDisconnected()
        {
            Log.Info(TAG, "Device disconnected");
        }

        public void OnErrorOccured(int errorCode)
        {
            Log.Error(TAG, "------------>Connection error: " + errorCode);
            // The connection is closed only when it is still open, and the status is set to -3
            // either way.
            if (deviceConnection.IsConnected)
            {
                deviceConnection.Close();
            }
            GeofenceService.UpdateBeaconStatus = -3;
        }



        public void OnWriteFailure(ErrorCause error)
        {
            GeofenceService.UpdateBeaconStatus = -4;
            Log.Error(TAG, "Config write failure, error: " + error);
            deviceConnection.Close();
        }

        public void OnWriteSuccess(WriteListenerWriteResponse writeResponse)
        {
            try
            {
                GeofenceService.UpdateBeaconStatus = 2;
                Log.Info(TAG, "Config applied");
                // The connection is closed before the response is processed, so the cloud sync
                // runs with no Bluetooth link open.
                deviceConnection.Close();
                OnConfigurationApplied(writeResponse);
            }
            catch (Exception e)
            {
                Tools.PostError(e, "");
            }
        }
    }
}
