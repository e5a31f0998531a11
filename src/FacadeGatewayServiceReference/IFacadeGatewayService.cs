using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ServiceModel;
using System;
using JaldeMex.Automation.SoMachineBasic.Communication.ModbusTcpUsbGatewayManager.LauncherDebuggerServiceReference;
namespace JaldeMex.Automation.SoMachineBasic.Communication.ModbusTcpUsbGatewayManager.FacadeGatewayServiceReference {
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(ConfigurationName="FacadeGatewayServiceReference.IFacadeGatewayService", CallbackContract=typeof(IFacadeGatewayServiceCallback))]
    public interface IFacadeGatewayService {
        
        [OperationContractAttribute(Action="http://tempuri.org/IFacadeGatewayService/Connect", ReplyAction="http://tempuri.org/IFacadeGatewayService/ConnectResponse")]
        void Connect();
        
        [OperationContractAttribute(Action="http://tempuri.org/IFacadeGatewayService/Disconnect", ReplyAction="http://tempuri.org/IFacadeGatewayService/DisconnectResponse")]
        void Disconnect();
    }
    
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface IFacadeGatewayServiceCallback {
        
        [OperationContractAttribute(Action="http://tempuri.org/IFacadeGatewayService/NumberConnectedClientsUpdated", ReplyAction="http://tempuri.org/IFacadeGatewayService/NumberConnectedClientsUpdatedResponse")]
        void NumberConnectedClientsUpdated(int numberConnectedClients);
        
        [OperationContractAttribute(Action="http://tempuri.org/IFacadeGatewayService/FrameSent", ReplyAction="http://tempuri.org/IFacadeGatewayService/FrameSentResponse")]
        void FrameSent(string frame);
        
        [OperationContractAttribute(Action="http://tempuri.org/IFacadeGatewayService/FrameReceived", ReplyAction="http://tempuri.org/IFacadeGatewayService/FrameReceivedResponse")]
        void FrameReceived(string frame);
    }
    
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(ConfigurationName="FacadeGatewayServiceReference.IGatewayManagerSpyService")]
    public interface IGatewayManagerSpyService {
        
        [OperationContractAttribute(Action="http://tempuri.org/IGatewayManagerSpyService/IsGatewayManagerRunning", ReplyAction="http://tempuri.org/IGatewayManagerSpyService/IsGatewayManagerRunningResponse")]
        bool IsGatewayManagerRunning();
        
        [OperationContractAttribute(Action="http://tempuri.org/IGatewayManagerSpyService/StartGatewayManager", ReplyAction="http://tempuri.org/IGatewayManagerSpyService/StartGatewayManagerResponse")]
        bool StartGatewayManager();
    }
    
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(ConfigurationName="FacadeGatewayServiceReference.INetManageService")]
    public interface INetManageService {
        
        [OperationContractAttribute(Action="http://tempuri.org/INetManageService/ExecuteNetmanageService", ReplyAction="http://tempuri.org/INetManageService/ExecuteNetmanageServiceResponse")]
        System.Collections.Generic.List<byte[]> ExecuteNetmanageService(byte[] requestPdu);
        
        [OperationContractAttribute(Action="http://tempuri.org/INetManageService/ExecuteNetmanageServiceBySymboli" +
            "c", ReplyAction="http://tempuri.org/INetManageService/ExecuteNetmanageServiceBySymbolicResponse" +
            "")]
        System.Collections.Generic.Dictionary<string, byte[]> ExecuteNetmanageServiceBySymbolic(string symbolicName, byte[] requestPdu);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class FacadeGatewayServiceClient : System.ServiceModel.DuplexClientBase<IFacadeGatewayService>, IFacadeGatewayService {
        
        public FacadeGatewayServiceClient(System.ServiceModel.InstanceContext callbackInstance) : 
                base(callbackInstance) {
        }
        
        public void Connect() {
            base.Channel.Connect();
        }
        
        public void Disconnect() {
            base.Channel.Disconnect();
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class NetManageServiceClient : System.ServiceModel.ClientBase<INetManageService>, INetManageService {
        
        public NetManageServiceClient() {
        }
        
        public System.Collections.Generic.List<byte[]> ExecuteNetmanageService(byte[] requestPdu) {
            return base.Channel.ExecuteNetmanageService(requestPdu);
        }
        
        public System.Collections.Generic.Dictionary<string, byte[]> ExecuteNetmanageServiceBySymbolic(string symbolicName, byte[] requestPdu) {
            return base.Channel.ExecuteNetmanageServiceBySymbolic(symbolicName, requestPdu);
        }
    }
}
