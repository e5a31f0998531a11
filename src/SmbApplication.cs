/*
 * Holds one application's id, saved flag, project file path and device type as bindable
 * properties. Each setter stores its value and then raises PropertyChanged with the property's
 * name, even when the new value equals the old one.
 */
using System;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using JaldeMex.Automation.SoMachineBasic.Communication.ModbusTcpUsbGatewayManager.Properties;

namespace JaldeMex.Automation.SoMachineBasic.Communication.ModbusTcpUsbGatewayManager
{
    public class SmbApplication : INotifyPropertyChanged
    {
        private Guid _smbId;
        /// <summary>
        /// False by default, so a new instance counts as unsaved until this is set.
        /// </summary>
        private bool _isProjectSaved;
        private string _projectFilePath;
        private string _deviceType;

        public Guid SmbId
        {
            get { return _smbId; }
            set
            {
                _smbId = value;

                // The name passed must match the property name exactly, or bound views will not
                // refresh.
                OnPropertyChanged("SmbId");
            }
        }

        public bool IsProjectSaved
        {
            get { return _isProjectSaved; }
            set
            {
                _isProjectSaved = value;

                OnPropertyChanged("IsProjectSaved");
            }
        }

        public string ProjectFilePath
        {
            get { return _projectFilePath; }
            set
            {
                _projectFilePath = value;

                OnPropertyChanged("ProjectFilePath");
            }
        }

        public string DeviceType
        {
            get { return _deviceType; }
            set
            {
                _deviceType = value;

                OnPropertyChanged("DeviceType");
            }
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// This is public, so other classes can raise a change for any name; it does nothing when
        /// no handler is subscribed.
        /// </summary>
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
