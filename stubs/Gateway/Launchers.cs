// Part of the gateway stand-in (see Program.cs): the launcher programs and the tool instances they
// open, played by lines typed at the console.
using System;
using System.Collections.Generic;
using System.Linq;
using JaldeMex.Automation.SoMachineBasic.Communication.ModbusTcpUsbGatewayManager.LauncherDebuggerServiceReference;

namespace Gateway
{
    /// <summary>
    /// The launchers and tool instances that the stand-in knows; each typed line changes them and
    /// tells every connected program.
    /// </summary>
    public class Launchers
    {
        private readonly List<Guid> _launchers = new List<Guid>();
        private readonly Dictionary<Guid, SoMachineBasicApp> _instances = new Dictionary<Guid, SoMachineBasicApp>();

        public GatewayService Service { get; set; }

        public List<Guid> GetLauncherApplications()
        {
            lock (_instances)
            {
                return _launchers.ToList();
            }
        }

        public Dictionary<Guid, SoMachineBasicApp> GetSmbLauncherAssociations()
        {
            lock (_instances)
            {
                return _instances.ToDictionary(i => i.Key, i => i.Value);
            }
        }

        /// <summary>
        /// Runs one typed line and returns what to print.
        /// </summary>
        public string Execute(string line)
        {
            string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                return string.Empty;
            }

            lock (_instances)
            {
                try
                {
                    return Execute(words);
                }
                catch (ArgumentException ex)
                {
                    return "error: " + ex.Message;
                }
            }
        }

        private string Execute(string[] words)
        {
            switch (words[0] + "/" + words.Length)
            {
                case "launcher/1":
                    Guid launcherId = Guid.NewGuid();
                    _launchers.Add(launcherId);
                    Service.SendToLauncherClients(c => c.SetNewLauncherApplicationConnected(launcherId));
                    return launcherId.ToString();
                case "open/4":
                case "create/4":
                    return Launch(Launcher(words[1]), words[2], words[3], words[0] == "create");
                case "dirty/2":
                    return Notify(OperationType.ProjectDirtyNotification, Instance(words[1]), true);
                case "save/2":
                    return Notify(OperationType.SaveProject, Instance(words[1]), false);
                case "close/2":
                    Guid closed = Instance(words[1]);
                    Notify(OperationType.CloseProject, closed, false);
                    _instances.Remove(closed);
                    return string.Empty;
                case "saveall/2":
                    Guid savingLauncher = Launcher(words[1]);
                    Dictionary<Guid, SavingStatus> saved = InstancesOf(savingLauncher).ToDictionary(id => id, id => SavingStatus.Saved);
                    foreach (Guid id in saved.Keys)
                    {
                        _instances[id].IsDirty = false;
                    }

                    SaveProjectsResult saveResult = new SaveProjectsResult { SmbSavingStatus = saved };
                    return Send(saveResult, OperationType.SaveProjects, savingLauncher, Guid.Empty);
                case "closeall/2":
                    Guid closingLauncher = Launcher(words[1]);
                    Dictionary<Guid, ClosingStatus> closedAll = InstancesOf(closingLauncher).ToDictionary(id => id, id => ClosingStatus.Closed);
                    foreach (Guid id in closedAll.Keys)
                    {
                        _instances.Remove(id);
                    }

                    CloseProjectsResult closeResult = new CloseProjectsResult { SmbClosingStatus = closedAll };
                    return Send(closeResult, OperationType.CloseAllProjects, closingLauncher, Guid.Empty);
                case "quit/2":
                    Guid quitting = Launcher(words[1]);
                    foreach (Guid id in InstancesOf(quitting))
                    {
                        _instances.Remove(id);
                    }

                    _launchers.Remove(quitting);
                    Service.SendToLauncherClients(c => c.SetLauncherApplicationDisconnected(quitting));
                    return string.Empty;
                default:
                    throw new ArgumentException("unknown command: " + string.Join(" ", words));
            }
        }

        private string Launch(Guid launcherId, string projectFile, string deviceType, bool create)
        {
            Guid smbId = Guid.NewGuid();
            _instances.Add(smbId, new SoMachineBasicApp { SoMachineId = launcherId, ProjectFilePath = projectFile, DeviceType = deviceType, IsDirty = create });
            OperationResponse result = create
                ? (OperationResponse)new CreateProjectResult { ProjectFileFullPath = projectFile, DeviceType = deviceType }
                : new OpenProjectResult { ProjectFileFullPath = projectFile, DeviceType = deviceType };
            Send(result, create ? OperationType.CreateProject : OperationType.OpenProject, launcherId, smbId);
            return smbId.ToString();
        }

        private string Notify(OperationType operationType, Guid smbId, bool dirty)
        {
            _instances[smbId].IsDirty = dirty;
            return Send(new OperationResponse(), operationType, _instances[smbId].SoMachineId, smbId);
        }

        private string Send(OperationResponse result, OperationType operationType, Guid launcherId, Guid smbId)
        {
            result.OperationType = operationType;
            result.ResponseCode = ResponseCode.OK;
            result.SoMachineOneGuid = launcherId;
            result.SoMachineBasicGuid = smbId;
            Service.SendToLauncherClients(c => c.SendNotification(result));
            return string.Empty;
        }

        private List<Guid> InstancesOf(Guid launcherId)
        {
            return _instances.Where(i => i.Value.SoMachineId == launcherId).Select(i => i.Key).ToList();
        }

        private Guid Launcher(string word)
        {
            Guid id;
            if (!Guid.TryParse(word, out id) || !_launchers.Contains(id))
            {
                throw new ArgumentException("unknown launcher: " + word);
            }

            return id;
        }

        private Guid Instance(string word)
        {
            Guid id;
            if (!Guid.TryParse(word, out id) || !_instances.ContainsKey(id))
            {
                throw new ArgumentException("unknown tool instance: " + word);
            }

            return id;
        }
    }
}
