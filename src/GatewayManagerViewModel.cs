using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Configuration;
using System.Globalization;
using System.Linq;
using System.Security.Principal;
using System.ServiceModel;
using System.ServiceProcess;
using System.Threading;
using System.Timers;
using System.Windows;
using System.Windows.Input;
using LibUsbDotNet;
using JaldeMex.Automation.SoMachineBasic.Communication.ModbusTcpUsbGatewayManager.Commands;
using JaldeMex.Automation.SoMachineBasic.Communication.ModbusTcpUsbGatewayManager.FacadeGatewayServiceReference;
using JaldeMex.Automation.SoMachineBasic.Communication.ModbusTcpUsbGatewayManager.LauncherDebuggerServiceReference;
using JaldeMex.Automation.SoMachineBasic.Communication.ModbusTcpUsbGatewayManager.Resources;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.USB;
using JaldeMex.CustomerSoftware.Pace.ShellToolkit.ViewModel;
using Unme.Common;
using Timer = System.Timers.Timer;
using TimeoutException = System.TimeoutException;

namespace JaldeMex.Automation.SoMachineBasic.Communication.ModbusTcpUsbGatewayManager
{
    /// <summary>
    ///   <see cref="ViewModelBase">Facade View Model</see> class.
    /// </summary>
    public class GatewayManagerViewModel : ViewModelBase, IFacadeGatewayServiceCallback,
                                           ILauncherDebuggerDuplexCallback
    {
        /// <summary>
        ///   Name of the service when not specified in the configuration
        /// </summary>
        private const string DefaultServiceName = "SoMachineBasicGateway";

        /// <summary>
        ///   The number of connected clients
        /// </summary>
        private int _numberConnectedClientsGateway;

        /// <summary>
        ///   The <see cref="FacadeGatewayServiceClient" /> instance.
        /// </summary>
        private FacadeGatewayServiceClient _facadeService;

        /// <summary>
        ///   The <see cref="NetManageServiceClient" /> instance.
        /// </summary>
        private NetManageServiceClient _netManageService;

        /// <summary>
        ///   The <see cref="LauncherDebuggerDuplexClient" /> instance.
        /// </summary>
        private LauncherDebuggerDuplexClient _launcherService;

        /// <summary>
        ///   Timer used to check if the server is alive or not.
        /// </summary>
        private readonly Timer _heartBeatTimer;

        /// <summary>
        ///   The start gateway command.
        /// </summary>
        private readonly RelayCommand _startGatewayCommand;

        /// <summary>
        ///   The stop gateway command.
        /// </summary>
        private readonly RelayCommand _stopGatewayCommand;

        /// <summary>
        ///   The <see cref="ServiceController">service controller</see> for the gateway service.
        /// </summary>
        private readonly ServiceController _gatewayService;

        /// <summary>
        ///   Timer used to check the service status.
        /// </summary>
        private readonly Timer _checkServiceStatusTimer;

        /// <summary>
        ///   The show UI command.
        /// </summary>
        private readonly ParameteredRelayCommand _showWindowCommand;

        /// <summary>
        ///   The show UI and select the Modbus TCP server tab command.
        /// </summary>
        private readonly ParameteredRelayCommand _showWindowModbusTcpServerTabCommand;

        /// <summary>
        ///   The show UI and select the Launcher tab command.
        /// </summary>
        private readonly ParameteredRelayCommand _showWindowLauncherTabCommand;

        /// <summary>
        ///   The show UI and select the Netmanage tab command.
        /// </summary>
        private readonly ParameteredRelayCommand _showWindowNetmanageTabCommand;

        /// <summary>
        ///   The hide UI command.
        /// </summary>
        private readonly RelayCommand _hideWindowCommand;

        /// <summary>
        ///   The connect to gateway command.
        /// </summary>
        private readonly RelayCommand _connectCommand;

        /// <summary>
        ///   The disconnect from gateway command.
        /// </summary>
        private readonly RelayCommand _disconnectCommand;

        /// <summary>
        ///   The execute netmanager command.
        /// </summary>
        private readonly RelayCommand _executeNetmanageCommand;

        /// <summary>
        ///   The execute netmanager command by name.
        /// </summary>
        private readonly RelayCommand _executeNetmanageBySymbolicNameCommand;

        /// <summary>
        ///   The refresh device list command.
        /// </summary>
        private readonly RelayCommand _refreshDeviceListCommand;

        /// <summary>
        ///   The SMB application/launcher collection.
        /// </summary>
        private readonly ObservableCollection<SmbLauncherAssociation> _launchersSmbCollection =
            new ObservableCollection<SmbLauncherAssociation>();

        /// <summary>
        ///   The frames send/received collection.
        /// </summary>
        private readonly ObservableCollection<string> _frames = new ObservableCollection<string>();

        /// <summary>
        ///   The available usb device collection.
        /// </summary>
        private readonly ObservableCollection<UsbDevice> _usbDevices = new ObservableCollection<UsbDevice>();

        /// <summary>
        /// The temporary log for the Netmanage commands
        /// </summary>
        private readonly ObservableCollection<string> _netmanageResults = new ObservableCollection<string>();

        /// <summary>
        ///   Selected tab index. Used to open the desired tab.
        /// </summary>
        private int _selectedTabIndex;

        /// <summary>
        ///   True if the client is connected to the gateway; False otherwise.
        /// </summary>
        private bool _isConnected;

        /// <summary>
        ///   The selected USB device. Used as the source of NetManage request.
        /// </summary>
        private UsbDevice _selectedDevice;

        /// <summary>
        /// Property indicating whether the current user has admin rights
        /// </summary>
        private bool hasAdministrativeRights;

        /// <summary>
        /// Property indicating whether the gateway service is starting
        /// </summary>
        private bool isStarting;

        /// <summary>
        /// Property indicating whether the gateway service is stopping
        /// </summary>
        private bool isStopping;

        #region Observed Properties

        /// <summary>
        ///   Gets a string that represents the <see cref="ServiceController">gateway service</see>
        ///   status.
        /// </summary>
        public string GatewayServiceStatusString
        {
            get
            {
                // Status is cached by ServiceController, so Refresh is called before every read to
                // get the current state.
                _gatewayService.Refresh();
                switch (_gatewayService.Status)
                {
                    case ServiceControllerStatus.ContinuePending:
                        return ApplicationStrings.ContinuePendingStatus;
                    case ServiceControllerStatus.Paused:
                        return ApplicationStrings.PausedStatus;
                    case ServiceControllerStatus.PausePending:
                        return ApplicationStrings.PausePendingStatus;
                    case ServiceControllerStatus.Running:
                        return ApplicationStrings.RunningStatus;
                    case ServiceControllerStatus.StartPending:
                        return ApplicationStrings.StartPendingStatus;
                    case ServiceControllerStatus.Stopped:
                        return ApplicationStrings.StoppedStatus;
                    case ServiceControllerStatus.StopPending:
                        return ApplicationStrings.StopPendingStatus;
                    default:
                        return ApplicationStrings.UnknownStatus;
                }
            }
        }

        /// <summary>
        ///   Gets a if the gateway process can be stopped.
        /// </summary>
        public bool CanStopGateway
        {
            get
            {
                // Stopping is allowed only when the service is Running, the user is an
                // administrator, and no stop is already pending here.
                _gatewayService.Refresh();
                return _gatewayService.Status == ServiceControllerStatus.Running && HasAdministrativeRights && !IsStopping;
            }
        }

        /// <summary>
        ///   Gets a value indicating whether the gateway process can be started.
        /// </summary>
        /// 
        /// <value>
        ///   true if can start gateway, false if not.
        /// </value>
        public bool CanStartGateway
        {
            get
            {
                // Starting is allowed only when the service is Stopped, the user is an
                // administrator, and no start is already pending here.
                _gatewayService.Refresh();
                return _gatewayService.Status == ServiceControllerStatus.Stopped && HasAdministrativeRights && !IsStarting;
            }
        }

        /// <summary>
        ///   Gets or sets a value indicating whether the gateway is starting
        /// </summary>
        public bool IsStarting
        {
            get
            {
                return this.isStarting;
            }

            set
            {
                if (value != this.isStarting)
                {
                    this.isStarting = value;
                    // Only the derived CanStartGateway is announced, since that is what the view
                    // binds to.
                    OnPropertyChanged("CanStartGateway");
                }
            }
        }

        /// <summary>
        ///   Gets or sets a value indicating whether the gateway is stopping
        /// </summary>
        public bool IsStopping
        {
            get
            {
                return this.isStopping;
            }

            set
            {
                if (value != this.isStopping)
                {
                    this.isStopping = value;
                    // Only the derived CanStopGateway is announced, since that is what the view
                    // binds to.
                    OnPropertyChanged("CanStopGateway");
                }
            }
        }

        /// <summary>
        ///   Gets a value indicating whether the gateway is ready to receive a connexion.
        /// </summary>
        /// 
        /// <value>
        ///   true if the gateway is ready, false if not.
        /// </value>
        public bool CanConnectToGateway
        {
            get
            {
                // This reads the cached status without refreshing it and depends on the periodic
                // refresh in CheckServiceStatusTimerElapsed.
                return !_isConnected && _gatewayService.Status == ServiceControllerStatus.Running;
            }
        }

        /// <summary>
        ///   Gets or sets the number connected clients seen by the gateway.
        /// </summary>
        /// 
        /// <value>
        ///   The number connected clients.
        /// </value>
        public int NumberConnectedClientsGateway
        {
            get
            {
                return _numberConnectedClientsGateway;
            }

            set
            {
                if (value != _numberConnectedClientsGateway)
                {
                    _numberConnectedClientsGateway = value;
                    OnPropertyChanged("NumberConnectedClientsGateway");
                }
            }
        }

        /// <summary>
        ///   Gets the frames observable collection.
        /// </summary>
        /// 
        /// <value>
        ///   Observable collection of frames.
        /// </value>
        public ObservableCollection<string> Frames
        {
            get
            {
                return _frames;
            }
        }

        /// <summary>
        ///   Gets the launchers collection.
        /// </summary>
        /// <value>
        ///   The smb launchers collection.
        /// </value>
        public ObservableCollection<SmbLauncherAssociation> LaunchersSmbCollection
        {
            get
            {
                return _launchersSmbCollection;
            }
        }

        /// <summary>
        ///   Gets the available usb M221 collection.
        /// </summary>
        /// 
        /// <value>
        ///   The usb m 221 devices.
        /// </value>
        public ObservableCollection<UsbDevice> UsbDevices
        {
            get
            {
                return _usbDevices;
            }
        }

        /// <summary>
        ///   Gets the start gateway command.
        /// </summary>
        /// 
        /// <value>
        ///   The start gateway command.
        /// </value>
        public ICommand StartGatewayCommand
        {
            get
            {
                return _startGatewayCommand;
            }
        }

        /// <summary>
        ///   Gets the stop gateway command.
        /// </summary>
        /// 
        /// <value>
        ///   The stop gateway command.
        /// </value>
        public ICommand StopGatewayCommand
        {
            get
            {
                return _stopGatewayCommand;
            }
        }

        #endregion

        #region UI commands

        /// <summary>
        ///   Gets the show UI command.
        /// </summary>
        /// 
        /// <value>
        ///   The show UI command.
        /// </value>
        public ICommand ShowWindowCommand
        {
            get
            {
                return _showWindowCommand;
            }
        }

        /// <summary>
        ///   Gets the hide UI command.
        /// </summary>
        /// 
        /// <value>
        ///   The hide UI command.
        /// </value>
        public ICommand HideWindowCommand
        {
            get
            {
                return _hideWindowCommand;
            }
        }

        /// <summary>
        ///   Gets the connect command.
        /// </summary>
        /// 
        /// <value>
        ///   The connect command.
        /// </value>
        public ICommand ConnectCommand
        {
            get
            {
                return _connectCommand;
            }
        }

        /// <summary>
        ///   Gets the disconnect command.
        /// </summary>
        /// 
        /// <value>
        ///   The disconnect command.
        /// </value>
        public ICommand DisconnectCommand
        {
            get
            {
                return _disconnectCommand;
            }
        }

        /// <summary>
        ///   Gets the show UI and selects the Modbus tcp server tab command.
        /// </summary>
        /// 
        /// <value>
        ///   The show UI modbus tcp server tab command.
        /// </value>
        public ICommand ShowWindowModbusTcpServerTabCommand
        {
            get
            {
                return _showWindowModbusTcpServerTabCommand;
            }
        }

        /// <summary>
        ///   Gets the show UI and selects the Launcher tab command.
        /// </summary>
        /// 
        /// <value>
        ///   The show UI launcher tab command.
        /// </value>
        public ICommand ShowWindowLauncherTabCommand
        {
            get
            {
                return _showWindowLauncherTabCommand;
            }
        }

        /// <summary>
        ///   Gets the show UI and selects the Netmanage tab command.
        /// </summary>
        /// 
        /// <value>
        ///   The show UI netmanage tab command.
        /// </value>
        public ICommand ShowWindowNetmanageTabCommand
        {
            get
            {
                return _showWindowNetmanageTabCommand;
            }
        }

        /// <summary>
        ///   Gets the execute netmanage command.
        /// </summary>
        /// 
        /// <value>
        ///   The execute netmanage command.
        /// </value>
        public ICommand ExecuteNetmanageCommand
        {
            get
            {
                return _executeNetmanageCommand;
            }
        }

        /// <summary>
        ///   Gets the execute netmanage by symbolic name command.
        /// </summary>
        /// 
        /// <value>
        ///   The execute netmanage by symbolic name command.
        /// </value>
        public ICommand ExecuteNetmanageBySymbolicNameCommand
        {
            get
            {
                return _executeNetmanageBySymbolicNameCommand;
            }
        }

        /// <summary>
        ///   Gets the refresh device list command.
        /// </summary>
        /// 
        /// <value>
        ///   The refresh device list command.
        /// </value>
        public ICommand RefreshDeviceListCommand
        {
            get
            {
                return _refreshDeviceListCommand;
            }
        }

        #endregion

        /// <summary>
        ///   Gets or sets the selected re device.
        /// </summary>
        /// 
        /// <value>
        ///   The selected re device.
        /// </value>
        public UsbDevice SelectedDevice
        {
            get
            {
                return _selectedDevice;
            }
            set
            {
                if (_selectedDevice != value)
                {
                    _selectedDevice = value;
                    OnPropertyChanged("SelectedDevice");
                }
            }
        }

        /// <summary>
        ///   Gets the netmanage results.
        /// </summary>
        /// 
        /// <value>
        ///   The netmanage results.
        /// </value>
        public ObservableCollection<string> NetmanageResults
        {
            get
            {
                return _netmanageResults;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the current user has admin rights or not.
        /// </summary>
        /// 
        /// <value>
        ///   true if this object has administrative rights, false if not.
        /// </value>
        public bool HasAdministrativeRights
        {
            get
            {
                return hasAdministrativeRights;
            }

            set
            {
                if (hasAdministrativeRights != value)
                {
                    hasAdministrativeRights = value;
                    OnPropertyChanged("HasAdministrativeRights");
                }
            }
        }

        /// <summary>
        ///   Gets or sets the index of the selected tab.
        /// </summary>
        /// 
        /// <value>
        ///   The index of the selected tab.
        /// </value>
        public int SelectedTabIndex
        {
            get
            {
                return _selectedTabIndex;
            }

            set
            {
                if (_selectedTabIndex != value)
                {
                    _selectedTabIndex = value;
                    OnPropertyChanged("SelectedTabIndex");
                }
            }
        }

        /// <summary>
        ///   Gets or sets a value indicating whether the Facade can connect to gateway.
        /// </summary>
        /// 
        /// <value>
        ///   true if this object is connected, false if not.
        /// </value>
        public bool IsConnected
        {
            get
            {
                return _isConnected;
            }
            set
            {
                _isConnected = value;
                OnPropertyChanged("IsConnected");
                OnPropertyChanged("CanConnectToGateway");
            }
        }

        /// <summary>
        /// Indicates the number of clients currently connected to the gateway process
        /// </summary>
        /// <param name="numberConnectedClients">the number of connected clients</param>
        public void NumberConnectedClientsUpdated(int numberConnectedClients)
        {
            NumberConnectedClientsGateway = numberConnectedClients;
        }

        /// <summary>
        ///  Method executed when a callback notification is received from the launcher/debugger service.
        /// </summary>
        /// 
        /// <param name="result">the <see cref="OperationResponse"/> status of the last operation.</param>
        public void SendNotification(OperationResponse result)
        {
            // A null result is ignored, and operation types not listed here are ignored too.
            if (result != null)
            {
                switch (result.OperationType)
                {
                    // OpenProject
                    case OperationType.OpenProject:
                        OpenProjectResult openProjectResult = (OpenProjectResult)result;
                        if (result.ResponseCode == ResponseCode.OK)
                        {
                            // An opened project is registered as not dirty; a created project in
                            // the next case is registered as dirty.
                            SetNewSmbApplicationLaunched(result.SoMachineOneGuid, result.SoMachineBasicGuid, openProjectResult.ProjectFileFullPath, openProjectResult.DeviceType, false);
                        }

                        break;

                    // CreateProject
                    case OperationType.CreateProject:
                        CreateProjectResult createProjectResult = (CreateProjectResult)result;
                        if (result.ResponseCode == ResponseCode.OK)
                        {
                            SetNewSmbApplicationLaunched(result.SoMachineOneGuid, result.SoMachineBasicGuid, createProjectResult.ProjectFileFullPath, createProjectResult.DeviceType, true);
                        }

                        break;

                    // CloseProject
                    case OperationType.CloseProject:
                    // A close request and an unsolicited close notice are handled the same way,
                    // but only when the response code is OK.
                    case OperationType.ProjectClosedNotification:
                        if (result.ResponseCode == ResponseCode.OK)
                        {
                            SetSmbApplicationClosed(result.SoMachineBasicGuid);
                        }

                        break;

                    // CloseAllProject
                    case OperationType.CloseAllProjects:
                        CloseProjectsResult closeProjectsResult = (CloseProjectsResult)result;
                        if (result.ResponseCode == ResponseCode.OK)
                        {
                            // Only projects that reached Closed are removed; the others stay
                            // listed.
                            foreach (KeyValuePair<Guid, ClosingStatus> item in closeProjectsResult.SmbClosingStatus.Where(s => s.Value == ClosingStatus.Closed))
                            {
                                SetSmbApplicationClosed(item.Key);
                            }
                        }

                        break;

                    // SaveProject
                    case OperationType.SaveProject:
                    case OperationType.SaveProjectAs:
                        if (result.ResponseCode == ResponseCode.OK)
                        {
                            SetSmbProjectSaved(result.SoMachineBasicGuid);
                        }

                        break;

                    // SaveProjects
                    case OperationType.SaveProjects:
                        SaveProjectsResult saveProjectsResult = (SaveProjectsResult)result;
                        if (result.ResponseCode == ResponseCode.OK)
                        {
                            // Only projects that reached Saved are marked saved; the others keep
                            // their current state.
                            foreach (KeyValuePair<Guid, SavingStatus> item in saveProjectsResult.SmbSavingStatus.Where(s => s.Value == SavingStatus.Saved))
                            {
                                SetSmbProjectSaved(item.Key);
                            }
                        }

                        break;

                    // ProjectDirtyNotification
                    case OperationType.ProjectDirtyNotification:
                        // The dirty notice is applied without checking the response code and is
                        // looked up by launcher id, not by application id.
                        ResetProjectSavingStatus(result.SoMachineOneGuid, result.SoMachineBasicGuid);
                        break;
                }
            }
        }

        /// <summary>
        ///  Registers a new SoMachine Machine Expert Basic application.
        /// </summary>
        /// 
        /// <param name="launcherId">
        ///   The identifier of the SoMachine Machine Expert application/launcher.
        /// </param>
        public void SetNewLauncherApplicationConnected(Guid launcherId)
        {
            // No duplicate check is made here, so a launcher announced twice appears twice.
            LaunchersSmbCollection.Add(new SmbLauncherAssociation(launcherId));
        }

        /// <summary>
        ///   Unregisters a currently active SoMachine Machine Expert Basic application.
        /// </summary>
        /// 
        /// <param name="launcherId">
        ///   The identifier of the SoMachine Machine Expert application/launcher.
        /// </param>
        public void SetLauncherApplicationDisconnected(Guid launcherId)
        {
            // Only the first entry with this launcher id is removed; an unknown id is ignored.
            if (LaunchersSmbCollection.Any(l => l.LauncherId == launcherId))
            {
                LaunchersSmbCollection.Remove(LaunchersSmbCollection.First(l => l.LauncherId == launcherId));
            }
        }

        /// <summary>
        ///  Adds a new SoMachine Machine Expert Basic application and assciates it with a SoMachine Machine Expert application.
        /// </summary>
        /// 
        /// <param name="launcherId">
        ///   The identifier of the SoMachine Machine Expert application/launcher.
        /// </param>
        /// <param name="smbId">The identifier of the SoMachine Machine Expert Basic application.</param>
        /// <param name="projectFileFullPath">The smb project file full path.</param>
        /// <param name="deviceType">The name of the SoMachine Machine Expert Basic device.</param>
        /// <param name="dirtyProject">True if the project is dirty, False otherwise.</param>
        private void SetNewSmbApplicationLaunched(Guid launcherId, Guid smbId, string projectFileFullPath, string deviceType, bool dirtyProject)
        {
            // The launcher entry is created on demand, so a project notice that arrives before its
            // launcher was announced is still recorded.
            if (!LaunchersSmbCollection.Any(l => l.LauncherId == launcherId))
            {
                LaunchersSmbCollection.Add(new SmbLauncherAssociation(launcherId));
            }

            LaunchersSmbCollection.First(l => l.LauncherId == launcherId).AddSmbApplication(smbId, projectFileFullPath, deviceType, dirtyProject);
        }

        /// <summary>
        ///  Removes a SoMachine Machine Expert Basic application.
        /// </summary>
        /// 
        /// <param name="smbId">The identifier of the SoMachine Machine Expert Basic application.</param>
        private void SetSmbApplicationClosed(Guid smbId)
        {
            // The first association holding this application is used; an unknown id changes
            // nothing.
            SmbLauncherAssociation smbLauncherAssociation = LaunchersSmbCollection.FirstOrDefault(l => l.HasSmbApplication(smbId));
            if (smbLauncherAssociation != null)
            {
                SmbApplication smbApplication = smbLauncherAssociation.GetSmbApplication(smbId);
                if (smbApplication != null)
                {
                    smbLauncherAssociation.RemoveSmbApplication(smbApplication);
                }
            }
        }

        /// <summary>
        /// Sets a SoMachine Machine Expert Basic application save status to true.
        /// </summary>
        /// 
        /// <param name="smbId">The identifier of the SoMachine Machine Expert Basic application.</param>
        private void SetSmbProjectSaved(Guid smbId)
        {
            // An unknown application id changes nothing.
            SmbLauncherAssociation smbLauncherAssociation = LaunchersSmbCollection.FirstOrDefault(l => l.HasSmbApplication(smbId));
            if (smbLauncherAssociation != null)
            {
                smbLauncherAssociation.SetProjectSaved(smbId);
            }
        }

        /// <summary>
        /// Sets the SMB project to the dirty state.
        /// </summary>
        /// <param name="launcherId">The identifier of the SoMachine Machine Expert application/launcher.</param>
        /// <param name="smbId">The identifier of the SoMachine Machine Expert Basic application.</param>
        private void ResetProjectSavingStatus(Guid launcherId, Guid smbId)
        {
            // An unknown launcher id changes nothing.
            SmbLauncherAssociation smbLauncherAssociation = _launchersSmbCollection.FirstOrDefault(l => l.LauncherId == launcherId);
            if (smbLauncherAssociation != null)
            {
                smbLauncherAssociation.ResetProjectStatus(smbId);
            }
        }

        /// <summary>
        /// Retrieves the SoMachine Machine Expert Basic application list from the gateway and builds the SMB Launcher associations
        /// </summary>
        private void GetSmbLauncherAssociations()
        {
            try
            {
                // The collection is cleared first, so the list reflects only what the gateway
                // reports; if a call below fails, the list stays partly built.
                LaunchersSmbCollection.Clear();

                // A short-lived duplex client is used here and closed in the finally block;
                // ConnectCommandExecute later creates a new one for the heartbeat.
                _launcherService = new LauncherDebuggerDuplexClient(new InstanceContext(this));

                List<Guid> launchers = _launcherService.GetLauncherApplications();
                foreach (Guid launcherId in launchers)
                {
                    LaunchersSmbCollection.Add(new SmbLauncherAssociation(launcherId));
                }

                // An application whose launcher was not in the launcher list gets a new
                // association here, so no returned application is dropped.
                Dictionary<Guid, SoMachineBasicApp> smbApplications = _launcherService.GetSmbLauncherAssociations();
                foreach (KeyValuePair<Guid, SoMachineBasicApp> smbItem in smbApplications)
                {
                    Guid smbId = smbItem.Key;
                    Guid launcherId = smbItem.Value.SoMachineId;
                    if (!_launchersSmbCollection.Any(l => l.LauncherId == launcherId))
                    {
                        SmbLauncherAssociation association = new SmbLauncherAssociation(launcherId);
                        association.AddSmbApplication(smbId, smbItem.Value.ProjectFilePath, smbItem.Value.DeviceType, smbItem.Value.IsDirty);
                        LaunchersSmbCollection.Add(association);
                    }
                    else
                    {
                        LaunchersSmbCollection.First(l => l.LauncherId == launcherId).AddSmbApplication(smbId, smbItem.Value.ProjectFilePath, smbItem.Value.DeviceType, smbItem.Value.IsDirty);
                    }
                }
            }
            catch (TimeoutException)
            {
                _launcherService.Abort();
            }
            catch (FaultException)
            {
                _launcherService.Abort();
            }
            finally
            {
                // Close runs after Abort on the failure paths too; both act on the same client
                // instance.
                _launcherService.Close();
            }
        }

        public GatewayManagerViewModel()
        {
            // Build the commands
            _showWindowCommand = new ParameteredRelayCommand(ShowWindowExecute, ShowWindowCanExecute);
            _showWindowModbusTcpServerTabCommand = new ParameteredRelayCommand(ShowWindowExecute, ShowWindowModbusTcpServerTabCanExecute);
            _showWindowLauncherTabCommand = new ParameteredRelayCommand(ShowWindowExecute, ShowWindowLauncherTabCanExecute);
            _showWindowNetmanageTabCommand = new ParameteredRelayCommand(ShowWindowExecute, ShowWindowNetmanageTabCanExecute);
            _hideWindowCommand = new RelayCommand(HideWindowExecute, HideWindowCanExecute);
            _connectCommand = new RelayCommand(ConnectCommandExecute);
            _disconnectCommand = new RelayCommand(DisconnectCommandExecute, DisconnectCommandCanExecute);
            _executeNetmanageCommand = new RelayCommand(ExecuteNetmanageCommandExecute, ExecuteNetmanageCommandCanExecute);
            _executeNetmanageBySymbolicNameCommand = new RelayCommand(ExecuteNetmanageBySymbolicNameCommandExecute, ExecuteNetmanageBySymbolicNameCommandCanExecute);
            _refreshDeviceListCommand = new RelayCommand(RefreshDeviceListCommandExecute, RefreshDeviceListCommandCanExecute);
            _startGatewayCommand = new RelayCommand(StartGatewayCommandExecute);
            _stopGatewayCommand = new RelayCommand(StopGatewayCommandExecute);

            // Handle the close event, so we can hide the window instead
            Application.Current.MainWindow.Closing += OnClosing;

            // Find all the available USB M221
            _usbDevices = new ObservableCollection<UsbDevice>(UsbM221Enumerator.FindAllUsbDevices());

            // Create timer to ping gateway
            _heartBeatTimer = new Timer(1000);
            _heartBeatTimer.Elapsed += HeartBeatTimerOnElapsed;

            // An empty or missing setting falls back to DefaultServiceName.
            string gatewayName = ConfigurationManager.AppSettings.Get("MachineExpertBasicGatewayName");
            if (string.IsNullOrEmpty(gatewayName))
            {
                gatewayName = DefaultServiceName;
            }

            // Create timer to check gateway status
            _gatewayService = new ServiceController(gatewayName);
            _checkServiceStatusTimer = new Timer(1000);
            _checkServiceStatusTimer.Elapsed += CheckServiceStatusTimerElapsed;
            _checkServiceStatusTimer.Start();

            // The rights are read once at construction; a change later in the session is not
            // picked up.
            WindowsPrincipal windowsPrincipal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
            HasAdministrativeRights = windowsPrincipal.IsInRole(WindowsBuiltInRole.Administrator);
        }

        private static void OnClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Closing is cancelled and the window hidden, so the main window is never closed this
            // way and the tray commands can show it again.
            e.Cancel = true;
            Application.Current.MainWindow.Hide();
        }

        #region ShowWindowCommand

        /// <summary>
        ///   Test if the command can be executed.
        /// </summary>
        /// 
        /// <returns>
        ///   The execution status.
        /// </returns>
        private static bool ShowWindowCanExecute()
        {
            Window mainWindow = Application.Current.MainWindow;
            return mainWindow != null && !mainWindow.IsVisible;
        }

        #endregion

        #region HideWindowCommand

        /// <summary>
        ///   Execution code for the command.
        /// </summary>
        private static void HideWindowExecute()
        {
            Application.Current.MainWindow.Hide();
            // Forces WPF to re-query CanExecute, because the show and hide commands depend on
            // window visibility, which raises no notification.
            CommandManager.InvalidateRequerySuggested();
        }

        /// <summary>
        ///   Test if the command can be executed.
        /// </summary>
        /// 
        /// <returns>
        ///   The execution status.
        /// </returns>
        private static bool HideWindowCanExecute()
        {
            Window mainWindow = Application.Current.MainWindow;
            return mainWindow != null && mainWindow.IsVisible;
        }

        #endregion

        #region ShowWindowModbusTcpServerTabCommand

        /// <summary>
        ///   Test if the command can be executed.
        /// </summary>
        /// 
        /// <returns>
        ///   The execution status.
        /// </returns>
        private bool ShowWindowModbusTcpServerTabCanExecute()
        {
            Window mainWindow = Application.Current.MainWindow;
            return mainWindow != null && !mainWindow.IsVisible && _isConnected;
        }

        #endregion

        #region ShowWindowLauncherTabCanExecute

        /// <summary>
        ///   Test if the command can be executed.
        /// </summary>
        /// 
        /// <returns>
        ///   The execution status.
        /// </returns>
        private bool ShowWindowLauncherTabCanExecute()
        {
            Window mainWindow = Application.Current.MainWindow;
            return mainWindow != null && !mainWindow.IsVisible && _isConnected;
        }

        #endregion

        #region ShowWindowNetmanageTabCommand

        /// <summary>
        ///   Test if the command can be executed.
        /// </summary>
        /// 
        /// <returns>
        ///   The execution status.
        /// </returns>
        private static bool ShowWindowNetmanageTabCanExecute()
        {
            Window mainWindow = Application.Current.MainWindow;
            return mainWindow != null && !mainWindow.IsVisible;
        }

        #endregion

        #region ShowWindowExecute

        /// <summary>
        ///   Execution code for the command.
        /// </summary>
        /// 
        /// <param name="parameter">
        ///   The command parameter.
        /// </param>
        private void ShowWindowExecute(object parameter)
        {
            int tabIndex;
            // The parameter must be a string holding an integer, such as "2"; anything else keeps
            // the current tab and only shows the window.
            if (parameter != null && int.TryParse(parameter as string, out tabIndex))
            {
                SelectedTabIndex = tabIndex;
            }
            
            Application.Current.MainWindow.Show();
            // Forces WPF to re-query CanExecute, because the show and hide commands depend on
            // window visibility, which raises no notification.
            CommandManager.InvalidateRequerySuggested();
        }

        #endregion

        #region IFacadeGatewayServiceCallback Members

        #region ConnectCommand

        /// <summary>
        ///   Execution code for the command.
        /// </summary>
        private void ConnectCommandExecute()
        {
            try
            {
                _facadeService = new FacadeGatewayServiceClient(new InstanceContext(this));
                _facadeService.Connect();
                // The setter always raises IsConnected and CanConnectToGateway, even when the
                // value does not change.
                IsConnected = true;

                // Built the launcher associations
                GetSmbLauncherAssociations();
            }
            catch (EndpointNotFoundException)
            {
                MessageBox.Show(ApplicationStrings.GatewayNotStartedMessage);
                _facadeService.Abort();
            }
            catch (TimeoutException)
            {
                _facadeService.Abort();
            }
            catch (FaultException)
            {
                _facadeService.Abort();
            }

            // The heartbeat and the launcher client are started only once the facade connected.
            if (!_isConnected)
            {
                return;
            }

            try
            {
                // The heartbeat is started before the launcher client is created, so its first
                // tick, 1000 ms later, may still see the client made by
                // GetSmbLauncherAssociations.
                _heartBeatTimer.Start();
                // This replaces the client that GetSmbLauncherAssociations created and closed,
                // giving the heartbeat and disconnect an open duplex channel.
                _launcherService = new LauncherDebuggerDuplexClient(new InstanceContext(this));
                _launcherService.Connect();
            }
            catch (EndpointNotFoundException)
            {
                MessageBox.Show(ApplicationStrings.GatewayNotStartedMessage);
                _launcherService.Abort();
            }
            catch (TimeoutException)
            {
                _launcherService.Abort();
            }
            catch (FaultException)
            {
                _launcherService.Abort();
            }
        }

        #endregion

        #region DisconnectCommand

        /// <summary>
        ///   Test if the command can be executed.
        /// </summary>
        /// 
        /// <returns>
        ///   The execution status.
        /// </returns>
        private bool DisconnectCommandCanExecute()
        {
            return _isConnected;
        }

        /// <summary>
        ///   Execution code for the command.
        /// </summary>
        private void DisconnectCommandExecute()
        {
            try
            {
                // The facade is disconnected before the heartbeat stops; if it throws
                // EndpointNotFoundException, the heartbeat keeps running and IsConnected stays
                // true.
                _facadeService.Disconnect();
                _heartBeatTimer.Stop();
                _launcherService.Disconnect();
                _facadeService.Close();
                _launcherService.Close();
                IsConnected = false;
                // Associations are dropped only after both disconnect calls succeed.
                LaunchersSmbCollection.Clear();
            }
            catch (EndpointNotFoundException)
            {
                MessageBox.Show(ApplicationStrings.GatewayNotStartedMessage);
            }
        }

        #endregion

        /// <summary>
        /// HeartBeatTimerOnElapsed
        /// </summary>
        private void HeartBeatTimerOnElapsed(object sender, ElapsedEventArgs elapsedEventArgs)
        {
            try
            {
                // Runs every 1000 ms on a timer thread; a false reply only clears IsConnected and
                // keeps the timer running, while a communication or timeout error stops the timer.
                bool isAlive = _launcherService.IsAlive();
                if (!isAlive && IsConnected)
                {
                    IsConnected = false;
                }
            }
            catch (CommunicationException)
            {
                // The timer is stopped before the channel is aborted, so later ticks do not call
                // IsAlive on the aborted client.
                _heartBeatTimer.Stop();
                IsConnected = false;
                _launcherService.Abort();
            }
            catch (TimeoutException)
            {
                _heartBeatTimer.Stop();
                IsConnected = false;
                _launcherService.Abort();
            }
        }

        /// <summary>
        ///   A frame is sent by the Facade gateway, just since the frame to the frame observable collection.
        /// </summary>
        /// 
        /// <param name="frame">
        ///   The frame.
        /// </param>
        public void FrameSent(string frame)
        {
            // The text is formatted through a resource format string in the current culture and
            // appended; the list is never trimmed.
            Frames.Add(string.Format(CultureInfo.CurrentCulture, ApplicationStrings.SentFrameFormat, frame));
        }
 
        /// <summary>
        ///   A frame is received from a slave by the Facade gateway, just since the frame to the frame observable collection.
        /// </summary>
        /// 
        /// <param name="frame">
        ///   The frame.
        /// </param>
        public void FrameReceived(string frame)
        {
            Frames.Add(string.Format(CultureInfo.CurrentCulture, ApplicationStrings.ReceivedFrameFormat, frame));
        }


        #region ExecuteNetManageCommand

        /// <summary>
        ///   Test if the command can be executed.
        /// </summary>
        /// 
        /// <returns>
        ///   The execution status.
        /// </returns>
        private static bool ExecuteNetmanageCommandCanExecute()
        {
            return true;
        }

        /// <summary>
        ///   Execution code for the command.
        /// </summary>
        private void ExecuteNetmanageCommandExecute()
        {
            try
            {
                byte[] request = new byte[] { 0x01, 0x02, 0x03, 0x04, 0x05 };
                NetmanageResults.Add(string.Format("Request: {0}", request.Join("-")));

                _netManageService = new NetManageServiceClient();
                var responses = _netManageService.ExecuteNetmanageService(request);
                foreach (var response in responses)
                {
                    // A null entry in the responses is logged as empty rather than joined.
                    if (response == null)
                    {
                        NetmanageResults.Add(string.Format("Response: empty"));
                    }
                    else
                    {
                        NetmanageResults.Add(string.Format("Response: {0}", response.Join("-")));
                    }
                }
            }
            catch (TimeoutException)
            {
                NetmanageResults.Add(string.Format("Timeout while executing NetManage request."));
                _netManageService.Abort();
            }
            catch (FaultException ex)
            {
                NetmanageResults.Add(string.Format("Exception while executing NetManage request: {0}", ex.Reason));
                _netManageService.Abort();
            }
            finally
            {
                // Close also runs after Abort on the failure paths; both act on the same client.
                _netManageService.Close();
            }
        }

        #endregion

        #region ExecuteNetmanageBySymbolicNameCommand

        /// <summary>
        ///   Test if the command can be executed.
        /// </summary>
        /// 
        /// <returns>
        ///   The execution status.
        /// </returns>
        private static bool ExecuteNetmanageBySymbolicNameCommandCanExecute()
        {
            return true;
        }

        /// <summary>
        ///   Execution code for the command.
        /// </summary>
        private void ExecuteNetmanageBySymbolicNameCommandExecute()
        {
            try
            {
                byte[] request = new byte[] { 0x05, 0x04, 0x03, 0x02, 0x01 };
                _netManageService = new NetManageServiceClient();

                // An empty symbolic name is sent when no device is selected, and the log line then
                // says all connected devices.
                string deviceSymbolicName = string.Empty;
                if (_selectedDevice != null)
                {
                    // Log  
                    deviceSymbolicName = _selectedDevice.UsbRegistryInfo.SymbolicName;
                    NetmanageResults.Add(string.Format("Request sent to {0}: {1}", deviceSymbolicName, request.Join("-")));
                }
                else
                {
                    NetmanageResults.Add(string.Format("Request sent to all connected devices: {0}", request.Join("-")));
                }

                var responses = _netManageService.ExecuteNetmanageServiceBySymbolic(deviceSymbolicName, request);
                foreach (var response in responses)
                {
                    // Each response is keyed by the device it came from, as returned by the
                    // service.
                    NetmanageResults.Add(string.Format("Response from {0}: {1}", response.Key, response.Value.Join("-")));
                }
            }
            catch (TimeoutException)
            {
                NetmanageResults.Add(string.Format("Timeout while executing NetManage request."));
                _netManageService.Abort();
            }
            catch (FaultException ex)
            {
                NetmanageResults.Add(string.Format("Exception while executing NetManage request: {0}", ex.Reason));
                _netManageService.Abort();
            }
            finally
            {
                _netManageService.Close();
            }
        }

        #endregion

        #region RefreshDeviceListCommand

        /// <summary>
        ///   Execution code for the command.
        /// </summary>
        private void RefreshDeviceListCommandExecute()
        {
            // The devices are enumerated before the bound list is cleared, so an enumeration
            // failure leaves the old list in place.
            ObservableCollection<UsbDevice> devices = new ObservableCollection<UsbDevice>(UsbM221Enumerator.FindAllUsbDevices());
            UsbDevices.Clear();
            // A null first entry lets SelectedDevice be null, which the symbolic-name request
            // treats as sending to all connected devices.
            UsbDevices.Add(null);
            foreach (UsbDevice device in devices)
            {
                UsbDevices.Add(device);
            }

            // Always selects the null entry, so after a refresh requests go to all devices until
            // the user picks one.
            SelectedDevice = UsbDevices.First();
        }

        #endregion

        #region RefreshDeviceListCommand

        /// <summary>
        ///   Test if the command can be executed.
        /// </summary>
        /// 
        /// <returns>
        ///   true if it can execute, false if not
        /// </returns>
        private static bool RefreshDeviceListCommandCanExecute()
        {
            return true;
        }

        #endregion

        #region ServiceStatus

        /// <summary>
        /// CheckServiceStatusTimerElapsed
        /// </summary>
        private void CheckServiceStatusTimerElapsed(object sender, ElapsedEventArgs e)
        {
            // Runs every 1000 ms on a timer thread; Refresh makes the next Status reads reflect
            // the current service state before the dependent properties are re-announced.
            _gatewayService.Refresh();
            OnPropertyChanged("GatewayServiceStatusString");
            OnPropertyChanged("CanStartGateway");
            OnPropertyChanged("CanStopGateway");
            // CanConnectToGateway reads the service status without refreshing it, so it relies on
            // the Refresh made just above.
            OnPropertyChanged("CanConnectToGateway");
        }

        #endregion

        #region StartGatewayCommand

        /// <summary>
        /// StartGatewayCommandExecute
        /// </summary>
        private void StartGatewayCommandExecute()
        {
            try
            {
                _gatewayService.Start();
                // Set after Start returns, so CanStartGateway stays false until WaitServiceStarted
                // clears the flag once the service reports Running or 60 seconds pass.
                IsStarting = true;
            }
            catch (InvalidOperationException ex)
            {
                IsStarting = false;
                MessageBox.Show(string.Format(CultureInfo.CurrentCulture, ApplicationStrings.CannotStartGatewayMessage, ex.Message));
                return;
            }

            // The pool thread polls for Running for up to 60 seconds and shows the timeout
            // message if the service never gets there.
            ThreadPool.QueueUserWorkItem(WaitServiceStarted);
        }

        /// <summary>
        /// WaitServiceStarted
        /// </summary>
        private void WaitServiceStarted(object state)
        {
            try
            {
                // This runs on a thread-pool thread, so IsStarting changes and the CanStartGateway
                // notification are raised off the UI thread.
                _gatewayService.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(60));
                IsStarting = false;
            }
            catch (System.ServiceProcess.TimeoutException)
            {
                IsStarting = false;
                MessageBox.Show(ApplicationStrings.CannotStartGatewayTimeoutMessage);
            }
        }

        #endregion

        #region StopGatewayCommand

        /// <summary>
        /// StopGatewayCommandExecute
        /// </summary>
        private void StopGatewayCommandExecute()
        {
            try
            {
                _gatewayService.Stop();
                // Set after Stop returns, so CanStopGateway stays false until WaitServiceStopped
                // clears the flag once the service reports Stopped or 60 seconds pass.
                IsStopping = true;
            }
            catch (InvalidOperationException ex)
            {
                // This writes the backing field directly, so no CanStopGateway change notification
                // is raised here.
                isStopping = false;
                MessageBox.Show(string.Format(CultureInfo.CurrentCulture, ApplicationStrings.CannotStopGatewayMessage, ex.Message));
                return;
            }

            // The pool thread polls for Stopped for up to 60 seconds and shows the timeout
            // message if the service never gets there.
            ThreadPool.QueueUserWorkItem(WaitServiceStopped);
        }

        /// <summary>
        /// WaitServiceStopped
        /// </summary>
        private void WaitServiceStopped(object state)
        {
            try
            {
                // This runs on a thread-pool thread, so IsStopping changes and the CanStopGateway
                // notification are raised off the UI thread.
                _gatewayService.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(60));
                IsStopping = false;
            }
            catch (System.ServiceProcess.TimeoutException)
            {
                IsStopping = false;
                MessageBox.Show(ApplicationStrings.CannotStopGatewayTimeoutMessage);
            }
        }

        #endregion

        #endregion
    }
}
