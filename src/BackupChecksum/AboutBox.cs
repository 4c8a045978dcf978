/*
 * Modal dialog that shows the product name and the version string from MainForm, closed by OK.
 */
using System.Drawing;
using System.Windows.Forms;

namespace BackupChecksum
{
	public class AboutBox : Form
	{
		private Label labelProductName;
		private Label labelVersion;
		private Button okButton;

		public AboutBox()
		{
			InitializeComponent();

			this.labelVersion.Text = "Version " + MainForm.getVersionString();
		}

		private void InitializeComponent()
		{
			this.labelProductName = new Label();
			this.labelVersion = new Label();
			this.okButton = new Button();
			this.SuspendLayout();
			//
			// labelProductName
			//
			this.labelProductName.AutoSize = true;
			this.labelProductName.Location = new Point(12, 9);
			this.labelProductName.Name = "labelProductName";
			this.labelProductName.Text = "Backup Checksum";
			//
			// labelVersion
			//
			this.labelVersion.AutoSize = true;
			this.labelVersion.Location = new Point(12, 31);
			this.labelVersion.Name = "labelVersion";
			//
			// okButton
			//
			this.okButton.DialogResult = DialogResult.OK;
			this.okButton.Location = new Point(177, 56);
			this.okButton.Name = "okButton";
			this.okButton.Size = new Size(75, 23);
			this.okButton.TabIndex = 0;
			this.okButton.Text = "&OK";
			this.okButton.UseVisualStyleBackColor = true;
			//
			// AboutBox
			//
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(264, 91);
			this.Controls.Add(this.labelProductName);
			this.Controls.Add(this.labelVersion);
			this.Controls.Add(this.okButton);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutBox";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "About Backup Checksum";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
