// Part of the gateway stand-in (see Program.cs): the WCF services that the program connects to.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using System.Threading;
using System.Threading.Tasks;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.USB;
using JaldeMex.Automation.SoMachineBasic.Communication.ModbusTcpUsbGatewayManager.FacadeGatewayServiceReference;
using JaldeMex.Automation.SoMachineBasic.Communication.ModbusTcpUsbGatewayManager.LauncherDebuggerServiceReference;

namespace Gateway
{
    /// <summary>
    /// Serves the facade, netmanage and launcher contracts to the connected programs, and sends
    /// them their callbacks from a queue of its own, off the operation that a program waits on.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class GatewayService : IFacadeGatewayService, INetManageService, ILauncherDebuggerDuplex
    {
        private const int MonoCallbackDelay = 300;
        private static readonly bool OnMono = Type.GetType("Mono.Runtime") != null;
        private readonly List<IFacadeGatewayServiceCallback> _facadeClients = new List<IFacadeGatewayServiceCallback>();
        private readonly List<ILauncherDebuggerDuplexCallback> _launcherClients = new List<ILauncherDebuggerDuplexCallback>();
        private readonly BlockingCollection<Action> _callbacks = new BlockingCollection<Action>();
        private readonly Launchers _launchers;
        private ServiceHost _host;
        private int _numberConnectedClients;

        public GatewayService(Launchers launchers)
        {
            _launchers = launchers;
            Thread sender = new Thread(() =>
            {
                foreach (Action callback in _callbacks.GetConsumingEnumerable())
                {
                    callback();
                }
            });
            sender.IsBackground = true;
            sender.Start();
        }

        /// <summary>
        /// The addresses of the client endpoints in the program's configuration, by contract.
        /// </summary>
        public static Dictionary<Type, Uri> ProgramEndpoints()
        {
            Type[] contracts = { typeof(IFacadeGatewayService), typeof(INetManageService), typeof(ILauncherDebuggerDuplex) };
            Configuration configuration = ConfigurationManager.OpenExeConfiguration(typeof(IFacadeGatewayService).Assembly.Location);
            return ServiceModelSectionGroup.GetSectionGroup(configuration).Client.Endpoints.Cast<ChannelEndpointElement>().ToDictionary(
                endpoint => contracts.Single(c => c.GetCustomAttributes(typeof(ServiceContractAttribute), false)
                    .Cast<ServiceContractAttribute>().Single().ConfigurationName == endpoint.Contract),
                endpoint => endpoint.Address);
        }

        /// <summary>
        /// Opens the services at the addresses of the program's configuration, and returns them.
        /// </summary>
        public IEnumerable<Uri> Open()
        {
            _host = new ServiceHost(this);
            foreach (KeyValuePair<Type, Uri> endpoint in ProgramEndpoints())
            {
                _host.AddServiceEndpoint(endpoint.Key, new NetTcpBinding(SecurityMode.None), endpoint.Value);
            }

            _host.Open();
            return _host.Description.Endpoints.Select(e => e.Address.Uri).ToList();
        }

        public void Close()
        {
            _host.Abort();
        }

        /// <summary>
        /// Queues a call to every program connected to the facade.
        /// </summary>
        public void SendToFacadeClients(Action<IFacadeGatewayServiceCallback> call)
        {
            Send(_facadeClients, call);
        }

        /// <summary>
        /// Queues a call to every program connected to the launcher service.
        /// </summary>
        public void SendToLauncherClients(Action<ILauncherDebuggerDuplexCallback> call)
        {
            Send(_launcherClients, call);
        }

        public void NumberConnectedClientsChanged(int numberConnectedClients)
        {
            _numberConnectedClients = numberConnectedClients;
            SendToFacadeClients(c => c.NumberConnectedClientsUpdated(numberConnectedClients));
        }

        /// <summary>
        /// Queues a call to every program of the list, or to the one program named.
        /// </summary>
        private void Send<T>(List<T> clients, Action<T> call, T onlyTo = null) where T : class
        {
            _callbacks.Add(() =>
            {
                T[] current;
                lock (clients)
                {
                    current = onlyTo != null ? new[] { onlyTo } : clients.ToArray();
                }

                foreach (T client in current)
                {
                    Task delivery = Task.Run(() => call(client));
                    delivery.ContinueWith(
                        failed =>
                        {
                            // A program that can't be reached is dropped.
                            Exception ex = failed.Exception.InnerException;
                            if (!(OnMono && ex is TimeoutException))
                            {
                                Console.WriteLine("Dropped a program: {0}", ex.Message);
                                Remove(clients, client);
                            }
                        },
                        TaskContinuationOptions.OnlyOnFaulted);

                    // Mono's WCF hands the answer of a callback to the caller late or never, so there
                    // the next callback goes once this one has had time to leave.
                    Task.WaitAny(new[] { delivery }, OnMono ? MonoCallbackDelay : Timeout.Infinite);
                }
            });
        }

        private static T Add<T>(List<T> clients)
        {
            T client = OperationContext.Current.GetCallbackChannel<T>();
            ICommunicationObject channel = (ICommunicationObject)client;
            channel.Closed += (sender, e) => Remove(clients, client);
            channel.Faulted += (sender, e) => Remove(clients, client);
            lock (clients)
            {
                clients.Add(client);
            }

            return client;
        }

        private static bool Remove<T>(List<T> clients, T client)
        {
            lock (clients)
            {
                return clients.Remove(client);
            }
        }

        #region IFacadeGatewayService

        void IFacadeGatewayService.Connect()
        {
            int numberConnectedClients = _numberConnectedClients;
            Send(_facadeClients, c => c.NumberConnectedClientsUpdated(numberConnectedClients), Add(_facadeClients));
        }

        void IFacadeGatewayService.Disconnect()
        {
            Remove(_facadeClients, OperationContext.Current.GetCallbackChannel<IFacadeGatewayServiceCallback>());
        }

        #endregion

        #region INetManageService

        public List<byte[]> ExecuteNetmanageService(byte[] requestPdu)
        {
            return UsbM221Enumerator.FindAllUsbDevices().Select(d => ModbusTcpServer.ExceptionResponse(requestPdu[0])).ToList();
        }

        public Dictionary<string, byte[]> ExecuteNetmanageServiceBySymbolic(string symbolicName, byte[] requestPdu)
        {
            return UsbM221Enumerator.FindAllUsbDevices()
                .Select(d => d.UsbRegistryInfo.SymbolicName)
                .Where(name => string.IsNullOrEmpty(symbolicName) || name == symbolicName)
                .ToDictionary(name => name, name => ModbusTcpServer.ExceptionResponse(requestPdu[0]));
        }

        #endregion

        #region ILauncherDebuggerDuplex

        void ILauncherDebuggerDuplex.Connect()
        {
            Add(_launcherClients);
        }

        bool ILauncherDebuggerDuplex.Disconnect()
        {
            return Remove(_launcherClients, OperationContext.Current.GetCallbackChannel<ILauncherDebuggerDuplexCallback>());
        }

        public bool IsAlive()
        {
            return true;
        }

        public List<Guid> GetLauncherApplications()
        {
            return _launchers.GetLauncherApplications();
        }

        public Dictionary<Guid, SoMachineBasicApp> GetSmbLauncherAssociations()
        {
            return _launchers.GetSmbLauncherAssociations();
        }

        #endregion
    }
}
