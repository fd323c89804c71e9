using System;
using System.IO;
using Microsoft.Win32;

namespace LI_Communicator
{
    /// <summary>
    /// Empty folders, and simulated bridges with their PortName in Mono's registry.
    /// </summary>
    static class TestSetup
    {
        public static String createFolder()
        {
            String dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// Attaches the stand-in's bridge, given as VID:PID:SERIAL, or none when device is null.
        /// </summary>
        public static void attachDevice(String device)
        {
            Environment.SetEnvironmentVariable("CP210X_DEVICE", device);
        }

        /// <summary>
        /// Writes PortName into the Device Parameters key under Enum\USB\usbKey.
        /// </summary>
        public static void addPortName(String usbKey, String portName)
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SYSTEM\CurrentControlSet\Enum\USB\" + usbKey + @"\Device Parameters"))
            {
                key.SetValue("PortName", portName);
            }
        }
    }
}
