using System.Collections.Generic;
using LibUsbDotNet;

namespace JaldeMex.Automation.SoMachineBasic.Common.CommonCore.USB
{
    /// <summary>
    /// Finds the controllers attached to this PC over USB.
    /// </summary>
    public static class UsbM221Enumerator
    {
        /// <summary>
        /// USB vendor id of the controllers' maker.
        /// </summary>
        private const int VendorId = 0x16DE;

        /// <summary>
        /// Every attached device of the controllers' maker, opened; other vendors' devices are left
        /// out.
        /// </summary>
        public static List<UsbDevice> FindAllUsbDevices()
        {
            List<UsbDevice> devices = new List<UsbDevice>();
            foreach (UsbRegistry registry in UsbDevice.AllDevices)
            {
                UsbDevice device;
                if (registry.Vid == VendorId && registry.Open(out device))
                {
                    devices.Add(device);
                }
            }

            return devices;
        }
    }
}
