using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.ServiceModel;
using JaldeMex.Automation.SoMachineBasic.Communication.ModbusTcpUsbGatewayManager.FacadeGatewayServiceReference;
using JaldeMex.Automation.SoMachineBasic.Communication.ModbusTcpUsbGatewayManager.LauncherDebuggerServiceReference;
using Xunit;

namespace ModbusTcpUsbGatewayManager.Tests
{
    /// <summary>
    /// The program's contracts, at the addresses of the program's configuration, against the gateway
    /// stand-in. Mono's WCF looks a configured contract up by scanning every type of the program's
    /// assembly, which fails on its WPF types, so the channels are built here from those addresses
    /// rather than by the client classes, which do the same on .NET Framework.
    /// </summary>
    public class GatewayClientsTests
    {
        /// <summary>
        /// A fixed port, which is safe from the assembly's other tests only because test
        /// parallelization is turned off for the assembly.
        /// </summary>
        private const int ModbusPort = 15020;

        /// <summary>
        /// Takes the address that the program's configuration gives contract T and builds a channel
        /// with no security; null callbacks gives a plain channel, otherwise a duplex channel whose
        /// callbacks go to that object.
        /// </summary>
        private static T Open<T>(Callbacks callbacks)
        {
            EndpointAddress address = new EndpointAddress(Gateway.GatewayService.ProgramEndpoints()[typeof(T)]);
            NetTcpBinding binding = new NetTcpBinding(SecurityMode.None);
            return callbacks == null
                ? ChannelFactory<T>.CreateChannel(binding, address)
                : DuplexChannelFactory<T>.CreateChannel(new InstanceContext(callbacks), binding, address);
        }

        /// <summary>
        /// Callbacks run on WCF threads rather than a synchronization context and may overlap, so
        /// each one only adds to the thread-safe queue.
        /// </summary>
        [CallbackBehavior(UseSynchronizationContext = false, ConcurrencyMode = ConcurrencyMode.Multiple)]
        private class Callbacks : IFacadeGatewayServiceCallback, ILauncherDebuggerDuplexCallback
        {
            public readonly BlockingCollection<object> Received = new BlockingCollection<object>();

            public void NumberConnectedClientsUpdated(int numberConnectedClients) { Received.Add(numberConnectedClients); }
            public void FrameSent(string frame) { Received.Add("sent " + frame); }
            public void FrameReceived(string frame) { Received.Add("received " + frame); }
            public void SendNotification(OperationResponse result) { Received.Add(result); }
            public void SetNewLauncherApplicationConnected(Guid launcherId) { Received.Add(launcherId); }
            public void SetLauncherApplicationDisconnected(Guid launcherId) { Received.Add("quit " + launcherId); }

            /// <summary>
            /// Takes the oldest callback, waiting up to ten seconds, and fails with "no callback"
            /// if none comes; each call consumes one item, so one missing call shifts every later
            /// assertion.
            /// </summary>
            public object Next()
            {
                object item;
                Assert.True(Received.TryTake(out item, TimeSpan.FromSeconds(10)), "no callback");
                return item;
            }
        }

