/*
 * Pushes a new beacon configuration to one device through a cloud service and a Bluetooth
 * connection, reporting progress in GeofenceService.UpdateBeaconStatus. OnDeviceDiscovered leads
 * to CreateSecureConfig on a pool thread, which registers the config in the cloud, fetches its
 * secure form and then runs ConnectWithDevice on the main thread. After that, connection callbacks
 * on this object apply the config, close the connection and sync the result to the cloud. The
 * device, secureConfig and deviceConnection fields carry state between these steps. Positive
 * status values mark progress and negative ones name the step that failed.
 */
using Android.Content;
using Android.OS;
using Android.Util;
using Com.Syveza.Sdk.Android.Ble.Connection;
using Com.Syveza.Sdk.Android.Cloud;
using Com.Syveza.Sdk.Android.Cloud.Api.Executor;
using Com.Syveza.Sdk.Android.Cloud.Exception;
using Com.Syveza.Sdk.Android.Cloud.Response.Paginated;
using Com.Syveza.Sdk.Android.Common.Model;
using Com.Syveza.Sdk.Android.Common.Profile;
using Java.IO;
using Java.Lang;
using Java.Util;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
namespace FenteRio.Droid.PluginsHelp
{
    /// <summary>
    /// Acts as both the connection listener and the write listener, so every device event for one
    /// run arrives on this instance.
    /// </summary>
    public class SecureConfigApplier : Java.Lang.Object, ISyvezaDeviceConnectionConnectionListener, IWriteListener
    {
        private const string TAG = "SecureConfigApplier";
        /// <summary>
        /// Created in ConnectWithDevice; ApplyConfiguration and the error and write callbacks use
        /// it, so it must be set before they run.
        /// </summary>
        public ISyvezaDeviceConnection deviceConnection;
        private ISyvezaCloud cloud;
        private Android.Content.Context context; //---fix 以下參數IDEA 警告質疑是否有使用，發現部分程式碼有使用，IDEA在部分案例有誤判
        private IRemoteBluetoothDevice device; //---fix 以下參數IDEA 警告質疑是否有使用，發現部分程式碼有使用，IDEA在部分案例有誤判
        private Config secureConfig; //---fix 以下參數IDEA 警告質疑是否有使用，發現部分程式碼有使用，IDEA在部分案例有誤判
        private Android.OS.Handler uiHandler; //---fix 以下參數IDEA 警告質疑是否有使用，發現部分程式碼有使用，IDEA在部分案例有誤判
        /// <summary>
        /// The cloud ID of the target device, used both to create the config for it and to fetch it
        /// back.
        /// </summary>
        private string uniqueID = "";

        public SecureConfigApplier(string APIKEY, string UniqueID)
        {
            uniqueID = UniqueID;
            context = MainActivity.activity;
            cloud = SyvezaCloudFactory.Create(APIKEY);
            // Bound to the main looper, so ConnectWithDevice runs on the UI thread even though the
            // config is built on a pool thread.
            uiHandler = new Android.OS.Handler(Android.OS.Looper.MainLooper);
        }

        public async void OnDeviceDiscovered(IRemoteBluetoothDevice device)
        {
            this.device = device;
            // The device is stored before queuing because ConnectWithDevice reads it later; the
            // blocking cloud calls then run on the pool.
            System.Threading.ThreadPool.QueueUserWorkItem(_ => CreateSecureConfig(false));
        }

        public async Task CreateSecureConfig(bool IsConnected)
        {
            try
            {
                Config config;
                // A shuffled config sets only that flag; otherwise the proximity UUID, major and
                // transmit power come from GeofenceService. Convert.ToUInt16 throws on text
                // outside 0 to 65535 or non-numeric text, for example "70000", which ends in the
                // last catch with status -2.
                if (GeofenceService.IsBeaconShuffled)
                {
                    config = new Config.Builder().Shuffled(true).Build();
                }
                else
                {
                    //uuid = b9407f30-f5f8-466e-aff9-25556b57fe6d
                    config = new Config.Builder()
                        .Proximity(UUID.FromString(GeofenceService.BeaconNewUUID))
                        .Major(System.Convert.ToUInt16(GeofenceService.BeaconNewMajorID)) //(0x0000) to  UINT16_MAX (0xffff) Standard: CC = 0x03F1
                        .Shuffled(false)
                        .TxPower(System.Convert.ToUInt16(GeofenceService.BeaconNewTransmissionPower))
                        .Build();
                }
                // Execute waits for the cloud; the config is created for this device ID as a
                // beacon, then the secure configs for the same ID are fetched.
                cloud.Configs().Create(config).ForDevices(uniqueID).WithType(DeviceType.Beacon).Execute();
                System.Collections.IList devConfigs = ((Configs)cloud.Configs().Secure().WithIds(uniqueID).Execute()).ConfigsList;
                // Only the first returned config is used; an empty list throws and is handled by
                // the last catch as status -2.
                secureConfig = (Config)devConfigs[0];
                // Posting, rather than calling directly, moves the Bluetooth connection onto the
                // main thread.
                uiHandler.Post(ConnectWithDevice);
            }
            catch (IOException ex)
            {
                // -1 marks an IO failure and -2 any other failure while creating the config.
                GeofenceService.UpdateBeaconStatus = -1;
                Log.Error(TAG, "IO exception: " + ex.Message);
                Tool.PostError(ex);
            }
            catch (SyvezaCloudException ex)
            {
                GeofenceService.UpdateBeaconStatus = -2;
                Log.Error(TAG, "Exception from Syveza Cloud: " + ex.Message);
                Tool.PostError(ex);
            }
            catch (System.Exception ex)
            {
                GeofenceService.UpdateBeaconStatus = -2;
                Log.Error(TAG, "Secure config not created: " + ex.Message);
                Tool.PostError(ex);
            }
        }

