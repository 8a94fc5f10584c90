/*
 * Declares biometric operations: detecting support, authenticating asynchronously, showing a
 * prompt, reporting the biometric type and toggling listening.
 */
using FenteRio.Data.Enumerations;
using System.Threading.Tasks;

namespace FenteRio.Interface
{
    public interface ITouchID
    {
        bool HasTouchDevice();
        Task<bool> AuthenticateUser();
        Task ShowDialog();
        BiometricsType BiometricsType();
        void TouchIDSetListen(bool IsListen);
    }
}
