using System;
using System.Runtime.InteropServices;
using System.Text;

namespace LI_Communicator
{
    /// <summary>
    /// Calls into the CP210x bridge's manufacturing library; each call returns its status code.
    /// </summary>
    static class CPPDLLWrapper
    {
        private const String dllName = "CP210xManufacturing.dll";

        [DllImport(dllName, EntryPoint = "CP210x_GetNumDevices")]
        public static extern int getNumDevices(ref uint numDevices);

        [DllImport(dllName, EntryPoint = "CP210x_Open")]
        public static extern int open(uint deviceNum, ref IntPtr handle);

        [DllImport(dllName, EntryPoint = "CP210x_GetDeviceVid")]
        public static extern int getDeviceVid(IntPtr handle, ref ushort vid);

        [DllImport(dllName, EntryPoint = "CP210x_GetDevicePid")]
        public static extern int getDevicePid(IntPtr handle, ref ushort pid);

        /// <summary>
        /// Reads the serial number into serialNum; convertToASCII asks for ASCII text.
        /// </summary>
        [DllImport(dllName, EntryPoint = "CP210x_GetDeviceSerialNumber")]
        public static extern int getSerialNum(IntPtr handle, StringBuilder serialNum, ref byte length, bool convertToASCII);

        [DllImport(dllName, EntryPoint = "CP210x_Close")]
        public static extern int close(IntPtr handle);
    }
}
