/*
 * Writes a three-device list and checks that FindAllUsbDevices keeps only the two with vendor
 * 16DE, in either case, in file order.
 */
using System;
using System.IO;
using System.Linq;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.USB;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ModbusTcpUsbGatewayManager.Tests
{
    public class UsbM221EnumeratorTests
    {
        [Fact]
        public void FindsOnlyTheMakersDevices()
        {
            // Both test classes rewrite this file in the output folder, which is why test
            // parallelization is turned off for the assembly.
            File.WriteAllText(
                Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "usb-devices.txt"),
                "16DE 0005 usb#vid_16de&pid_0005#A1\n0403 6001 usb#vid_0403&pid_6001#F1\n16de 0006 usb#vid_16de&pid_0006#B2\n");

            Assert.Equal(
                new[] { "usb#vid_16de&pid_0005#A1", "usb#vid_16de&pid_0006#B2" },
                UsbM221Enumerator.FindAllUsbDevices().Select(d => d.UsbRegistryInfo.SymbolicName));
        }
    }
}
