/*
 * Shows live progress of a running job by reading counters and timing from a JobState that the job
 * updates. The constructor registers the dialog in that state, and once the dialog is shown it
 * signals the job through mreStatus. A 250 ms timer refreshes the file, byte and elapsed-time
 * labels, while Pause and Abort forward to the JobState. Every close request is refused until the
 * job calls delegateClose.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BackupChecksum
{
	/// <summary>Progress dialog of a running job, shown by MainForm.newStatus on its own thread</summary>
	public class Status : Form
	{
		/// <summary>Closes the dialog, to be invoked by the job when it ends</summary>
		public readonly MethodInvoker delegateClose;

		/// <summary>
		/// The dialog reads counters from this shared state and writes only its pause timing
		/// fields.
		/// </summary>
		private readonly JobState jobState;

		/// <summary>Only the job closes the dialog, when it ends</summary>
		private bool jobEnded = false;

		private IContainer components = null;
		private Label labelOperation;
		private Label labelPath;
		private Label labelFiles;
		private Label labelBytes;
		private Label labelTime;
		private Button buttonPause;
		private Button buttonAbort;
		private Timer timer;

		public Status(JobState jobState)
		{
			InitializeComponent();

			this.jobState = jobState;
			this.delegateClose = delegate { this.jobEnded = true; this.Close(); };
			// Registers this dialog in the shared state, where the job can reach delegateClose.
			jobState.status = this;

			this.labelOperation.Text = jobState.operation;
			this.labelPath.Text = jobState.path;
			this.buttonPause.Enabled = jobState.supportPause;
			this.updateProgress();
		}

		private void Status_Shown(object sender, EventArgs e)
		{
			// The job waits for this, before it goes on and can invoke delegateClose
			this.jobState.mreStatus.Set();
		}

		private void Status_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Cancels user closes such as the title bar or Alt+F4 while the job runs;
			// delegateClose sets jobEnded first, so its own Close goes through.
			e.Cancel = !this.jobEnded;
		}

		private void timer_Tick(object sender, EventArgs e)
		{
			this.updateProgress();
		}

		private void buttonPause_Click(object sender, EventArgs e)
		{
			// Paused time is kept out of the duration: (now - sincePauseTime) + additionalTime
			if (this.jobState.TogglePause())
			{
				// Now paused, so the running stretch is banked: for example, 10 s banked plus 4 s
				// since the last resume gives 14 s.
				this.jobState.additionalTime += DateTime.Now - this.jobState.sincePauseTime;
				this.buttonPause.Text = "Resume";
			}
			else
			{
				// Running again, so a new stretch starts from here.
				this.jobState.sincePauseTime = DateTime.Now;
				this.buttonPause.Text = "Pause";
			}
		}

		private void buttonAbort_Click(object sender, EventArgs e)
		{
			this.jobState.Abort();
			this.buttonPause.Enabled = false;
			this.buttonAbort.Enabled = false;
		}

		private void updateProgress()
		{
			// While paused only the banked time counts, so the shown duration stays still.
			var duration = this.jobState.additionalTime;
			if (!this.jobState.bIsPaused)
				duration += DateTime.Now - this.jobState.sincePauseTime;

			this.labelFiles.Text = "Files: " + this.jobState.currentFile + " of " + this.jobState.totalFiles;
			this.labelBytes.Text = "Processed: " + MainForm.formatNumBytes(this.jobState.processedBytes)
				+ " of " + MainForm.formatNumBytes(this.jobState.totalBytes);
			this.labelTime.Text = "Elapsed time: " + MainForm.formatDuration(duration);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new Container();
			this.labelOperation = new Label();
			this.labelPath = new Label();
			this.labelFiles = new Label();
			this.labelBytes = new Label();
			this.labelTime = new Label();
			this.buttonPause = new Button();
			this.buttonAbort = new Button();
			this.timer = new Timer(this.components);
			this.SuspendLayout();
			//
			// labelOperation
			//
			this.labelOperation.AutoSize = true;
			this.labelOperation.Location = new Point(12, 9);
			this.labelOperation.Name = "labelOperation";
			//
			// labelPath
			//
			this.labelPath.AutoEllipsis = true;
			this.labelPath.Location = new Point(12, 31);
			this.labelPath.Name = "labelPath";
			this.labelPath.Size = new Size(440, 13);
			//
			// labelFiles
			//
			this.labelFiles.AutoSize = true;
			this.labelFiles.Location = new Point(12, 57);
			this.labelFiles.Name = "labelFiles";
			//
			// labelBytes
			//
			this.labelBytes.AutoSize = true;
			this.labelBytes.Location = new Point(12, 79);
			this.labelBytes.Name = "labelBytes";
			//
			// labelTime
			//
			this.labelTime.AutoSize = true;
			this.labelTime.Location = new Point(12, 101);
			this.labelTime.Name = "labelTime";
			//
			// buttonPause
			//
			this.buttonPause.Location = new Point(296, 126);
			this.buttonPause.Name = "buttonPause";
			this.buttonPause.Size = new Size(75, 23);
			this.buttonPause.TabIndex = 0;
			this.buttonPause.Text = "Pause";
			this.buttonPause.UseVisualStyleBackColor = true;
			this.buttonPause.Click += new EventHandler(this.buttonPause_Click);
			//
			// buttonAbort
			//
			this.buttonAbort.Location = new Point(377, 126);
			this.buttonAbort.Name = "buttonAbort";
			this.buttonAbort.Size = new Size(75, 23);
			this.buttonAbort.TabIndex = 1;
			this.buttonAbort.Text = "Abort";
			this.buttonAbort.UseVisualStyleBackColor = true;
			this.buttonAbort.Click += new EventHandler(this.buttonAbort_Click);
			//
			// timer
			//
			this.timer.Enabled = true;
			this.timer.Interval = 250;
			this.timer.Tick += new EventHandler(this.timer_Tick);
			//
			// Status
			//
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(464, 161);
			this.Controls.Add(this.labelOperation);
			this.Controls.Add(this.labelPath);
			this.Controls.Add(this.labelFiles);
			this.Controls.Add(this.labelBytes);
			this.Controls.Add(this.labelTime);
			this.Controls.Add(this.buttonPause);
			this.Controls.Add(this.buttonAbort);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Status";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Backup Checksum - Status";
			this.FormClosing += new FormClosingEventHandler(this.Status_FormClosing);
			this.Shown += new EventHandler(this.Status_Shown);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
