/*
 * Lists clock collections, one per subfolder, and returns the chosen folder in FolderPath with
 * DialogResult OK. Each show rebuilds the list from RootFolder and, outside Save mode, from
 * ReadOnlyRootFolder. The caller sets Mode and both roots before showing the form.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace TimeTraveler
{
	/// <summary>
	/// Picks a clock collection, a folder of clock files: the user's collections under
	/// RootFolder, and for Read and Append also those that come with the program under
	/// ReadOnlyRootFolder. Save mode takes a new name.
	/// </summary>
	public class ClockCollectionForm : System.Windows.Forms.Form
	{
		public enum ReadSaveMode
		{
			Read,
			Append,
			Save
		}

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ListBox lstCollections;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Button OKButton;
		private System.Windows.Forms.Button CancelBtn;

		/// <summary>
		/// Full paths in the same order as lstCollections' items. Both are cleared and refilled
		/// together, so a selected index maps straight to a path.
		/// </summary>
		private List<string> CollectionPaths = new List<string>();

		public string RootFolder { get; set; }
		public string ReadOnlyRootFolder { get; set; }
		public ReadSaveMode Mode { get; set; }
		public string FolderPath { get; private set; }

		public ClockCollectionForm()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.lstCollections = new System.Windows.Forms.ListBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.OKButton = new System.Windows.Forms.Button();
			this.CancelBtn = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(200, 18);
			this.label1.Text = "&Clock collections:";
			// 
			// lstCollections
			// 
			this.lstCollections.Location = new System.Drawing.Point(8, 28);
			this.lstCollections.Name = "lstCollections";
			this.lstCollections.Size = new System.Drawing.Size(304, 173);
			this.lstCollections.TabIndex = 0;
			this.lstCollections.SelectedIndexChanged += new System.EventHandler(this.lstCollections_SelectedIndexChanged);
			this.lstCollections.DoubleClick += new System.EventHandler(this.OKButton_Click);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 210);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(60, 18);
			this.label2.Text = "&Name:";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(70, 207);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(242, 20);
			this.txtName.TabIndex = 1;
			// 
			// OKButton
			// 
			this.OKButton.Location = new System.Drawing.Point(156, 236);
			this.OKButton.Name = "OKButton";
			this.OKButton.Size = new System.Drawing.Size(75, 23);
			this.OKButton.TabIndex = 2;
			this.OKButton.Text = "&OK";
			this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
			// 
			// CancelBtn
			// 
			this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelBtn.Location = new System.Drawing.Point(237, 236);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new System.Drawing.Size(75, 23);
			this.CancelBtn.TabIndex = 3;
			this.CancelBtn.Text = "Cancel";
			// 
			// ClockCollectionForm
			// 
			this.AcceptButton = this.OKButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.CancelBtn;
			this.ClientSize = new System.Drawing.Size(320, 268);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.lstCollections);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.OKButton);
			this.Controls.Add(this.CancelBtn);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ClockCollectionForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			if (!Visible)
				return;
			Text = Mode == ReadSaveMode.Save ? "Save Clocks As" : Mode == ReadSaveMode.Read ? "Read Clocks" : "Append Clocks";
			txtName.Enabled = Mode == ReadSaveMode.Save;
			txtName.Text = "";
			lstCollections.Items.Clear();
			CollectionPaths.Clear();
			AddCollections(RootFolder, "");
			if (Mode != ReadSaveMode.Save)
				AddCollections(ReadOnlyRootFolder, " (read only)");
		}

		private void AddCollections(string root, string note)
		{
			if (string.IsNullOrEmpty(root) || !Directory.Exists(root))
				return;
			foreach (string folder in Directory.GetDirectories(root))
			{
				CollectionPaths.Add(folder);
				lstCollections.Items.Add(Path.GetFileName(folder) + note);
			}
		}

		private void lstCollections_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (Mode == ReadSaveMode.Save && lstCollections.SelectedIndex >= 0)
				txtName.Text = Path.GetFileName(CollectionPaths[lstCollections.SelectedIndex]);
		}

		private void OKButton_Click(object sender, EventArgs e)
		{
			if (Mode == ReadSaveMode.Save)
			{
				string name = txtName.Text.Trim();
				// An empty name, or one with characters invalid in a file name, leaves the dialog
				// open without a message.
				if (name == "" || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
					return;
				// The folder is only named here; this code does not create it.
				FolderPath = Path.Combine(RootFolder, name);
			}
			else
			{
				if (lstCollections.SelectedIndex < 0)
					return;
				FolderPath = CollectionPaths[lstCollections.SelectedIndex];
			}
			DialogResult = DialogResult.OK;
		}
	}
}
