// Stand-in for Plugin.DeviceInfo.Abstractions.IDeviceInfo of the Xam.Plugin.DeviceInfo package (not
// served here): the members the app reads.
namespace Plugin.DeviceInfo.Abstractions
{
    public interface IDeviceInfo
    {
        string Id { get; }
        string Model { get; }
        string Version { get; }
    }
}
