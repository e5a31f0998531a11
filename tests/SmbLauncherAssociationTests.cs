/*
 * Checks the AreProjectsSaved rule of SmbLauncherAssociation and the change events it raises: it
 * is true only when no held project is unsaved, an empty association counts as saved, and unknown
 * ids are ignored without events, though GetSmbApplication throws for them. xUnit builds a new
 * instance of this class for each test, so every test starts with a fresh association and an empty
 * change list.
 */
using System;
using System.Collections.Generic;
using JaldeMex.Automation.SoMachineBasic.Communication.ModbusTcpUsbGatewayManager;
using Xunit;

namespace ModbusTcpUsbGatewayManager.Tests
{
    /// <summary>
    /// The rules that the launcher list rests on, through SmbLauncherAssociation as the view model
    /// uses it.
    /// </summary>
    public class SmbLauncherAssociationTests
    {
        private readonly SmbLauncherAssociation _association = new SmbLauncherAssociation(Guid.NewGuid());
        private readonly List<string> _changes = new List<string>();

        public SmbLauncherAssociationTests()
        {
            // Records the name of every property change, so a test can check exactly which
            // notifications one step raised.
            _association.PropertyChanged += (sender, e) => _changes.Add(e.PropertyName);
        }

        [Fact]
        public void SavingDirtyingAndRemovingAProjectChangeAreProjectsSaved()
        {
            Guid smbId = Guid.NewGuid();
            // The last argument adds the project as unsaved, which turns AreProjectsSaved false.
            _association.AddSmbApplication(smbId, "a.smbp", "TM221CE16R", true);
            Assert.False(_association.AreProjectsSaved);

            _changes.Clear();
            _association.SetProjectSaved(smbId);
            Assert.True(_association.AreProjectsSaved);
            // Saving the only unsaved project raises AreProjectsSaved once and nothing else.
            Assert.Equal(new[] { "AreProjectsSaved" }, _changes);

            _association.ResetProjectStatus(smbId);
            Assert.False(_association.AreProjectsSaved);

            _changes.Clear();
            _association.RemoveSmbApplication(_association.GetSmbApplication(smbId));
            Assert.True(_association.AreProjectsSaved);
            Assert.Equal(new[] { "AreProjectsSaved" }, _changes);
        }

        [Fact]
        public void AnUnknownIdChangesNothingAndRaisesNothing()
        {
            _association.AddSmbApplication(Guid.NewGuid(), "a.smbp", "TM221CE16R", true);
            _changes.Clear();

            _association.SetProjectSaved(Guid.NewGuid());
            _association.ResetProjectStatus(Guid.NewGuid());

            Assert.False(_association.AreProjectsSaved);
            Assert.Empty(_changes);
            Assert.Throws<InvalidOperationException>(() => _association.GetSmbApplication(Guid.NewGuid()));
        }

        [Fact]
        public void AnEmptyAssociationCountsAsSaved()
        {
            Assert.True(_association.AreProjectsSaved);
        }

        [Fact]
        public void LauncherMasterComesFromTheEmbeddedStrings()
        {
            // The text comes from the program's embedded strings, so changing that resource breaks
            // this test.
            Assert.Equal("Launcher Master", _association.LauncherMaster);
        }
    }
}
