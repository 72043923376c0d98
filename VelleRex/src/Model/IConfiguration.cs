/*
 * Contract for device connection settings: family, connection type, port and prefix, plus default
 * setup and an initialization check.
 */
namespace VelleRex.Model
{
    public interface IConfiguration
    {
        DeviceFamily DeviceFamily { get; }

        ConnectionType ConnectionType { get; }

        int Port { get; }

        string UnpluggedPrefix { get; }

        void InitDefault();

        void CheckInitialized();
    }
}
