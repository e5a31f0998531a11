/*
 * Groups the applications tied to one launcher id in an observable collection and tracks whether
 * all of their projects are saved. AreProjectsSaved is computed on each read and has no setter to
 * signal changes, so each method that adds or removes an entry, or changes its saved flag, raises
 * PropertyChanged for it by hand.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using JaldeMex.Automation.SoMachineBasic.Communication.ModbusTcpUsbGatewayManager.Resources;
using System.Globalization;

namespace JaldeMex.Automation.SoMachineBasic.Communication.ModbusTcpUsbGatewayManager
{
    public class SmbLauncherAssociation : INotifyPropertyChanged
    {
        private readonly ObservableCollection<SmbApplication> _smbApplications;

        public Guid LauncherId { get; set; }

        public bool AreProjectsSaved
        {
            // Returns true for an empty collection, because All is true when there are no
            // elements.
            get { return _smbApplications.All(s => s.IsProjectSaved); }
        }

        public ObservableCollection<SmbApplication> SmbApplications
        {
            get { return _smbApplications; }
        }

        public string LauncherMaster
        {
            get
            {
                // LauncherId is the only format argument passed to the resource string.
                return string.Format(CultureInfo.CurrentCulture, ApplicationStrings.LauncherMaster, LauncherId);
            }
        }

        public SmbLauncherAssociation(Guid launcherId)
        {
            LauncherId = launcherId;
            _smbApplications = new ObservableCollection<SmbApplication>();
        }

        public void AddSmbApplication(Guid smbId, string projectFileFullPath, string deviceType, bool dirtyProject)
        {
            // IsProjectSaved is the inverse of dirtyProject, so a dirty project is added as
            // unsaved. Ids are not checked for duplicates, so the same id can be added twice.
            _smbApplications.Add(new SmbApplication
            {
                SmbId = smbId,
                ProjectFilePath = projectFileFullPath,
                DeviceType = deviceType,
                IsProjectSaved = !dirtyProject
            });

            OnPropertyChanged("AreProjectsSaved");
        }

        public void RemoveSmbApplication(SmbApplication smbApplication)
        {
            // Remove matches by reference; an instance not in the collection is ignored, but the
            // change notice is still raised.
            SmbApplications.Remove(smbApplication);

            OnPropertyChanged("AreProjectsSaved");
        }

        public SmbApplication GetSmbApplication(Guid smbId)
        {
            // Throws InvalidOperationException when no entry has this id; call HasSmbApplication
            // first if the id may be absent.
            return _smbApplications.First(s => s.SmbId == smbId);
        }

        public bool HasSmbApplication(Guid smbId)
        {
            return _smbApplications.Any(s => s.SmbId == smbId);
        }

        public void SetProjectSaved(Guid smbId)
        {
            // An unknown id is ignored and no change is raised.
            var smb = _smbApplications.Where(s => s.SmbId == smbId).FirstOrDefault();

            if (smb != null)
            {
                smb.IsProjectSaved = true;

                OnPropertyChanged("AreProjectsSaved");
            }
        }

        public void ResetProjectStatus(Guid smbId)
        {
            var smbApplication = SmbApplications.Where(s => s.SmbId == smbId).FirstOrDefault();

            if (smbApplication != null)
            {
                smbApplication.IsProjectSaved = false;

                OnPropertyChanged("AreProjectsSaved");
            }
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