        private void ConnectWithDevice()
        {
            try
            {
                // This object is passed as the listener, so OnConnectionOpened, the authentication
                // callbacks and OnErrorOccured arrive here.
                deviceConnection = SyvezaDeviceConnectionFactory.Create(context, device, this);
                deviceConnection.Connect();
            }
            catch (System.Exception e)
            {
                Tool.PostError(e);
            }
        }

        public void ApplyConfiguration()
        {
            try
            {
                // Called from OnAuthenticationSuccess. This object is the write listener, so the
                // outcome comes back through OnWriteSuccess or OnWriteFailure.
                deviceConnection.ApplySecureConfig(secureConfig.SecureRequest, this);
            }
            catch (System.Exception e)
            {
                Tool.PostError(e);
            }
        }

        private void OnConfigurationApplied(Com.Syveza.Sdk.Android.Ble.Connection.WriteListenerWriteResponse response)
        {

            try
            {
                // The device's response extra and timestamp are folded into secureConfig, which
                // SyncWithCloud then sends.
                secureConfig.ApplySecureResponse(response.Extra, response.UnixTimestamp);                                        //---Excute ApplySecureConfig()

                // Syncing is queued on the pool because the cloud call waits for a reply.
                System.Threading.ThreadPool.QueueUserWorkItem(_ => SyncWithCloud());                       //---Sync Data with CLOUD


            }
            catch (System.Exception e)
            {
                Tool.PostError(e);
            }
        }

        private async Task SyncWithCloud()
        {
            try
            {
                // After a successful sync the status becomes 3 for a non-shuffled config with auto
                // punch enabled, and 4 otherwise; an IO failure gives -1 and a cloud failure -6.
                cloud.Devices().ApplySecureConfigs(secureConfig).Execute();
                Android.Util.Log.Info(TAG, "Data synchronized with Cloud");
                if (!GeofenceService.IsBeaconShuffled)
                {
                    if (GeofenceService.IsAutoPunchBeacon)
                    {
                        GeofenceService.UpdateBeaconStatus = 3; //'---Config changed then auto punch
                    }
                    else
                    {
                        GeofenceService.UpdateBeaconStatus = 4; //'---Config changed
                    }

                }
                else
                    GeofenceService.UpdateBeaconStatus = 4; //Enable scan
            }
            catch (IOException ex)
            {
                GeofenceService.UpdateBeaconStatus = -1;
                Android.Util.Log.Error(TAG, "IO exception: " + ex.Message);
                Tool.PostError(ex);
            }
            catch (SyvezaCloudException ex)
            {
                GeofenceService.UpdateBeaconStatus = -6;

                Android.Util.Log.Error(TAG, "Data not synchronized with Cloud, exception: " + ex);
                Tool.PostError(ex);
            }
        }


        public void OnAuthenticationFailure(int failureCode)
        {
            // Status -5 marks failed authentication.
            GeofenceService.UpdateBeaconStatus = -5;
            Android.Util.Log.Error(TAG, "Authentication failure: " + failureCode);
        }

        public void OnAuthenticationSuccess(IRemoteBluetoothDeviceCharacteristics characteristics)
        {
            //---Authentication ok , apply shuffle configure
            ApplyConfiguration();

        }

        public void OnCharacteristicsUpdated(IRemoteBluetoothDeviceCharacteristics characteristics)
        {
        }

        public void OnConnectionOpened()
        {
            // Status 1 marks an open connection, the first positive step.
            GeofenceService.UpdateBeaconStatus = 1;
            Android.Util.Log.Info(TAG, "Device connection opened");
        }

        public void OnDisconnected()
        {
            Android.Util.Log.Info(TAG, "Device disconnected");
        }

        public void OnErrorOccured(int errorCode)
        {
            Android.Util.Log.Error(TAG, "------------>Connection error: " + errorCode);
            // Close is called only while still connected; the status becomes -3 either way.
            if (deviceConnection.IsConnected)
            {
                deviceConnection.Close();
            }
            GeofenceService.UpdateBeaconStatus = -3;
        }

        public void OnWriteFailure(ErrorCause error)
        {
            // Status -4 marks a failed write, and the connection is then closed.
            GeofenceService.UpdateBeaconStatus = -4;
            Android.Util.Log.Error(TAG, "Config write failure, error: " + error);
            deviceConnection.Close();
        }

        public void OnWriteSuccess(Com.Syveza.Sdk.Android.Ble.Connection.WriteListenerWriteResponse writeResponse)
        {
            try
            {
                // Status 2 is set and the connection closed before the response is applied, so a
                // failure while applying it leaves the status at 2 and only reaches
                // Tool.PostError.
                GeofenceService.UpdateBeaconStatus = 2;
                Android.Util.Log.Info(TAG, "Config applied");
                deviceConnection.Close();
                OnConfigurationApplied(writeResponse);
            }
            catch (System.Exception e)
            {
                Tool.PostError(e);
            }
        }
    }
}
