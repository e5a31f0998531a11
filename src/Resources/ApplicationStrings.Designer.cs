namespace JaldeMex.Automation.SoMachineBasic.Communication.ModbusTcpUsbGatewayManager.Resources {
    /// <summary>
    ///   Une classe de ressource fortement typée pour la recherche des chaînes localisées, etc.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class ApplicationStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ApplicationStrings() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("JaldeMex.Automation.SoMachineBasic.Communication.ModbusTcpUsbGateway" +
                            "Manager.Resources.ApplicationStrings", typeof(ApplicationStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes les
        ///   recherches de ressources à l'aide de cette classe de ressource fortement typée.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cannot start gateway ({0})
        ///.
        /// </summary>
        public static string CannotStartGatewayMessage {
            get {
                return ResourceManager.GetString("CannotStartGatewayMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Gateway start timeouted.
        /// </summary>
        public static string CannotStartGatewayTimeoutMessage {
            get {
                return ResourceManager.GetString("CannotStartGatewayTimeoutMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cannot stop gateway ({0}).
        /// </summary>
        public static string CannotStopGatewayMessage {
            get {
                return ResourceManager.GetString("CannotStopGatewayMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Gateway start timeouted.
        /// </summary>
        public static string CannotStopGatewayTimeoutMessage {
            get {
                return ResourceManager.GetString("CannotStopGatewayTimeoutMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Configure.
        /// </summary>
        public static string ConfigureTabHeader {
            get {
                return ResourceManager.GetString("ConfigureTabHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Connect.
        /// </summary>
        public static string ConnectButton {
            get {
                return ResourceManager.GetString("ConnectButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Connected device:.
        /// </summary>
        public static string ConnectedDeviceLabel {
            get {
                return ResourceManager.GetString("ConnectedDeviceLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Starting....
        /// </summary>
        public static string ContinuePendingStatus {
            get {
                return ResourceManager.GetString("ContinuePendingStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Smartwire type:.
        /// </summary>
        public static string DeviceTypeLabel {
            get {
                return ResourceManager.GetString("DeviceTypeLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Disconnect.
        /// </summary>
        public static string DisconnectButton {
            get {
                return ResourceManager.GetString("DisconnectButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à _Execute.
        /// </summary>
        public static string ExecuteButton {
            get {
                return ResourceManager.GetString("ExecuteButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Frames:.
        /// </summary>
        public static string FramesLabel {
            get {
                return ResourceManager.GetString("FramesLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Gateway isn&apos;t started..
        /// </summary>
        public static string GatewayNotStartedMessage {
            get {
                return ResourceManager.GetString("GatewayNotStartedMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Gateway isn&apos;t started..
        /// </summary>
        public static string GatewayServiceNotStartedLabel {
            get {
                return ResourceManager.GetString("GatewayServiceNotStartedLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Gateway status:.
        /// </summary>
        public static string GatewayServiceStatusLabel {
            get {
                return ResourceManager.GetString("GatewayServiceStatusLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Launcher Master.
        /// </summary>
        public static string LauncherMaster {
            get {
                return ResourceManager.GetString("LauncherMaster", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Launchers ^ their SMB GUIDs.
        /// </summary>
        public static string LaunchersAndSmbGuidsLabel {
            get {
                return ResourceManager.GetString("LaunchersAndSmbGuidsLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Modbus TCP Gateway.
        /// </summary>
        public static string ModbusTCPGatewayTitle {
            get {
                return ResourceManager.GetString("ModbusTCPGatewayTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Modbus TCP server.
        /// </summary>
        public static string ModbusTcpServerTabHeader {
            get {
                return ResourceManager.GetString("ModbusTcpServerTabHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The gateway requires administrative rights..
        /// </summary>
        public static string MustHaveAdministrativeRightsWarning {
            get {
                return ResourceManager.GetString("MustHaveAdministrativeRightsWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nb connected clients:.
        /// </summary>
        public static string NbConnectedClientsLabel {
            get {
                return ResourceManager.GetString("NbConnectedClientsLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Netmanage.
        /// </summary>
        public static string NetmanageTabHeader {
            get {
                return ResourceManager.GetString("NetmanageTabHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ok.
        /// </summary>
        public static string OkButton {
            get {
                return ResourceManager.GetString("OkButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Paused.
        /// </summary>
        public static string PausedStatus {
            get {
                return ResourceManager.GetString("PausedStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pausing....
        /// </summary>
        public static string PausePendingStatus {
            get {
                return ResourceManager.GetString("PausePendingStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Project file (*.smbp):.
        /// </summary>
        public static string ProjectFileLabel {
            get {
                return ResourceManager.GetString("ProjectFileLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cr :&gt; {0}.
        /// </summary>
        public static string ReceivedFrameFormat {
            get {
                return ResourceManager.GetString("ReceivedFrameFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Refresh.
        /// </summary>
        public static string RefreshButton {
            get {
                return ResourceManager.GetString("RefreshButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Running.
        /// </summary>
        public static string RunningStatus {
            get {
                return ResourceManager.GetString("RunningStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à All changes are saved.
        /// </summary>
        public static string SavedToolTip {
            get {
                return ResourceManager.GetString("SavedToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cs :&gt; {0}.
        /// </summary>
        public static string SentFrameFormat {
            get {
                return ResourceManager.GetString("SentFrameFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Server TCP status:.
        /// </summary>
        public static string ServerTcpStatusLabel {
            get {
                return ResourceManager.GetString("ServerTcpStatusLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VID: {0}, PID: {1}, Serial number: {2}.
        /// </summary>
        public static string SmbDetail {
            get {
                return ResourceManager.GetString("SmbDetail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à SoMachine Launcher.
        /// </summary>
        public static string SoMachineLauncherTabHeader {
            get {
                return ResourceManager.GetString("SoMachineLauncherTabHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Start.
        /// </summary>
        public static string StartButton {
            get {
                return ResourceManager.GetString("StartButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Starting....
        /// </summary>
        public static string StartPendingStatus {
            get {
                return ResourceManager.GetString("StartPendingStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Stop.
        /// </summary>
        public static string StopButton {
            get {
                return ResourceManager.GetString("StopButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Stopped.
        /// </summary>
        public static string StoppedStatus {
            get {
                return ResourceManager.GetString("StoppedStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Stopping....
        /// </summary>
        public static string StopPendingStatus {
            get {
                return ResourceManager.GetString("StopPendingStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Status unknown..
        /// </summary>
        public static string UnknownStatus {
            get {
                return ResourceManager.GetString("UnknownStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à There are unsaved changes. .
        /// </summary>
        public static string UnsavedToolTip {
            get {
                return ResourceManager.GetString("UnsavedToolTip", resourceCulture);
            }
        }
    }
}