        [Fact]
        public void ClientsReachTheGateway()
        {
            // Two device lines, so the netmanage call below answers for two devices, and the
            // second name, m221-b, is the one asked for by symbolic name.
            File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "usb-devices.txt"), "16DE 0005 m221-a\n16DE 0006 m221-b\n");
            Gateway.Launchers launchers = new Gateway.Launchers();
            Gateway.GatewayService service = Gateway.Program.Start(launchers, ModbusPort);
            try
            {
                Callbacks callbacks = new Callbacks();
                IFacadeGatewayService facade = Open<IFacadeGatewayService>(callbacks);
                facade.Connect();
                // Connect is first answered with the Modbus client count, 0 before any socket is
                // open; the socket below raises it to 1.
                Assert.Equal(0, callbacks.Next());

                using (TcpClient modbus = new TcpClient("localhost", ModbusPort))
                {
                    Assert.Equal(1, callbacks.Next());
                    // A Modbus TCP request: transaction 7, protocol 0, length 6 covering the six
                    // bytes after it, unit 1, function 3, start 0, count 2.
                    byte[] request = { 0, 7, 0, 0, 0, 6, 1, 3, 0, 0, 0, 2 };
                    modbus.GetStream().Write(request, 0, request.Length);
                    byte[] answer = new byte[9];
                    Assert.Equal(9, modbus.GetStream().Read(answer, 0, 9));
                    // An exception response: function 3 with its high bit set gives 0x83, followed
                    // by 0x0B, and length 3 counts unit, function and code.
                    Assert.Equal(new byte[] { 0, 7, 0, 0, 0, 3, 1, 0x83, 0x0B }, answer);
                    // The frames come back as callbacks in hyphenated hex, the request before the
                    // answer.
                    Assert.Equal("sent 00-07-00-00-00-06-01-03-00-00-00-02", callbacks.Next());
                    Assert.Equal("received 00-07-00-00-00-03-01-83-0B", callbacks.Next());
                }

                // Disposing the socket brings the client count back to 0.
                Assert.Equal(0, callbacks.Next());

                INetManageService netManage = Open<INetManageService>(null);
                // With no name there is one entry per listed device; by symbolic name, m221-b
                // answers 0x41 with its high bit set, 0xC1, followed by 0x0B.
                Assert.Equal(2, netManage.ExecuteNetmanageService(new byte[] { 0x41, 1 }).Count);
                Dictionary<string, byte[]> bySymbolic = netManage.ExecuteNetmanageServiceBySymbolic("m221-b", new byte[] { 0x41, 1 });
                Assert.Equal(new byte[] { 0xC1, 0x0B }, bySymbolic.Single(r => r.Key == "m221-b").Value);
                ((ICommunicationObject)netManage).Close();

                ILauncherDebuggerDuplex launcher = Open<ILauncherDebuggerDuplex>(callbacks);
                launcher.Connect();
                // Execute prints the new launcher's id, and the connected duplex client is told
                // the same id.
                Guid launcherId = Guid.Parse(launchers.Execute("launcher"));
                Assert.Equal(launcherId, callbacks.Next());
                // The words are launcher id, project file and device type; the printed id names
                // the new tool instance, which create marks dirty.
                Guid smbId = Guid.Parse(launchers.Execute("create " + launcherId + " a.smbp TM221CE16R"));
                CreateProjectResult created = Assert.IsType<CreateProjectResult>(callbacks.Next());
                Assert.Equal(new object[] { ResponseCode.OK, launcherId, smbId, "a.smbp" }, new object[] { created.ResponseCode, created.SoMachineOneGuid, created.SoMachineBasicGuid, created.ProjectFileFullPath });
                // saveall reports Saved for each of the launcher's instances and clears their
                // dirty flag, which the IsDirty false checked below relies on.
                launchers.Execute("saveall " + launcherId);
                Assert.Equal(SavingStatus.Saved, Assert.IsType<SaveProjectsResult>(callbacks.Next()).SmbSavingStatus[smbId]);

                // As the program does, the lists come through a channel that is not connected: on
                // Mono, a connected channel's answers can be taken for a callback's answer.
                ILauncherDebuggerDuplex lists = Open<ILauncherDebuggerDuplex>(new Callbacks());
                Assert.True(lists.IsAlive());
                Assert.Equal(launcherId, lists.GetLauncherApplications().Single());
                SoMachineBasicApp app = lists.GetSmbLauncherAssociations()[smbId];
                Assert.Equal(new object[] { launcherId, "TM221CE16R", false }, new object[] { app.SoMachineId, app.DeviceType, app.IsDirty });
                // Abort drops each channel at once, without the closing exchange with the service
                // that Close would make.
                foreach (object channel in new object[] { lists, launcher, facade })
                {
                    ((ICommunicationObject)channel).Abort();
                }
            }
            finally
            {
                service.Close();
            }
        }
    }
}
