/*
 * Displays the update list that UpdateManager prepared and lets the user install it. On load,
 * ShowUpdates copies UpdateManager's shared static fields into the list and labels. Clicking
 * Update calls UpdateManager.Start synchronously, then shows the outcome and reveals Close, which
 * closes the form just as Cancel does.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using LorbeRa.SoftwareUpdate2;
using LorbeRa.SoftwareUpdate2.Properties;
using Updater;
using System.Runtime.CompilerServices;

namespace Dialogs
{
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
        public UpdateForm()
        {
            InitializeComponent();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddFileItem(UpdateFileInfo file)
        {
            Label item = new Label();
            item.Size = new Size(420, 24);
            item.ImageList = imageList;
            item.ImageKey = "download";
            item.ImageAlign = ContentAlignment.MiddleLeft;
            item.TextAlign = ContentAlignment.MiddleLeft;
            item.Padding = new Padding(20, 0, 0, 0);
            // Size is in bytes, so a 2560-byte file reads "2.5 KB"; the 20-pixel left padding
            // indents the text from the left edge where the icon sits.
            item.Text = string.Format("{0}    version {1}    {2:0.0} KB", file.Name, file.Version, file.Size / 1024.0);
            fileListPanel.Controls.Add(item);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnUpdateButtonClick(object sender, EventArgs e)
        {
            // Both buttons stay disabled afterwards, so Close becomes the only usable button once
            // an update has run.
            updateButton.Enabled = false;
            cancelButton.Enabled = false;
            UpdateManager.Start();
            string error = Convert.ToString(UpdateManager.ErrorMessage);
            // A non-empty error wins over the status text; Start clears the error first, so an
            // earlier load error does not linger.
            statusLabel.Text = error.Length > 0 ? error : Convert.ToString(UpdateManager.StatusMessage);
            closeButton.Visible = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCancelButtonClick(object sender, EventArgs e)
        {
            Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFormLoad(object sender, EventArgs e)
        {
            ShowUpdates();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// The image list is filled before titleLabel looks up the "update" image by key; Close
        /// starts hidden and shares the Cancel handler.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            titleLabel = new Label();
            updateButton = new Button();
            imageList = new ImageList();
            cancelButton = new Button();
            contentPanel = new Panel();
            fileListPanel = new FlowLayoutPanel();
            statusLabel = new Label();
            infoLabel = new Label();
            closeButton = new Button();
            imageList.Images.Add("download", Resources.download);
            imageList.Images.Add("update", Resources.update);
            titleLabel.Name = "titleLabel";
            titleLabel.Dock = DockStyle.Top;
            titleLabel.Height = 48;
            titleLabel.Font = new Font(Font, FontStyle.Bold);
            titleLabel.Image = imageList.Images["update"];
            titleLabel.ImageAlign = ContentAlignment.MiddleLeft;
            titleLabel.Text = "Software update";
            titleLabel.TextAlign = ContentAlignment.MiddleCenter;
            infoLabel.Name = "infoLabel";
            infoLabel.SetBounds(12, 56, 460, 36);
            fileListPanel.Name = "fileListPanel";
            fileListPanel.Dock = DockStyle.Fill;
            fileListPanel.FlowDirection = FlowDirection.TopDown;
            fileListPanel.WrapContents = false;
            fileListPanel.AutoScroll = true;
            contentPanel.Name = "contentPanel";
            contentPanel.SetBounds(12, 96, 460, 160);
            contentPanel.BorderStyle = BorderStyle.FixedSingle;
            contentPanel.Controls.Add(fileListPanel);
            statusLabel.Name = "statusLabel";
            statusLabel.SetBounds(12, 262, 460, 36);
            updateButton.Name = "updateButton";
            updateButton.SetBounds(226, 306, 78, 26);
            updateButton.Text = "Update";
            updateButton.Click += OnUpdateButtonClick;
            cancelButton.Name = "cancelButton";
            cancelButton.SetBounds(310, 306, 78, 26);
            cancelButton.Text = "Cancel";
            cancelButton.Click += OnCancelButtonClick;
            closeButton.Name = "closeButton";
            closeButton.SetBounds(394, 306, 78, 26);
            closeButton.Text = "Close";
            closeButton.Visible = false;
            closeButton.Click += OnCancelButtonClick;
            Text = "Software update";
            ClientSize = new Size(484, 344);
            Controls.AddRange(new Control[] { contentPanel, infoLabel, statusLabel, updateButton, cancelButton, closeButton, titleLabel });
            Load += OnFormLoad;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowUpdates()
        {
            List<UpdateFileInfo> updates = UpdateManager.AvailableUpdates;
            if (updates != null)
            {
                foreach (UpdateFileInfo file in updates)
                {
                    if (file.IsShow)
                    {
                        AddFileItem(file);
                    }
                }
            }
            infoLabel.Text = Convert.ToString(UpdateManager.StatusMessage);
            statusLabel.Text = Convert.ToString(UpdateManager.ErrorMessage);
            // The count includes entries whose IsShow is false, so Update can be enabled while the
            // visible list is empty.
            updateButton.Enabled = updates != null && updates.Count > 0;
        }
    }
}
