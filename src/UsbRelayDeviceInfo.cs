/*
 * Describes one USB relay device as a sequential record for native interop, with both strings
 * marshaled as ANSI C strings.
 */
using System;
using System.Runtime.InteropServices;

namespace PhotoNormClient
{
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public class UsbRelayDeviceInfo
    {
        [MarshalAs(UnmanagedType.LPStr)] public string SerialNumber;
        [MarshalAs(UnmanagedType.LPStr)] public string DevicePath;
        public UsbRelayDeviceType Type;
        /// <summary>
        /// Reference of the same type, so records can form a chain ending at null.
        /// </summary>
        public UsbRelayDeviceInfo Next;
    }
}
