using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ServiceModel;
using System;
using System.Runtime.Serialization;
namespace JaldeMex.Automation.SoMachineBasic.Communication.ModbusTcpUsbGatewayManager.LauncherDebuggerServiceReference {
    
    
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(ConfigurationName="LauncherDebuggerServiceReference.ILauncherDebuggerDuplex", CallbackContract=typeof(ILauncherDebuggerDuplexCallback), SessionMode=SessionMode.Required)]
    public interface ILauncherDebuggerDuplex {
        
        [OperationContractAttribute(Action="http://tempuri.org/ILauncherDebuggerDuplex/Connect", ReplyAction="http://tempuri.org/ILauncherDebuggerDuplex/ConnectResponse")]
        void Connect();
        
        [OperationContractAttribute(Action="http://tempuri.org/ILauncherDebuggerDuplex/Disconnect", ReplyAction="http://tempuri.org/ILauncherDebuggerDuplex/DisconnectResponse")]
        bool Disconnect();
        
        [OperationContractAttribute(Action="http://tempuri.org/ILauncherDebuggerDuplex/IsAlive", ReplyAction="http://tempuri.org/ILauncherDebuggerDuplex/IsAliveResponse")]
        bool IsAlive();
        
        [OperationContractAttribute(Action="http://tempuri.org/ILauncherDebuggerDuplex/GetLauncherApplications", ReplyAction="http://tempuri.org/ILauncherDebuggerDuplex/GetLauncherApplicationsResponse")]
        System.Collections.Generic.List<System.Guid> GetLauncherApplications();
        
        [OperationContractAttribute(Action="http://tempuri.org/ILauncherDebuggerDuplex/GetSmbLauncherAssociations", ReplyAction="http://tempuri.org/ILauncherDebuggerDuplex/GetSmbLauncherAssociationsResponse")]
        System.Collections.Generic.Dictionary<System.Guid, SoMachineBasicApp> GetSmbLauncherAssociations();
    }
    
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface ILauncherDebuggerDuplexCallback {
        
        [OperationContractAttribute(Action="http://tempuri.org/ILauncherDebuggerDuplex/SendNotification", ReplyAction="http://tempuri.org/ILauncherDebuggerDuplex/SendNotificationResponse")]
        void SendNotification(OperationResponse result);
        
        [OperationContractAttribute(Action="http://tempuri.org/ILauncherDebuggerDuplex/SetNewLauncherApplicationC" +
            "onnected", ReplyAction="http://tempuri.org/ILauncherDebuggerDuplex/SetNewLauncherApplicationConne" +
            "ctedResponse")]
        void SetNewLauncherApplicationConnected(System.Guid launcherId);
        
        [OperationContractAttribute(Action="http://tempuri.org/ILauncherDebuggerDuplex/SetLauncherApplicationDis" +
            "connected", ReplyAction="http://tempuri.org/ILauncherDebuggerDuplex/SetLauncherApplicationDisco" +
            "nnectedResponse")]
        void SetLauncherApplicationDisconnected(System.Guid launcherId);
    }
    
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name="ClosingStatus", Namespace="http://schemas.datacontract.org/2004/07/JaldeMex.Automation.SoMachineBas" +
        "ic.Communication.SoMachineWcfContracts.Models")]
    public enum ClosingStatus : int {
        
        [EnumMemberAttribute()]
        NotClosed = 0,
        
        [EnumMemberAttribute()]
        Closed = 1,
        
        [EnumMemberAttribute()]
        CannotClose = 2,
    }
    
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name="OperationType", Namespace="http://schemas.datacontract.org/2004/07/JaldeMex.Automation.SoMachineBas" +
        "ic.Communication.SoMachineWcfContracts.Models")]
    public enum OperationType : int {
        
        [EnumMemberAttribute()]
        None = 0,
        
        [EnumMemberAttribute()]
        OpenProject = 1,
        
        [EnumMemberAttribute()]
        CreateProject = 2,
        
        [EnumMemberAttribute()]
        SaveProjects = 3,
        
        [EnumMemberAttribute()]
        SaveProject = 4,
        
        [EnumMemberAttribute()]
        SaveProjectAs = 5,
        
        [EnumMemberAttribute()]
        CloseProject = 6,
        
        [EnumMemberAttribute()]
        CloseAllProjects = 7,
        
        [EnumMemberAttribute()]
        ChangeDeviceType = 8,
        
        [EnumMemberAttribute()]
        ShowDevice = 9,
        
        [EnumMemberAttribute()]
        GetDeviceType = 10,
        
        [EnumMemberAttribute()]
        GetProjectState = 11,
        
        [EnumMemberAttribute()]
        ProjectClosedNotification = 12,
        
        [EnumMemberAttribute()]
        ProjectDirtyNotification = 13,
    }
    
    /// <summary>
    /// Represents the status of a soM project.
    /// </summary>
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name="ProjectState", Namespace="http://schemas.datacontract.org/2004/07/JaldeMex.Automation.SoMachineBas" +
        "ic.Communication.SoMachineWcfContracts.Models")]
    public enum ProjectState : int {
        
        [EnumMemberAttribute()]
        Idle = 0,
        
        [EnumMemberAttribute()]
        Busy = 1,
    }
    
    [DataContractAttribute(Name="ResponseCode", Namespace="http://schemas.datacontract.org/2004/07/JaldeMex.Automation.SoMachineBas" +
        "ic.Communication.SoMachineWcfContracts.Models")]
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum ResponseCode : int {
        
        [EnumMemberAttribute(Value="Ok")]
        OK = 0,
        
        [EnumMemberAttribute()]
        SoMachineOneGuidNotFound = 1,
        
        [EnumMemberAttribute()]
        SoMachineBasicGuidNotFound = 2,
        
        [EnumMemberAttribute()]
        PendingOperation = 3,
        
        [EnumMemberAttribute()]
        NotSupported = 4,
        
        [EnumMemberAttribute()]
        SoMachineBasicApplicationNotStarted = 5,
        
        [EnumMemberAttribute()]
        MaxSoMachineBasicInstanceReached = 6,
        
        [EnumMemberAttribute()]
        SoMachineBasicApplicationNotFound = 7,
        
        [EnumMemberAttribute()]
        M221TypeNotFound = 10,
        
        [EnumMemberAttribute()]
        ProjectFileAlreadyOpen = 11,
        
        [EnumMemberAttribute()]
        ProjectFileNotFound = 12,
        
        [EnumMemberAttribute()]
        ProjectFileAccessDenied = 13,
        
        [EnumMemberAttribute()]
        ProjectFileInvalid = 14,
        
        [EnumMemberAttribute()]
        ProjectFileReadonly = 15,
        
        [EnumMemberAttribute()]
        ApplicationBusy = 16,
        
        [EnumMemberAttribute()]
        CannotExecuteOperation = 20,
        
        [EnumMemberAttribute()]
        Unknown = 30,
    }
    /// <summary>
    /// Represents the status of a soM project.
    /// </summary>
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name="SavingStatus", Namespace="http://schemas.datacontract.org/2004/07/JaldeMex.Automation.SoMachineBas" +
        "ic.Communication.SoMachineWcfContracts.Models")]
    public enum SavingStatus : int {
        
        [EnumMemberAttribute()]
        Unsaved = 0,
        
        [EnumMemberAttribute()]
        Saving = 1,
        
        [EnumMemberAttribute()]
        Saved = 2,
        
        [EnumMemberAttribute()]
        CannotSave = 3,
        
        [EnumMemberAttribute()]
        Unknown = 4,
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name="OperationResponse", Namespace="http://schemas.datacontract.org/2004/07/JaldeMex.Automation.SoMachineBas" +
        "ic.Communication.SoMachineWcfContracts.Models")]
    [KnownTypeAttribute(typeof(OpenProjectResult))]
    [KnownTypeAttribute(typeof(CreateProjectResult))]
    [KnownTypeAttribute(typeof(CloseProjectsResult))]
    [KnownTypeAttribute(typeof(SaveProjectsResult))]
    public partial class OperationResponse {
        
        [DataMemberAttribute()]
        public OperationType OperationType { get; set; }
        
        [DataMemberAttribute()]
        public ResponseCode ResponseCode { get; set; }
        
        [DataMemberAttribute()]
        public System.Guid SoMachineOneGuid { get; set; }
        
        [DataMemberAttribute()]
        public System.Guid SoMachineBasicGuid { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name="OpenProjectResult", Namespace="http://schemas.datacontract.org/2004/07/JaldeMex.Automation.SoMachineBas" +
        "ic.Communication.SoMachineWcfContracts.Models")]
    public partial class OpenProjectResult : OperationResponse {
        
        [DataMemberAttribute()]
        public string ProjectFileFullPath { get; set; }
        
        [DataMemberAttribute()]
        public string DeviceType { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name="CreateProjectResult", Namespace="http://schemas.datacontract.org/2004/07/JaldeMex.Automation.SoMachineBas" +
        "ic.Communication.SoMachineWcfContracts.Models")]
    public partial class CreateProjectResult : OperationResponse {
        
        [DataMemberAttribute()]
        public string ProjectFileFullPath { get; set; }
        
        [DataMemberAttribute()]
        public string DeviceType { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name="CloseProjectsResult", Namespace="http://schemas.datacontract.org/2004/07/JaldeMex.Automation.SoMachineBas" +
        "ic.Communication.SoMachineWcfContracts.Models")]
    public partial class CloseProjectsResult : OperationResponse {
        
        [DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<System.Guid, ClosingStatus> SmbClosingStatus { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name="SaveProjectsResult", Namespace="http://schemas.datacontract.org/2004/07/JaldeMex.Automation.SoMachineBas" +
        "ic.Communication.SoMachineWcfContracts.Models")]
    public partial class SaveProjectsResult : OperationResponse {
        
        [DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<System.Guid, SavingStatus> SmbSavingStatus { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name="SoMachineBasicApp", Namespace="http://schemas.datacontract.org/2004/07/JaldeMex.Automation.SoMachineBas" +
        "ic.Communication.SoMachineWcfContracts.Models")]
    public partial class SoMachineBasicApp {
        
        [DataMemberAttribute()]
        public System.Guid SoMachineId { get; set; }
        
        [DataMemberAttribute()]
        public string ProjectFilePath { get; set; }
        
        [DataMemberAttribute()]
        public string DeviceType { get; set; }
        
        [DataMemberAttribute()]
        public bool IsDirty { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class LauncherDebuggerDuplexClient : System.ServiceModel.DuplexClientBase<ILauncherDebuggerDuplex>, ILauncherDebuggerDuplex {
        
        public LauncherDebuggerDuplexClient(System.ServiceModel.InstanceContext callbackInstance) : 
                base(callbackInstance) {
        }
        
        public void Connect() {
            base.Channel.Connect();
        }
        
        public bool Disconnect() {
            return base.Channel.Disconnect();
        }
        
        public bool IsAlive() {
            return base.Channel.IsAlive();
        }
        
        public System.Collections.Generic.List<System.Guid> GetLauncherApplications() {
            return base.Channel.GetLauncherApplications();
        }
        
        public System.Collections.Generic.Dictionary<System.Guid, SoMachineBasicApp> GetSmbLauncherAssociations() {
            return base.Channel.GetSmbLauncherAssociations();
        }
    }
}
