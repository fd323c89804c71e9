/*
 * Finds the COM port name of a USB device. It reads the device's VID, PID and serial number
 * through CPPDLLWrapper, then looks up the PortName value under that device's USB enumeration key
 * in the local-machine registry. The constructor runs the device read before the registry lookup
 * because the lookup builds its key paths from the values the device read stored. VID, PID and the
 * result are static, so every instance shares them and each new instance overwrites them, while
 * the serial number belongs to each instance.
 */
using System;
using System.IO.Ports;
using System.Text;

namespace LI_Communicator
{
    class RegistryAccess
    {
        public static String deviceVid = "";
        public static String devicePid = "";
        public static String registryValue = "";

        private String deviceSerialNum = "";
        private IntPtr devRef = IntPtr.Zero;
        public RegistryAccess()
        {
            getDeviceInfo();
            getRegistryValue();
        }

        public void getDeviceInfo()
        {
            try
            {
                uint numDevices = 0;
                CPPDLLWrapper.getNumDevices(ref numDevices);
                // This opens the device at index 0, and devRef receives the handle that the reads
                // below and the close call use.
                CPPDLLWrapper.open(0, ref devRef);

                // Read VID
                ushort deviceVidTemp = 0;
                CPPDLLWrapper.getDeviceVid(devRef, ref deviceVidTemp);
                // Format "X" gives uppercase hex with no leading zeros, so 1240 becomes "4D8".
                deviceVid = deviceVidTemp.ToString("X");

                // Read PID
                ushort devicePidTemp = 0;
                CPPDLLWrapper.getDevicePid(devRef, ref devicePidTemp);
                devicePid = devicePidTemp.ToString("X");

                // Read Serial Number
                StringBuilder deviceSerialTemp = new StringBuilder();
                byte deviceSerialNumLen = 0;

                CPPDLLWrapper.getSerialNum(devRef, deviceSerialTemp, ref deviceSerialNumLen, true);
                deviceSerialNum = deviceSerialTemp.ToString();

                // If any call above throws, the handle is not closed here and the fields keep
                // whatever they held before.
                CPPDLLWrapper.close(devRef);
            }
            catch (Exception) { }
        }

        public void getRegistryValue()
        {
            String baseKey = @"HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\Enum\USB\";
            String vidpidSN_mi00_path;
            String vidpidSN_path;

            // This is the first candidate path, with an "&Mi_00" suffix on the VID/PID part and
            // "_00" after the serial number.
            vidpidSN_mi00_path = "VID_" + deviceVid + "&" + "PID_" + devicePid + @"&Mi_00\" + deviceSerialNum + @"_00\Device Parameters\";
            vidpidSN_path = "VID_" + deviceVid + "&" + "PID_" + devicePid + @"\" + deviceSerialNum + @"\Device Parameters\";

            registryValue = null;
            try
            {
                // Registry.GetValue returns null both when the key is missing and when PortName is
                // absent, and that null triggers the fallback to the plain path.
                registryValue = (String)Microsoft.Win32.Registry.GetValue(baseKey + vidpidSN_mi00_path, "PortName", null);

                if (registryValue == null)
                    registryValue = (String)Microsoft.Win32.Registry.GetValue(baseKey + vidpidSN_path, "PortName", null);
            }
            catch (Exception)
            {
                try
                {
                    // If the first lookup threw, only the plain path is tried; if that also fails,
                    // registryValue stays null.
                    registryValue = (String)Microsoft.Win32.Registry.GetValue(baseKey + vidpidSN_path, "PortName", null);
                }
                catch (Exception) { }
            }
        }
    }
}
