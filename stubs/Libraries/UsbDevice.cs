// Stand-in for the LibUsbDotNet library (not served by any package registry here). USB controllers
// can't be had on these machines, so the attached devices are read from the text file
// usb-devices.txt in the running program's folder, one device a line: vendor id and product id in
// hex, then the symbolic name. No file means no devices.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace LibUsbDotNet
{
    /// <summary>
    /// An opened USB device.
    /// </summary>
    public class UsbDevice
    {
        private const string DeviceListFileName = "usb-devices.txt";

        internal UsbDevice(UsbRegistry registry)
        {
            UsbRegistryInfo = registry;
        }

        public UsbRegistry UsbRegistryInfo { get; private set; }

        /// <summary>
        /// The devices attached to this PC, as listed in usb-devices.txt.
        /// </summary>
        public static List<UsbRegistry> AllDevices
        {
            get
            {
                string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DeviceListFileName);
                if (!File.Exists(path))
                {
                    return new List<UsbRegistry>();
                }

                return File.ReadAllLines(path)
                    .Where(line => line.Trim().Length > 0)
                    .Select(line => line.Trim().Split(new[] { ' ', '\t' }, 3, StringSplitOptions.RemoveEmptyEntries))
                    .Select(fields => new UsbRegistry(
                        int.Parse(fields[0], NumberStyles.HexNumber, CultureInfo.InvariantCulture),
                        int.Parse(fields[1], NumberStyles.HexNumber, CultureInfo.InvariantCulture),
                        fields[2].Trim()))
                    .ToList();
            }
        }
    }

    /// <summary>
    /// One attached device as the system lists it.
    /// </summary>
    public class UsbRegistry
    {
        internal UsbRegistry(int vid, int pid, string symbolicName)
        {
            Vid = vid;
            Pid = pid;
            SymbolicName = symbolicName;
        }

        public int Vid { get; private set; }

        public int Pid { get; private set; }

        public string SymbolicName { get; private set; }

        public bool Open(out UsbDevice usbDevice)
        {
            usbDevice = new UsbDevice(this);
            return true;
        }
    }
}
