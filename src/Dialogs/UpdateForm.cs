using System;
using System.Windows.Forms;
using System.Resources;
using LorbeRa.SoftwareUpdate2;
using System.Runtime.CompilerServices;

namespace Dialogs
{
    /// <summary>
    /// Window that lists the available update files and lets the user start or cancel the update.
    /// </summary>
    public class UpdateForm : Form
    {
        private Label titleLabel;
        private Button updateButton;
        private ImageList imageList;
        private Button cancelButton;
        private Panel contentPanel;
        private FlowLayoutPanel fileListPanel;
        private Label statusLabel;
        private Label infoLabel;
        private Button closeButton;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UpdateForm() { }

        /// <summary>
        /// Adds the display row for a single file entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddFileItem(UpdateFileInfo file) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnUpdateButtonClick(object sender, EventArgs e) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCancelButtonClick(object sender, EventArgs e) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFormLoad(object sender, EventArgs e) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent() { }

        /// <summary>
        /// Fills the list panel with the available updates.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowUpdates() { }
    }
}
