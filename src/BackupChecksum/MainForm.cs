/*
 * Provides the main window of a backup checksum tool with three tabs: computing a checksum list
 * for a file or folder tree, comparing two such lists, and searching for equal files. Each start
 * button checks its output paths with confirmOverwriteFiles, packs the control values into an
 * array and runs the job on a new thread so the window stays responsive. A job shares a JobState
 * with a Status dialog running on its own thread. The job waits for that dialog, advances
 * currentFile as it works, closes the dialog through Invoke and then shows a summary from
 * showDoneMessage. Checksum lists are UTF-8 text: '#' header lines naming the program and the base
 * path, then one checksum|size|relative path line per file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace BackupChecksum
{
	/// <summary>
	/// Holds the UI handlers and also the static helpers that the job threads and other classes
	/// call through internal members: file enumeration, checksum-file parsing, byte comparison and
	/// formatting.
	/// </summary>
	public class MainForm : Form
	{
		public static readonly int version = 80; // 0.80

		/// <summary>
		/// Written as the first line of every checksum file and checked again by isChecksumFile, so
		/// changing it stops existing lists from being recognised.
		/// </summary>
		private static readonly String programIdComment = "# BackupChecksum";
		/// <summary>
		/// Header line, e.g. version 80 gives "# BackupChecksum v0.80"; it still starts with
		/// programIdComment, which is all that detection looks at.
		/// </summary>
		private static readonly String programVersionComment = programIdComment + " v" + MainForm.getVersionString();
		/// <summary>
		/// Prefix of the header line naming the folder that relative paths are taken from;
		/// readChecksumFile keeps the text between this prefix and the next quote, so a base path
		/// holding a quote would be cut short.
		/// </summary>
		private static readonly String basePathComment = "# BasePath: \"";
		private static readonly String basePathCommentEnd = "\"";

		public static readonly int bufSize  = 2097152; // 2 MiB
		/// <summary>
		/// Passed with bufSize and numCalcThreads to CalcChecksumJob; compareFiles uses only
		/// bufSize, allocating two such buffers per call.
		/// </summary>
		public static readonly int bufCount = 32;
		public static readonly int numCalcThreads = 4;

		/// <summary>
		/// The index equals the number of 1024 divisions in formatNumBytes; "E" is the last, which
		/// keeps the divisor within UInt64.
		/// </summary>
		private static readonly String[] prefixes = { "", "k", "M", "G", "T", "P", "E" };

		/// <summary>
		/// Manage the grey suggested paths in the result and error log boxes of the calculate tab;
		/// tbTargetFolder_TextChanged fills them.
		/// </summary>
		private readonly DefaultTextHandler dthResultFilePath;
		private readonly DefaultTextHandler dthErrorLogPathCalc;

		private IContainer components = null;
		private MenuStrip menuStrip;
		private ToolStripMenuItem fileToolStripMenuItem;
		private ToolStripMenuItem exitToolStripMenuItem;
		private ToolStripMenuItem helpToolStripMenuItem;
		private ToolStripMenuItem aboutBackupChecksumToolStripMenuItem;
		private StatusStrip statusStrip;
		private ToolStripStatusLabel toolStripStatusLabel;
		private TabPage tabPageCompareChecksums;
		private Button buttonFirstFile;
		private Button buttonCompare;
		private Button buttonErrorLogPath;
		private Label labelErrorLogPath;
		private TextBox tbErrorLogPath;
		private TextBox tbSecondFile;
		private TextBox tbFirstFile;
		private Button buttonSecondFile;
		private Label labelSecondFile;
		private Label labelFirstFile;
		private TabPage tabPageCalculateChecksum;
		private Button buttonStartCalculation;
		private Label labelResultFilePath;
		private Button buttonTargetFolder;
		private Label labelTargetPath;
		private TextBox tbTargetPath;
		private TextBox tbResultFilePath;
		private Button buttonResultFilePath;
		private TabControl tabControl;
		private Button buttonErrorLogPathCalc;
		private Label labelErrorLogPathCalc;
		private TextBox tbErrorLogPathCalc;
		private TabPage tabPageFindEqualFiles;
		private Button buttonSearchFilePathFile;
		private Button buttonSearch;
		private Button buttonSearchLogFile;
		private Label labelSearchLogFile;
		private TextBox tbSearchLogFile;
		private TextBox tbSearchChecksum;
		private TextBox tbSearchFilePath;
		private Button buttonSearchChecksumFile;
		private Label labelSearchChecksum;
		private Label labelSearchFilePath;
		private FolderBrowserDialog folderBrowserDialog;
		private OpenFileDialog openFileDialog;
		private SaveFileDialog saveFileDialog;
		private Button buttonSearchFilePathFolder;
		private Button buttonSearchChecksumFolder;
		private CheckBox checkBoxSearchLogOnly;
		private CheckBox checkBoxSearchVerify;
		private CheckBox checkBoxCompareFirstList;
		private CheckBox checkBoxCompareSecondList;
		private CheckBox checkBoxCompareSizeDifferent;
		private CheckBox checkBoxCompareChecksumSizeDifferent;
		private CheckBox checkBoxCompareChecksumDifferent;
		private RadioButton radioButtonMatched;
		private RadioButton radioButtonUnmatched;
		private Label labelSearchIsChecksum;
		private CheckBox checkBoxSearchIgnoreSelf;
		private CheckBox checkBoxExcludeThumbsDb;

		public MainForm()
		{
			InitializeComponent();

			// Call event handler, to have the initial empty description set
			this.tbSearchFilePath_TextChanged(null, null);

			// Built after InitializeComponent because they need the text boxes; the forwarding
			// event handlers dereference them, which works only because InitializeComponent sets
			// no Text on those boxes and so fires no TextChanged before this point.
			this.dthResultFilePath   = new DefaultTextHandler(tbResultFilePath  );
			this.dthErrorLogPathCalc = new DefaultTextHandler(tbErrorLogPathCalc);
		}

		private void aboutBackupChecksumToolStripMenuItem_Click(object sender, EventArgs e)
		{
			AboutBox dlg = new AboutBox();
			dlg.ShowDialog();
		}

		private void buttonTargetFolder_Click(object sender, EventArgs e)
		{
			folderDialog(tbTargetPath);
		}

		private void buttonResultFilePath_Click(object sender, EventArgs e)
		{
			saveDialog(tbResultFilePath, "Result file path");
		}

		private void buttonErrorLogPathCalc_Click(object sender, EventArgs e)
		{
			saveDialog(tbErrorLogPathCalc, "Error log path");
		}

		private void buttonStartCalculation_Click(object sender, EventArgs e)
		{
			// Stops when either output path is empty or the user refuses to overwrite; the target
			// path is not checked here, so a missing one surfaces as an exception message from the
			// job thread.
			if (!confirmOverwriteFiles(new String[] { tbResultFilePath.Text, tbErrorLogPathCalc.Text }))
				return;

			// Layout expected by calculateChecksum: data path, result file, error log, then a
			// ';'-separated list of file names to skip, empty when the checkbox is clear.
			var paths = new String[] {
				tbTargetPath.Text, tbResultFilePath.Text, tbErrorLogPathCalc.Text,
				checkBoxExcludeThumbsDb.Checked ? "Thumbs.db" : "" // Excluded filenames list
			};
			// A new Thread is a foreground thread, so the process stays alive until the
			// calculation returns, even after the window closes.
			var thread = new Thread(this.calculateChecksum);
			thread.Start(paths);
		}

		private void buttonFirstFile_Click(object sender, EventArgs e)
		{
			openDialog(tbFirstFile, "First file", "*.txt", "Text Documents (*.txt)|*.txt");
		}

		private void buttonSecondFile_Click(object sender, EventArgs e)
		{
			openDialog(tbSecondFile, "File to compare with", "*.txt", "Text Documents (*.txt)|*.txt");
		}

		private void buttonErrorLogPath_Click(object sender, EventArgs e)
		{
			saveDialog(tbErrorLogPath, "Error log path");
		}

		private void buttonCompare_Click(object sender, EventArgs e)
		{
			if (!confirmOverwriteFiles(new String[] { tbErrorLogPath.Text }))
				return;

			// The index order must match the casts at the start of compareChecksum: three paths,
			// then the five warning switches.
			var args = new Object[] {
				tbFirstFile .Text, tbSecondFile.Text, tbErrorLogPath          .Text,
				checkBoxCompareFirstList         .Checked, checkBoxCompareSecondList  .Checked,
				checkBoxCompareSizeDifferent     .Checked, checkBoxCompareChecksumDifferent.Checked,
				checkBoxCompareChecksumSizeDifferent.Checked
			};
			var thread = new Thread(this.compareChecksum);
			thread.Start(args);
		}

		private void buttonSearchFilePathFile_Click(object sender, EventArgs e)
		{
			openDialog(tbSearchFilePath, "File path", "*.*", "All Files (*.*)|*.*");
		}

		private void buttonSearchFilePathFolder_Click(object sender, EventArgs e)
		{
			folderDialog(tbSearchFilePath);
		}

		private void tbSearchFilePath_TextChanged(object sender, EventArgs e)
		{
			// Re-evaluated on every keystroke, so each edit touches the file system through
			// getPathDescription and reads the start of any existing file.
			labelSearchIsChecksum.Text = (tbSearchFilePath.Text.Length > 0)
				? getPathDescription(tbSearchFilePath.Text)
				: "Empty: List all checksum entries";
		}

		private void buttonSearchChecksumFile_Click(object sender, EventArgs e)
		{
			openDialog(tbSearchChecksum, "Checksum path", "*.txt", "Text Documents (*.txt)|*.txt");
		}

		private void buttonSearchChecksumFolder_Click(object sender, EventArgs e)
		{
			folderDialog(tbSearchChecksum);
		}

		private void buttonSearchLogFile_Click(object sender, EventArgs e)
		{
			saveDialog(tbSearchLogFile, "Log file");
		}

		private void buttonSearch_Click(object sender, EventArgs e)
		{
			if (!confirmOverwriteFiles(new String[] { tbSearchLogFile.Text }))
				return;

			// Search path (which may be empty), checksum path and log file for findEqualFiles;
			// only the log file is checked for emptiness and overwriting.
			var paths = new String[] {
				tbSearchFilePath.Text, tbSearchChecksum.Text, tbSearchLogFile.Text
			};
			// The first flag turns on verification. The next two choose what to log: both are true
			// unless "Log only" is checked, and then only the chosen radio button's kind is
			// logged. The last flag is the inverse of the ignore-self box.
			var thread = new Thread(new EqualFilesFinder(
				checkBoxSearchVerify.Checked,
				!checkBoxSearchLogOnly.Checked || radioButtonMatched  .Checked,	// Log matched files
				!checkBoxSearchLogOnly.Checked || radioButtonUnmatched.Checked,	// Log unmatched files
				!checkBoxSearchIgnoreSelf.Checked				// Don't skip self references
			).findEqualFiles);
			thread.Start(paths);
		}

		private void radioButtonMatched_CheckedChanged(object sender, EventArgs e)
		{
			// Ignore-self applies only when verification is on and only matched files are logged.
			// The box is cleared when disabled, so a hidden checked state never reaches
			// EqualFilesFinder. Only this radio button has a CheckedChanged handler, and it still
			// fires whenever either button of the pair changes.
			checkBoxSearchIgnoreSelf.Enabled = checkBoxSearchVerify.Checked && radioButtonMatched.Checked
				&& checkBoxSearchLogOnly.Checked;

			if (!checkBoxSearchIgnoreSelf.Enabled)
				checkBoxSearchIgnoreSelf.Checked = false;
		}

		private void checkBoxLogOnly_CheckedChanged(object sender, EventArgs e)
		{
			var enabled = checkBoxSearchLogOnly.Checked;
			radioButtonMatched  .Enabled = enabled;
			radioButtonUnmatched.Enabled = enabled;
			// The ignore-self rule also depends on Log only, so it is re-run here.
			this.radioButtonMatched_CheckedChanged(sender, e);
		}

		private void checkBoxSearchVerify_CheckedChanged(object sender, EventArgs e)
		{
			this.radioButtonMatched_CheckedChanged(sender, e);
		}

		private void exitToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Close();
		}

		// Private

		/// <summary>Handles the default text of a text box</summary>
		private class DefaultTextHandler
		{
			private readonly TextBox textBox;

			/// <summary>
			/// Set once a mouse click has selected the default text during the current focus, so
			/// later clicks can place the caret; Leave resets it.
			/// </summary>
			private bool alreadyHasFocus = false;

			/// <summary>The default text</summary>
			private String defaultText = "";
			/// <summary>Remembered, if the text box contains the default text</summary>
			private bool hasDefaultText = true;

			public DefaultTextHandler(TextBox textBox)
			{
				this.textBox = textBox;
			}

			/// <summary>Set the default text, and update the textbox, if the text box contains the default text</summary>
			/// <param name="text"></param>
			public void SetDefaultText(string text)
			{
				// hasDefaultText decides whether the box follows the new default; text the user
				// typed is left alone.
				this.defaultText = text;

				if (this.hasDefaultText)
					this.textBox.Text = text;
			}

			public void TextChanged()
			{
				// Runs for every edit, including the ones this class makes itself.
				var newContainsEmpty = this.textBox.Text == "";
				var newContainsDefaultText = this.textBox.Text == this.defaultText;

				// An emptied box falls back to the default. Assigning Text raises TextChanged
				// again, and that nested call finds the default and only sets the flag and colour.
				if (newContainsEmpty && !newContainsDefaultText)
					this.textBox.Text = this.defaultText;

				// Empty also counts as default, which covers the case where the default text
				// itself is empty.
				this.hasDefaultText = newContainsEmpty || this.textBox.Text == this.defaultText;

				this.textBox.ForeColor = this.hasDefaultText
					? Color.Gray
					: Color.Black;
			}

			public void Enter()
			{
				// Selecting everything on entry lets typing replace the suggestion in one go; a
				// selection the user already made is kept.
				if (this.hasDefaultText && this.textBox.SelectionLength == 0)
					this.textBox.SelectAll();
			}

			public void Leave()
			{
				this.alreadyHasFocus = false;
			}

			public void MouseCaptureChanged()
			{
				// Select text, if the user gave this control the focus by using the mouse
				// i.e. selecting all after the MouseCaptureChanged happens after GotFocus event
				if (this.hasDefaultText && !this.alreadyHasFocus && this.textBox.SelectionLength == 0)
				{
					this.textBox.SelectAll();
					this.alreadyHasFocus = true;
				}
			}
		}

		internal static String getVersionString()
		{
			// Two digits after the point, e.g. 80 gives "0.80" and 105 would give "1.05".
			return (version / 100).ToString() + "." + (version % 100).ToString("D2");
		}

		internal static void newStatus(Object arg)
		{
			// Runs on its own thread, where ShowDialog blocks and pumps messages for the Status
			// dialog independently of the main window until the dialog closes.
			var status = new Status((JobState) arg);
			status.ShowDialog();
		}

		private static String getPathDescription(String path)
		{
			if (File.Exists(path))
			{
				return isChecksumFile(path) ? "Checksum file" : "Data file";
			}
			else if (Directory.Exists(path))
				return "Data folder";
			else
				return "Incorrect path";
		}

		internal static bool isChecksumFile(String path)
		{
			if (File.Exists(path))
			{
				// The buffer starts as all '\0', so a file shorter than the program id never
				// matches.
				var buffer = new char[128];

				try
				{
					// Does a single read of up to 128 characters; a read failure or a missing
					// permission counts as not a checksum file.
					using (var reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read), Encoding.UTF8, false, 128))
						reader.Read(buffer, 0, 128);
				}
				catch (IOException)
				{
					return false;
				}
				catch (UnauthorizedAccessException)
				{
					return false;
				}

				{
					// Check the program comment at the beginning of the file
					var bufferOffset = 0;
					// Prefix comparison over the 16 characters of programIdComment.
					foreach (var c in programIdComment)
						if (c != buffer[bufferOffset++])
							return false;
				}

				return true;
			}
			else
				return false;
		}

		private static void getDirectoryFiles(
			DirectoryInfo directoryInfo,
			in List<String> excludedFilenames,
			List<String> errPaths,
			ref List<FileInfo> files,
			ref UInt64 totalBytes
			)
		{
			DirectoryInfo[] subDirs;
			FileInfo[]      fileInfo;
			// Only UnauthorizedAccessException is recorded, as "path|message", and that folder is
			// skipped; other exceptions propagate to the job.
			try
			{
				subDirs  = directoryInfo.GetDirectories();
				fileInfo = directoryInfo.GetFiles();
			}
			catch (UnauthorizedAccessException ex)
			{
				errPaths.Add(directoryInfo.FullName + "|" + ex.Message);
				return;
			}

			// Name order uses the culture-aware string CompareTo, so every run lists files in the
			// same order.
			Array.Sort(subDirs , (d1, d2) => d1.Name.CompareTo(d2.Name));
			Array.Sort(fileInfo, (f1, f2) => f1.Name.CompareTo(f2.Name));

			// Subfolders are recursed before this folder's own files are added, so "a\x.txt" comes
			// before "b.txt".
			foreach (var dir in subDirs)
				getDirectoryFiles(dir, excludedFilenames, errPaths, ref files, ref totalBytes);

			foreach (var file in fileInfo)
			{
				// Exact, case-sensitive name match against the exclusion list.
				if (excludedFilenames.Contains(file.Name)) continue;

				files.Add(file);
				totalBytes += (ulong) file.Length;
			}
		}

		internal static void getFiles(
			in String path,
			in List<String> excludedFilenames,
			List<String> errPaths,
			out List<FileInfo> files,
			out UInt64 totalBytes
			)
		{
			files = new List<FileInfo>();
			var bytes = 0UL;

			// A single file is taken as is and the exclusion list is ignored; anything else is
			// treated as a folder, and a missing path throws from the DirectoryInfo calls.
			if (File.Exists(path))
			{
				var fileInfo = new FileInfo(path);
				files.Add(fileInfo);
				bytes = (ulong) fileInfo.Length;
			}
			else
			{
				getDirectoryFiles(new DirectoryInfo(path), excludedFilenames, errPaths, ref files, ref bytes);
			}

			totalBytes = bytes;
		}

		/// <summary>
		/// Same as the main overload, with no names excluded.
		/// </summary>
		internal static void getFiles(in String path, List<String> errPaths, out List<FileInfo> files, out UInt64 totalBytes)
		{
			getFiles(path, new List<String>(), errPaths, out files, out totalBytes);
		}

		/// <summary>
		/// Appends one row per data line: checksum, size, path, the checksum file's name without
		/// extension, and the latest BasePath header value (null before any).
		/// </summary>
		internal static void readChecksumFile(String chksumFile, List<String[]> rows)
		{
			var fs = new FileStream(chksumFile, FileMode.Open, FileAccess.Read);
			var sr = new StreamReader(fs, Encoding.UTF8, false, 4096);

			String line;

			var chksumFileName = Path.GetFileNameWithoutExtension(chksumFile);
			String basePath = null;

			while ((line = sr.ReadLine()) != null)
			{
				const int columnCount = 5;

				// Other '#' lines, such as the version header and "# Aborted!", are skipped.
				if (line.StartsWith("#"))
				{
					if (line.StartsWith(basePathComment))
					{
						line = line.Substring(basePathComment.Length);
						basePath = line.Split(new String[] { basePathCommentEnd }, 2, StringSplitOptions.None)[0];
					}
				}
				else
				{
					// A limit of three parts keeps any '|' inside the path in the last column; a
					// line with fewer than two separators makes the indexing below throw, which
					// ends the read.
					var columns = line.Split(new Char[] { '|' }, columnCount - 2, StringSplitOptions.None);
					var row = new String[] { columns[0], columns[1], columns[2], chksumFileName, basePath };
					rows.Add(row);
				}
			}

			sr.Close();
			fs.Close();
		}

		internal static bool compareFiles(String file1, String file2, JobState state)
		{
			// Identical path strings count as equal without opening anything.
			if (file1.Equals(file2))
				return true;

			FileStream fs1 = null, fs2 = null;

			try
			{
				fs1 = new FileStream(file1, FileMode.Open , FileAccess.Read);
				fs2 = new FileStream(file2, FileMode.Open, FileAccess.Read);

				var buffer1 = new Byte[bufSize];
				var buffer2 = new Byte[bufSize];

				// Different lengths settle the answer before any data is read.
				if (fs1.Length != fs2.Length)
				{
					fs1.Close();
					fs2.Close();

					return false;
				}

				// Reads both streams in step. A differing read count or any differing byte ends
				// with false, and a read count of zero means both streams reached the end.
				do
				{
					var count1 = fs1.Read(buffer1, 0, bufSize);
					var count2 = fs2.Read(buffer2, 0, bufSize);

					if (count1 != count2)
						return false;

					if (count1 == 0)
						break;

					for (var i = 0; i < count1; i++)
						if (buffer1[i] != buffer2[i])
							return false;
				}
				while (state.bIsRunning);
			}
			finally
			{
				if (fs1 != null)
					fs1.Close();

				if (fs2 != null)
					fs2.Close();
			}

			// Also reached after an abort clears bIsRunning, which then reports the files as not
			// equal.
			return state.bIsRunning;
		}

		private void folderDialog(TextBox name)
		{
			// Text changes only on OK, so cancelling keeps the current path.
			if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
				name.Text = folderBrowserDialog.SelectedPath;
		}

		private void openDialog(TextBox name, String title, String defaultext, String filter)
		{
			// The one dialog is reconfigured on each call because several buttons reuse it.
			openFileDialog.Title = title;
			openFileDialog.DefaultExt = defaultext;
			openFileDialog.Filter = filter;

			if (openFileDialog.ShowDialog() == DialogResult.OK)
				name.Text = openFileDialog.FileName;
		}

		private void saveDialog(TextBox name, String title)
		{
			saveFileDialog.Title   = title;

			if (saveFileDialog.ShowDialog() == DialogResult.OK)
				name.Text = saveFileDialog.FileName;
		}

		private static bool confirmOverwriteFiles(String[] paths)
		{
			var existingFiles = new List<String>();
			foreach (var path in paths)
			{
				// An empty path stops the whole check at once with a warning, before any overwrite
				// prompt.
				if (path == "")
				{
					MessageBox.Show("Please provide a file path.", "Missing file path", MessageBoxButtons.OK, MessageBoxIcon.Warning);

					return false;
				}

				if (File.Exists(path))
					existingFiles.Add(path);
			}

			if (existingFiles.Count > 0)
			{
				// The wording follows the count: one file gives "The following file already
				// exists:" and two give "The following files already exist:".
				var message = "The following file" + (existingFiles.Count > 1 ? "s" : "")
					+ " already exist" + (existingFiles.Count > 1 ? "" : "s")
					+ ":";
				foreach (var file in existingFiles)
					message += "\r\n" + file;
				message += "\r\n\r\nDo you want to overwrite " + (existingFiles.Count > 1 ? "them" : "it") + "?";

				var result = MessageBox.Show(message, "Overwrite files", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

				// Any other answer proceeds, and the jobs later overwrite the files through
				// FileMode.Create.
				if (result == DialogResult.No || result == DialogResult.Cancel || result == DialogResult.Abort)
					return false;
			}

			return true;
		}

		internal static string formatNumBytes(in double numBytes)
		{
			// Divides by 1024 until the value is below the next step, e.g. 1536.0 gives divisor
			// 1024 and "1.50 kB"; values under 1024 print as "B" with two decimals.
			var divisor = 1UL;
			var prefIndex = 0;
			while (prefIndex < prefixes.Length - 1)
			{
				if (numBytes < divisor * 1024)
					break;

				divisor *= 1024;
				prefIndex++;
			}

			return String.Format("{0:F2} {1}B", numBytes / divisor, prefixes[prefIndex]);
		}

		/// <summary>
		/// Same scaling as the double overload, but counts under 1024 print as whole numbers, e.g.
		/// 500 gives "500 B"; the largest UInt64 gives "16.00 EB".
		/// </summary>
		internal static string formatNumBytes(in UInt64 numBytes)
		{
			var divisor = 1UL;
			var prefIndex = 0;
			while (prefIndex < prefixes.Length - 1)
			{
				if (numBytes < divisor * 1024)
					break;

				divisor *= 1024;
				prefIndex++;
			}

			if (prefIndex == 0)
				return String.Format("{0} B", numBytes);

			return String.Format("{0:F2} {1}B", (Double) numBytes / divisor, prefixes[prefIndex]);
		}

		internal static string formatDuration(in TimeSpan duration)
		{
			// Days are printed separately because the "h" format shows only the hour within the
			// day, e.g. 26 h 3 min 4 s gives "1 day, 2:03:04 hours".
			if (duration.Days >= 1)
				return duration.Days.ToString() + (duration.Days == 1 ? " day, " : " days, ")
					+ duration.ToString("h\\:mm\\:ss") + " hours";
			if (duration.TotalHours >= 1)
				return duration.ToString("h\\:mm\\:ss") + " hours";
			// For example, 90 s gives "1:30 minutes"; anything under a minute prints seconds with
			// two decimals.
			if (duration.TotalMinutes >= 1)
				return duration.ToString("m\\:ss") + " minutes";

			return String.Format("{0:F2} seconds", duration.TotalSeconds);
		}

		internal static void showDoneMessage(in JobState jobState, in List<String> errors = null, in string errorFile = null)
		{
			// Elapsed time since the last resume plus the time gathered before it, both taken from
			// jobState.
			var duration = (DateTime.Now - jobState.sincePauseTime) + jobState.additionalTime;

			var perfString = " in " + formatDuration(duration);
			// The rate is left out when nothing was processed or no time passed, which avoids a
			// division by zero.
			if (jobState.processedBytes > 0 && duration.TotalSeconds > 0)
			{
				var byteRate = jobState.processedBytes / duration.TotalSeconds;

				perfString += " (" + formatNumBytes(byteRate) + "/s).";
			}
			else
				perfString += ".";

			String message;
			MessageBoxIcon icon;

			// bIsRunning still true means the job ran to the end; false means it was aborted,
			// whatever the errors.
			if (jobState.bIsRunning)
			{
				// A null list means the caller keeps no error list, as with compareChecksum, so no
				// error count is shown.
				if (errors == null)
				{
					message = " completed" + perfString;
					icon = MessageBoxIcon.Information;
				}
				else if (errors.Count == 0)
				{
					message = " completed without errors" + perfString;
					icon = MessageBoxIcon.Information;
				}
				else
				{
					message = " completed with " + errors.Count.ToString() + " error"
						+ (errors.Count == 1 ? "" : "s") + perfString;
					if (errorFile != null)
					{
						message += "\r\n\r\nPlease check " + errorFile + " for details.";
					}
					icon = MessageBoxIcon.Warning;
				}
			}
			else
			{
				message = " aborted.";
				icon = MessageBoxIcon.Stop;
			}

			MessageBox.Show(jobState.operation + " in " + jobState.path + message,
				"Done", MessageBoxButtons.OK, icon);
		}

		private void calculateChecksum(object args)
		{
			var paths = (String[])args;

			// Index layout set by buttonStartCalculation_Click.
			var dataPath      = paths[0];
			var chksumFile    = paths[1];
			var errLogFile    = paths[2];
			// Empty entries are dropped, so an empty string excludes nothing.
			var excludedFilenames = new List<String>(paths[3].Split(new Char[] { ';' }, StringSplitOptions.RemoveEmptyEntries));

			var errPaths = new List<String>();

			var jobState = new JobState("Calculating checksums", dataPath, true);
			try
			{
				dataPath = Path.GetFullPath(dataPath);

				String basePath;
				// The base path sets the relative paths written below. For a file it is the file's
				// folder with no trailing separator, so "C:\data\a.txt" is written as "\a.txt".
				// For a folder a separator is appended, so files under "C:\data\" are written as
				// e.g. "a.txt".
				if (File.Exists(dataPath))
				{
					basePath = Path.GetDirectoryName(dataPath);
				}
				else
				{
					var sep = Path.DirectorySeparatorChar.ToString();
					basePath = dataPath + (dataPath.EndsWith(sep) ? "" : sep);
				}

				// All files are listed and sized before any hashing, which gives the totals the
				// status dialog uses.
				getFiles(dataPath, excludedFilenames, errPaths, out var files, out jobState.totalBytes);
				jobState.totalFiles = files.Count;

				// The result file is opened before the status thread starts, so an unwritable path
				// fails before the dialog appears.
				var sw = new StreamWriter(new FileStream(chksumFile, FileMode.Create, FileAccess.Write), Encoding.UTF8);

				// Start status thread
				var statusThread = new Thread(MainForm.newStatus);
				statusThread.Start(jobState);
				// Waits until jobState.mreStatus is signalled; jobState.status is used later to
				// close the dialog.
				jobState.mreStatus.WaitOne();

				// Write checksum file header
				sw.WriteLine(programVersionComment);
				sw.WriteLine(basePathComment + basePath + basePathCommentEnd);

				var calcChecksum = new CalcChecksumJob(jobState, files, bufSize, bufCount, numCalcThreads);

				// Takes exactly one result per file and counts it in currentFile, which the status
				// dialog shares.
				while (jobState.currentFile < jobState.totalFiles)
				{
					var res = calcChecksum.GetNextResult();

					if (res == null) // Aborted
					{
						sw.WriteLine("# Aborted!");
						break;
					}

					if (res.exception != null)
					{
						// Failed files go only to the error log, in "path|message" form, and get
						// no line in the list.
						errPaths.Add(res.fileInfo.FullName + "|" + res.exception.Message);
					}
					else
					{
						// Fixed-width upper-case hex, e.g. a size of 255 becomes
						// "00000000000000FF"; compareChecksum compares these texts directly.
						var fileChecksum = res.checksum.ToString("X16");
						var fileSize     = res.fileInfo.Length.ToString("X16");
						var filePath     = res.fileInfo.FullName.Substring(basePath.Length);

						sw.WriteLine(fileChecksum + "|" + fileSize + "|" + filePath);
					}

					jobState.currentFile++;
				}

				sw.Close();

				// Write errors file
				sw = new StreamWriter(new FileStream(errLogFile, FileMode.Create, FileAccess.Write), Encoding.UTF8);
				// The error log is created even when errPaths is empty.
				foreach (var path in errPaths)
					sw.WriteLine(path);

				sw.Close();

				// The dialog belongs to the status thread, so it must be closed through Invoke.
				jobState.status.Invoke(jobState.status.delegateClose);
				showDoneMessage(jobState, errPaths, errLogFile);
			}
			catch (Exception ex)
			{
				// The status may not exist yet if the failure happened before the status thread
				// started.
				if (jobState.status != null)
					jobState.status.Invoke(jobState.status.delegateClose);
				MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void compareChecksum(object args)
		{
			var argArray = (Object[])args;

			// Index layout set by buttonCompare_Click.
			var file1      = (String)argArray[0];
			var file2      = (String)argArray[1];
			var logFile    = (String)argArray[2];
			var listFirst  = (bool)argArray[3];
			var listSecond = (bool)argArray[4];
			var listSizeDiff     = (bool)argArray[5];
			var listChecksumDiff = (bool)argArray[6];
			var listChecksumSizeDiff = (bool)argArray[7];

			var jobState = new JobState("Comparing checksums", file1 + " and " + file2, false);
			try
			{
				var chksum1 = new List<String[]>();
				var chksum2 = new List<String[]>();

				readChecksumFile(file1, chksum1);
				readChecksumFile(file2, chksum2);

				// Sort always (in case the checksums were calculated with non-ASCII letters, sorting might not be done this way but in another collation)
				chksum1.Sort(ChksumComparer.getPathComparer());
				chksum2.Sort(ChksumComparer.getPathComparer());

				// Open the log file
				var logFS = new FileStream(logFile, FileMode.Create, FileAccess.Write);
				var logStream = new StreamWriter(logFS, Encoding.UTF8);

				// Progress counts the entries of the first list only.
				jobState.totalFiles = chksum1.Count;

				// Start status thread
				var statusThread = new Thread(MainForm.newStatus);
				statusThread.Start(jobState);
				jobState.mreStatus.WaitOne();

				// listIndex is the first entry of the second list not yet matched or reported;
				// both lists are sorted, so matching walks them forward together.
				var listIndex = 0;
				while (jobState.currentFile < jobState.totalFiles)
				{
					if (!jobState.bIsRunning)
					{
						logStream.WriteLine("Aborted!");
						break;
					}

					var searchIndex = listIndex;
					// Linear search from listIndex for an exactly equal path. When nothing
					// matches, listIndex stays put, so each unmatched first-list entry scans the
					// rest of the second list.
					while (searchIndex < chksum2.Count && chksum1[jobState.currentFile][(int)ColIndex.PATH] != chksum2[searchIndex][(int)ColIndex.PATH])
						searchIndex++;

					if (searchIndex < chksum2.Count) // Found?
					{
						// Log all files from the second list that are not in the first list
						if (listFirst)
						{
							// Second-list entries that are skipped over have no partner in the
							// first list. With a first list [a, c] and a second list [a, b, c],
							// matching c skips b, which is reported here.
							for (; listIndex < searchIndex; listIndex++)
								logStream.WriteLine("Warning: File \"" + chksum2[listIndex][(int)ColIndex.PATH] + "\" not found in the first list");
						}
						// Set even when listFirst is off, so skipped entries are passed over
						// silently.
						listIndex = searchIndex + 1;

						String logMessage = null;
						// Checksum and size are compared as the hex texts read from the files.
						// Equal checksum and size give no message, and each of the other three
						// combinations has its own switch.
						if (chksum1[jobState.currentFile][(int)ColIndex.CHECKSUM] == chksum2[searchIndex][(int)ColIndex.CHECKSUM]) // Checksum equal?
						{
							if (chksum1[jobState.currentFile][(int)ColIndex.FILESIZE] != chksum2[searchIndex][(int)ColIndex.FILESIZE] // File has changed but checksum was equal
							    && listSizeDiff)
								logMessage = "size different (checksum equal)";
						}
						else
						{
							if (chksum1[jobState.currentFile][(int)ColIndex.FILESIZE] == chksum2[searchIndex][(int)ColIndex.FILESIZE]) // File probably corrupt
							{
								if (listChecksumDiff)
									logMessage = "checksum different (size equal)";
							}
							else if (listChecksumSizeDiff)
								logMessage = "checksum and size different";
						}

						if (logMessage != null)
							logStream.WriteLine("Warning: File \"" + chksum1[jobState.currentFile][(int)ColIndex.PATH] + "\" " + logMessage);
					}
					else
					{
						if (listSecond)
							logStream.WriteLine("Warning: File \"" + chksum1[jobState.currentFile][(int)ColIndex.PATH] + "\" not found in the second list");
					}

					jobState.currentFile++;
				}

				// Entries after the last match were never reached by a path from the first list.
				while (listIndex < chksum2.Count)
				{
					// Log the rest of the second list
					if (listFirst)
						logStream.WriteLine("Warning: File \"" + chksum2[listIndex][(int)ColIndex.PATH] + "\" not found in the first list");
					listIndex++;
				}

				// Written even after an abort, since the break above leads here.
				logStream.WriteLine("# Done comparing " + file1 + " and " + file2);

				logStream.Close();
				logFS.Close();

				jobState.status.Invoke(jobState.status.delegateClose);
				showDoneMessage(jobState);
			}
			catch (Exception ex)
			{
				if (jobState.status != null)
					jobState.status.Invoke(jobState.status.delegateClose);
				MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void tbTargetFolder_TextChanged(object sender, EventArgs e)
		{
			// Default names follow the pattern "Checksum <yyyy-MM-dd>.txt" for the list and
			// "Checksum <yyyy-MM-dd>.error.txt" for the log, using today's date.
			var currentDate = DateTime.Now.ToString("yyyy-MM-dd");

			var newResultFileName   = "Checksum " + currentDate + ".txt";
			var newErrorLogFileName = "Checksum " + currentDate + ".error.txt";

			var newTargetFolder = tbTargetPath.Text;

			var isFile = File.Exists(newTargetFolder);
			var isFolder = !isFile && Directory.Exists(newTargetFolder);
			var separator = Path.DirectorySeparatorChar.ToString();

			// For a target file the name is appended after " - ", e.g. "D:\a.iso - Checksum
			// <yyyy-MM-dd>.txt"; a folder path that already ends in a separator gets none added.
			if (isFile)
				separator = " - ";
			else if (isFolder && newTargetFolder.EndsWith(separator))
				separator = "";

			// A path that is neither file nor folder clears the defaults; boxes holding user text
			// keep it, because SetDefaultText only writes while the default is shown.
			if (isFile || isFolder)
			{
				this.dthResultFilePath  .SetDefaultText(newTargetFolder + separator + newResultFileName  );
				this.dthErrorLogPathCalc.SetDefaultText(newTargetFolder + separator + newErrorLogFileName);
			}
			else
			{
				this.dthResultFilePath  .SetDefaultText("");
				this.dthErrorLogPathCalc.SetDefaultText("");
			}
		}

		/// <summary>
		/// Each event of the two suggested-path boxes is forwarded to its DefaultTextHandler.
		/// </summary>
		private void tbResultFilePath_TextChanged      (object sender, EventArgs e) { this.dthResultFilePath  .TextChanged      (); }
		private void tbResultFilePath_Enter            (object sender, EventArgs e) { this.dthResultFilePath  .Enter            (); }
		private void tbResultFilePath_Leave            (object sender, EventArgs e) { this.dthResultFilePath  .Leave            (); }
		private void tbResultFilePath_MouseCaptureChanged(object sender, EventArgs e) { this.dthResultFilePath  .MouseCaptureChanged(); }

		private void tbErrorLogPathCalc_TextChanged      (object sender, EventArgs e) { this.dthErrorLogPathCalc.TextChanged      (); }
		private void tbErrorLogPathCalc_Enter            (object sender, EventArgs e) { this.dthErrorLogPathCalc.Enter            (); }
		private void tbErrorLogPathCalc_Leave            (object sender, EventArgs e) { this.dthErrorLogPathCalc.Leave            (); }
		private void tbErrorLogPathCalc_MouseCaptureChanged(object sender, EventArgs e) { this.dthErrorLogPathCalc.MouseCaptureChanged(); }

		private void tbTargetFolder_DragDrop    (object sender, DragEventArgs e) { dragDrop(e, this.tbTargetPath    ); }
		private void tbResultFilePath_DragDrop  (object sender, DragEventArgs e) { dragDrop(e, this.tbResultFilePath  ); }
		private void tbErrorLogPathCalc_DragDrop(object sender, DragEventArgs e) { dragDrop(e, this.tbErrorLogPathCalc); }

		private void tbFirstFile_DragDrop(object sender, DragEventArgs e)
		{
			dragDrop(e, this.tbFirstFile);
		}

		private void tbSecondFile_DragDrop(object sender, DragEventArgs e)
		{
			dragDrop(e, this.tbSecondFile);
		}

		private void tbErrorLogPath_DragDrop(object sender, DragEventArgs e)
		{
			dragDrop(e, this.tbErrorLogPath);
		}

		private void tbSearchFilePath_DragDrop(object sender, DragEventArgs e)
		{
			dragDrop(e, this.tbSearchFilePath);
		}

		private void tbSearchChecksum_DragDrop(object sender, DragEventArgs e)
		{
			dragDrop(e, this.tbSearchChecksum);
		}

		private void tbSearchLogFile_DragDrop(object sender, DragEventArgs e)
		{
			dragDrop(e, this.tbSearchLogFile);
		}

		private void dragOver(object sender, DragEventArgs e)
		{
			// Only file drops are accepted.
			if (!e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				e.Effect = DragDropEffects.None;
				return;
			}

			// The Link effect is offered only when the drag source allows it.
			if ((e.AllowedEffect & DragDropEffects.Link) == DragDropEffects.Link) // The drag source wants the drag-drop operation to start a link to the data being dragged
			{
				e.Effect = DragDropEffects.Link;
			}
		}

		private void dragDrop(DragEventArgs e, TextBox textBox)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				var paths = (String[])e.Data.GetData(DataFormats.FileDrop);

				if (paths.Length > 1) // Can only handle one folder/file
				{
					textBox.Text = "";
				}
				else // Paste the path
				{
					textBox.Text = paths[0];
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lays out the three tab pages and wires their events. The Log only radio buttons and the
		/// ignore-self box start disabled, which matches the unchecked Log only box. Every path box
		/// accepts drops through dragOver plus its own DragDrop handler.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(MainForm));
			this.menuStrip = new MenuStrip();
			this.fileToolStripMenuItem = new ToolStripMenuItem();
			this.exitToolStripMenuItem = new ToolStripMenuItem();
			this.helpToolStripMenuItem = new ToolStripMenuItem();
			this.aboutBackupChecksumToolStripMenuItem = new ToolStripMenuItem();
			this.statusStrip = new StatusStrip();
			this.toolStripStatusLabel = new ToolStripStatusLabel();
			this.tabPageCompareChecksums = new TabPage();
			this.checkBoxCompareChecksumSizeDifferent = new CheckBox();
			this.checkBoxCompareChecksumDifferent = new CheckBox();
			this.checkBoxCompareSizeDifferent = new CheckBox();
			this.checkBoxCompareSecondList = new CheckBox();
			this.checkBoxCompareFirstList = new CheckBox();
			this.buttonFirstFile = new Button();
			this.buttonCompare = new Button();
			this.buttonErrorLogPath = new Button();
			this.labelErrorLogPath = new Label();
			this.tbErrorLogPath = new TextBox();
			this.tbSecondFile = new TextBox();
			this.tbFirstFile = new TextBox();
			this.buttonSecondFile = new Button();
			this.labelSecondFile = new Label();
			this.labelFirstFile = new Label();
			this.tabPageCalculateChecksum = new TabPage();
			this.checkBoxExcludeThumbsDb = new CheckBox();
			this.buttonErrorLogPathCalc = new Button();
			this.labelErrorLogPathCalc = new Label();
			this.tbErrorLogPathCalc = new TextBox();
			this.buttonStartCalculation = new Button();
			this.labelResultFilePath = new Label();
			this.buttonTargetFolder = new Button();
			this.labelTargetPath = new Label();
			this.tbTargetPath = new TextBox();
			this.tbResultFilePath = new TextBox();
			this.buttonResultFilePath = new Button();
			this.tabControl = new TabControl();
			this.tabPageFindEqualFiles = new TabPage();
			this.checkBoxSearchIgnoreSelf = new CheckBox();
			this.labelSearchIsChecksum = new Label();
			this.radioButtonMatched = new RadioButton();
			this.radioButtonUnmatched = new RadioButton();
			this.checkBoxSearchLogOnly = new CheckBox();
			this.checkBoxSearchVerify = new CheckBox();
			this.buttonSearchChecksumFolder = new Button();
			this.buttonSearchFilePathFolder = new Button();
			this.buttonSearchFilePathFile = new Button();
			this.buttonSearch = new Button();
			this.buttonSearchLogFile = new Button();
			this.labelSearchLogFile = new Label();
			this.tbSearchLogFile = new TextBox();
			this.tbSearchChecksum = new TextBox();
			this.tbSearchFilePath = new TextBox();
			this.buttonSearchChecksumFile = new Button();
			this.labelSearchChecksum = new Label();
			this.labelSearchFilePath = new Label();
			this.folderBrowserDialog = new FolderBrowserDialog();
			this.openFileDialog = new OpenFileDialog();
			this.saveFileDialog = new SaveFileDialog();
			this.menuStrip.SuspendLayout();
			this.statusStrip.SuspendLayout();
			this.tabPageCompareChecksums.SuspendLayout();
			this.tabPageCalculateChecksum.SuspendLayout();
			this.tabControl.SuspendLayout();
			this.tabPageFindEqualFiles.SuspendLayout();
			this.SuspendLayout();
			//
			// menuStrip
			//
			this.menuStrip.Items.AddRange(new ToolStripItem[] {
				this.fileToolStripMenuItem,
				this.helpToolStripMenuItem});
			this.menuStrip.Location = new Point(0, 0);
			this.menuStrip.Name = "menuStrip";
			this.menuStrip.Size = new Size(624, 24);
			this.menuStrip.TabIndex = 6;
			//
			// fileToolStripMenuItem
			//
			this.fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
				this.exitToolStripMenuItem});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Size = new Size(37, 20);
			this.fileToolStripMenuItem.Text = "&File";
			//
			// exitToolStripMenuItem
			//
			this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			this.exitToolStripMenuItem.Size = new Size(93, 22);
			this.exitToolStripMenuItem.Text = "&Exit";
			this.exitToolStripMenuItem.Click += new EventHandler(this.exitToolStripMenuItem_Click);
			//
			// helpToolStripMenuItem
			//
			this.helpToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
				this.aboutBackupChecksumToolStripMenuItem});
			this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			this.helpToolStripMenuItem.Size = new Size(44, 20);
			this.helpToolStripMenuItem.Text = "&Help";
			//
			// aboutBackupChecksumToolStripMenuItem
			//
			this.aboutBackupChecksumToolStripMenuItem.Name = "aboutBackupChecksumToolStripMenuItem";
			this.aboutBackupChecksumToolStripMenuItem.Size = new Size(208, 22);
			this.aboutBackupChecksumToolStripMenuItem.Text = "&About Backup Checksum";
			this.aboutBackupChecksumToolStripMenuItem.Click += new EventHandler(this.aboutBackupChecksumToolStripMenuItem_Click);
			//
			// statusStrip
			//
			this.statusStrip.Items.AddRange(new ToolStripItem[] {
				this.toolStripStatusLabel});
			this.statusStrip.Location = new Point(0, 270);
			this.statusStrip.Name = "statusStrip";
			this.statusStrip.Size = new Size(624, 22);
			this.statusStrip.TabIndex = 7;
			//
			// toolStripStatusLabel
			//
			this.toolStripStatusLabel.Name = "toolStripStatusLabel";
			this.toolStripStatusLabel.Size = new Size(39, 17);
			this.toolStripStatusLabel.Text = "Ready";
			//
			// tabPageCompareChecksums
			//
			this.tabPageCompareChecksums.Controls.Add(this.checkBoxCompareChecksumSizeDifferent);
			this.tabPageCompareChecksums.Controls.Add(this.checkBoxCompareChecksumDifferent);
			this.tabPageCompareChecksums.Controls.Add(this.checkBoxCompareSizeDifferent);
			this.tabPageCompareChecksums.Controls.Add(this.checkBoxCompareSecondList);
			this.tabPageCompareChecksums.Controls.Add(this.checkBoxCompareFirstList);
			this.tabPageCompareChecksums.Controls.Add(this.buttonFirstFile);
			this.tabPageCompareChecksums.Controls.Add(this.buttonCompare);
			this.tabPageCompareChecksums.Controls.Add(this.buttonErrorLogPath);
			this.tabPageCompareChecksums.Controls.Add(this.labelErrorLogPath);
			this.tabPageCompareChecksums.Controls.Add(this.tbErrorLogPath);
			this.tabPageCompareChecksums.Controls.Add(this.tbSecondFile);
			this.tabPageCompareChecksums.Controls.Add(this.tbFirstFile);
			this.tabPageCompareChecksums.Controls.Add(this.buttonSecondFile);
			this.tabPageCompareChecksums.Controls.Add(this.labelSecondFile);
			this.tabPageCompareChecksums.Controls.Add(this.labelFirstFile);
			this.tabPageCompareChecksums.Location = new Point(4, 22);
			this.tabPageCompareChecksums.Name = "tabPageCompareChecksums";
			this.tabPageCompareChecksums.Padding = new Padding(3);
			this.tabPageCompareChecksums.Size = new Size(592, 214);
			this.tabPageCompareChecksums.TabIndex = 1;
			this.tabPageCompareChecksums.Text = "Compare checksums";
			this.tabPageCompareChecksums.UseVisualStyleBackColor = true;
			//
			// checkBoxCompareChecksumSizeDifferent
			//
			this.checkBoxCompareChecksumSizeDifferent.AutoSize = true;
			this.checkBoxCompareChecksumSizeDifferent.Checked = true;
			this.checkBoxCompareChecksumSizeDifferent.CheckState = CheckState.Checked;
			this.checkBoxCompareChecksumSizeDifferent.Location = new Point(9, 191);
			this.checkBoxCompareChecksumSizeDifferent.Name = "checkBoxCompareChecksumSizeDifferent";
			this.checkBoxCompareChecksumSizeDifferent.Size = new Size(199, 17);
			this.checkBoxCompareChecksumSizeDifferent.TabIndex = 11;
			this.checkBoxCompareChecksumSizeDifferent.Text = "Checksum and size different warning";
			this.checkBoxCompareChecksumSizeDifferent.UseVisualStyleBackColor = true;
			//
			// checkBoxCompareChecksumDifferent
			//
			this.checkBoxCompareChecksumDifferent.AutoSize = true;
			this.checkBoxCompareChecksumDifferent.Checked = true;
			this.checkBoxCompareChecksumDifferent.CheckState = CheckState.Checked;
			this.checkBoxCompareChecksumDifferent.Location = new Point(9, 168);
			this.checkBoxCompareChecksumDifferent.Name = "checkBoxCompareChecksumDifferent";
			this.checkBoxCompareChecksumDifferent.Size = new Size(213, 17);
			this.checkBoxCompareChecksumDifferent.TabIndex = 10;
			this.checkBoxCompareChecksumDifferent.Text = "Checksum different (size equal) warning";
			this.checkBoxCompareChecksumDifferent.UseVisualStyleBackColor = true;
			//
			// checkBoxCompareSizeDifferent
			//
			this.checkBoxCompareSizeDifferent.AutoSize = true;
			this.checkBoxCompareSizeDifferent.Checked = true;
			this.checkBoxCompareSizeDifferent.CheckState = CheckState.Checked;
			this.checkBoxCompareSizeDifferent.Location = new Point(9, 145);
			this.checkBoxCompareSizeDifferent.Name = "checkBoxCompareSizeDifferent";
			this.checkBoxCompareSizeDifferent.Size = new Size(214, 17);
			this.checkBoxCompareSizeDifferent.TabIndex = 9;
			this.checkBoxCompareSizeDifferent.Text = "Size different (checksum equal) warning";
			this.checkBoxCompareSizeDifferent.UseVisualStyleBackColor = true;
			//
			// checkBoxCompareSecondList
			//
			this.checkBoxCompareSecondList.AutoSize = true;
			this.checkBoxCompareSecondList.Checked = true;
			this.checkBoxCompareSecondList.CheckState = CheckState.Checked;
			this.checkBoxCompareSecondList.Location = new Point(9, 122);
			this.checkBoxCompareSecondList.Name = "checkBoxCompareSecondList";
			this.checkBoxCompareSecondList.Size = new Size(199, 17);
			this.checkBoxCompareSecondList.TabIndex = 8;
			this.checkBoxCompareSecondList.Text = "Files not found in second list warning";
			this.checkBoxCompareSecondList.UseVisualStyleBackColor = true;
			//
			// checkBoxCompareFirstList
			//
			this.checkBoxCompareFirstList.AutoSize = true;
			this.checkBoxCompareFirstList.Checked = true;
			this.checkBoxCompareFirstList.CheckState = CheckState.Checked;
			this.checkBoxCompareFirstList.Location = new Point(9, 99);
			this.checkBoxCompareFirstList.Name = "checkBoxCompareFirstList";
			this.checkBoxCompareFirstList.Size = new Size(180, 17);
			this.checkBoxCompareFirstList.TabIndex = 7;
			this.checkBoxCompareFirstList.Text = "Files not found in first list warning";
			this.checkBoxCompareFirstList.UseVisualStyleBackColor = true;
			//
			// buttonFirstFile
			//
			this.buttonFirstFile.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.buttonFirstFile.Location = new Point(503, 6);
			this.buttonFirstFile.Name = "buttonFirstFile";
			this.buttonFirstFile.Size = new Size(83, 23);
			this.buttonFirstFile.TabIndex = 1;
			this.buttonFirstFile.Text = "Select file...";
			this.buttonFirstFile.UseVisualStyleBackColor = true;
			this.buttonFirstFile.Click += new EventHandler(this.buttonFirstFile_Click);
			//
			// buttonCompare
			//
			this.buttonCompare.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.buttonCompare.Location = new Point(503, 93);
			this.buttonCompare.Name = "buttonCompare";
			this.buttonCompare.Size = new Size(83, 23);
			this.buttonCompare.TabIndex = 6;
			this.buttonCompare.Text = "Compare";
			this.buttonCompare.UseVisualStyleBackColor = true;
			this.buttonCompare.Click += new EventHandler(this.buttonCompare_Click);
			//
			// buttonErrorLogPath
			//
			this.buttonErrorLogPath.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.buttonErrorLogPath.Location = new Point(503, 64);
			this.buttonErrorLogPath.Name = "buttonErrorLogPath";
			this.buttonErrorLogPath.Size = new Size(83, 23);
			this.buttonErrorLogPath.TabIndex = 5;
			this.buttonErrorLogPath.Text = "Select path...";
			this.buttonErrorLogPath.UseVisualStyleBackColor = true;
			this.buttonErrorLogPath.Click += new EventHandler(this.buttonErrorLogPath_Click);
			//
			// labelErrorLogPath
			//
			this.labelErrorLogPath.AutoSize = true;
			this.labelErrorLogPath.Location = new Point(6, 69);
			this.labelErrorLogPath.Name = "labelErrorLogPath";
			this.labelErrorLogPath.Size = new Size(73, 13);
			this.labelErrorLogPath.TabIndex = 7;
			this.labelErrorLogPath.Text = "Error log path:";
			//
			// tbErrorLogPath
			//
			this.tbErrorLogPath.AllowDrop = true;
			this.tbErrorLogPath.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.tbErrorLogPath.Location = new Point(116, 66);
			this.tbErrorLogPath.Name = "tbErrorLogPath";
			this.tbErrorLogPath.Size = new Size(381, 20);
			this.tbErrorLogPath.TabIndex = 4;
			this.tbErrorLogPath.DragDrop += new DragEventHandler(this.tbErrorLogPath_DragDrop);
			this.tbErrorLogPath.DragOver += new DragEventHandler(this.dragOver);
			//
			// tbSecondFile
			//
			this.tbSecondFile.AllowDrop = true;
			this.tbSecondFile.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.tbSecondFile.Location = new Point(116, 37);
			this.tbSecondFile.Name = "tbSecondFile";
			this.tbSecondFile.Size = new Size(381, 20);
			this.tbSecondFile.TabIndex = 2;
			this.tbSecondFile.DragDrop += new DragEventHandler(this.tbSecondFile_DragDrop);
			this.tbSecondFile.DragOver += new DragEventHandler(this.dragOver);
			//
			// tbFirstFile
			//
			this.tbFirstFile.AllowDrop = true;
			this.tbFirstFile.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.tbFirstFile.Location = new Point(116, 8);
			this.tbFirstFile.Name = "tbFirstFile";
			this.tbFirstFile.Size = new Size(381, 20);
			this.tbFirstFile.TabIndex = 0;
			this.tbFirstFile.DragDrop += new DragEventHandler(this.tbFirstFile_DragDrop);
			this.tbFirstFile.DragOver += new DragEventHandler(this.dragOver);
			//
			// buttonSecondFile
			//
			this.buttonSecondFile.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.buttonSecondFile.Location = new Point(503, 35);
			this.buttonSecondFile.Name = "buttonSecondFile";
			this.buttonSecondFile.Size = new Size(83, 23);
			this.buttonSecondFile.TabIndex = 3;
			this.buttonSecondFile.Text = "Select file...";
			this.buttonSecondFile.UseVisualStyleBackColor = true;
			this.buttonSecondFile.Click += new EventHandler(this.buttonSecondFile_Click);
			//
			// labelSecondFile
			//
			this.labelSecondFile.AutoSize = true;
			this.labelSecondFile.Location = new Point(6, 40);
			this.labelSecondFile.Name = "labelSecondFile";
			this.labelSecondFile.Size = new Size(104, 13);
			this.labelSecondFile.TabIndex = 2;
			this.labelSecondFile.Text = "File to compare with:";
			//
			// labelFirstFile
			//
			this.labelFirstFile.AutoSize = true;
			this.labelFirstFile.Location = new Point(6, 11);
			this.labelFirstFile.Name = "labelFirstFile";
			this.labelFirstFile.Size = new Size(45, 13);
			this.labelFirstFile.TabIndex = 0;
			this.labelFirstFile.Text = "First file:";
			//
			// tabPageCalculateChecksum
			//
			this.tabPageCalculateChecksum.Controls.Add(this.checkBoxExcludeThumbsDb);
			this.tabPageCalculateChecksum.Controls.Add(this.buttonErrorLogPathCalc);
			this.tabPageCalculateChecksum.Controls.Add(this.labelErrorLogPathCalc);
			this.tabPageCalculateChecksum.Controls.Add(this.tbErrorLogPathCalc);
			this.tabPageCalculateChecksum.Controls.Add(this.buttonStartCalculation);
			this.tabPageCalculateChecksum.Controls.Add(this.labelResultFilePath);
			this.tabPageCalculateChecksum.Controls.Add(this.buttonTargetFolder);
			this.tabPageCalculateChecksum.Controls.Add(this.labelTargetPath);
			this.tabPageCalculateChecksum.Controls.Add(this.tbTargetPath);
			this.tabPageCalculateChecksum.Controls.Add(this.tbResultFilePath);
			this.tabPageCalculateChecksum.Controls.Add(this.buttonResultFilePath);
			this.tabPageCalculateChecksum.Location = new Point(4, 22);
			this.tabPageCalculateChecksum.Name = "tabPageCalculateChecksum";
			this.tabPageCalculateChecksum.Padding = new Padding(3);
			this.tabPageCalculateChecksum.Size = new Size(592, 214);
			this.tabPageCalculateChecksum.TabIndex = 0;
			this.tabPageCalculateChecksum.Text = "Calculate checksums";
			this.tabPageCalculateChecksum.UseVisualStyleBackColor = true;
			//
			// checkBoxExcludeThumbsDb
			//
			this.checkBoxExcludeThumbsDb.AutoSize = true;
			this.checkBoxExcludeThumbsDb.Checked = true;
			this.checkBoxExcludeThumbsDb.CheckState = CheckState.Checked;
			this.checkBoxExcludeThumbsDb.Location = new Point(9, 99);
			this.checkBoxExcludeThumbsDb.Name = "checkBoxExcludeThumbsDb";
			this.checkBoxExcludeThumbsDb.Size = new Size(141, 17);
			this.checkBoxExcludeThumbsDb.TabIndex = 7;
			this.checkBoxExcludeThumbsDb.Text = "Exclude Thumbs.db files";
			this.checkBoxExcludeThumbsDb.UseVisualStyleBackColor = true;
			//
			// buttonErrorLogPathCalc
			//
			this.buttonErrorLogPathCalc.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.buttonErrorLogPathCalc.Location = new Point(494, 64);
			this.buttonErrorLogPathCalc.Name = "buttonErrorLogPathCalc";
			this.buttonErrorLogPathCalc.Size = new Size(92, 23);
			this.buttonErrorLogPathCalc.TabIndex = 5;
			this.buttonErrorLogPathCalc.Text = "Select path...";
			this.buttonErrorLogPathCalc.UseVisualStyleBackColor = true;
			this.buttonErrorLogPathCalc.Click += new EventHandler(this.buttonErrorLogPathCalc_Click);
			//
			// labelErrorLogPathCalc
			//
			this.labelErrorLogPathCalc.AutoSize = true;
			this.labelErrorLogPathCalc.Location = new Point(6, 69);
			this.labelErrorLogPathCalc.Name = "labelErrorLogPathCalc";
			this.labelErrorLogPathCalc.Size = new Size(73, 13);
			this.labelErrorLogPathCalc.TabIndex = 9;
			this.labelErrorLogPathCalc.Text = "Error log path:";
			//
			// tbErrorLogPathCalc
			//
			this.tbErrorLogPathCalc.AllowDrop = true;
			this.tbErrorLogPathCalc.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.tbErrorLogPathCalc.Location = new Point(92, 66);
			this.tbErrorLogPathCalc.Name = "tbErrorLogPathCalc";
			this.tbErrorLogPathCalc.Size = new Size(396, 20);
			this.tbErrorLogPathCalc.TabIndex = 4;
			this.tbErrorLogPathCalc.TextChanged += new EventHandler(this.tbErrorLogPathCalc_TextChanged);
			this.tbErrorLogPathCalc.DragDrop += new DragEventHandler(this.tbErrorLogPathCalc_DragDrop);
			this.tbErrorLogPathCalc.DragOver += new DragEventHandler(this.dragOver);
			this.tbErrorLogPathCalc.Enter += new EventHandler(this.tbErrorLogPathCalc_Enter);
			this.tbErrorLogPathCalc.Leave += new EventHandler(this.tbErrorLogPathCalc_Leave);
			this.tbErrorLogPathCalc.MouseCaptureChanged += new EventHandler(this.tbErrorLogPathCalc_MouseCaptureChanged);
			//
			// buttonStartCalculation
			//
			this.buttonStartCalculation.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.buttonStartCalculation.Location = new Point(494, 93);
			this.buttonStartCalculation.Name = "buttonStartCalculation";
			this.buttonStartCalculation.Size = new Size(92, 23);
			this.buttonStartCalculation.TabIndex = 6;
			this.buttonStartCalculation.Text = "Start calculation";
			this.buttonStartCalculation.UseVisualStyleBackColor = true;
			this.buttonStartCalculation.Click += new EventHandler(this.buttonStartCalculation_Click);
			//
			// labelResultFilePath
			//
			this.labelResultFilePath.AutoSize = true;
			this.labelResultFilePath.Location = new Point(6, 40);
			this.labelResultFilePath.Name = "labelResultFilePath";
			this.labelResultFilePath.Size = new Size(80, 13);
			this.labelResultFilePath.TabIndex = 6;
			this.labelResultFilePath.Text = "Result file path:";
			//
			// buttonTargetFolder
			//
			this.buttonTargetFolder.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.buttonTargetFolder.Location = new Point(494, 6);
			this.buttonTargetFolder.Name = "buttonTargetFolder";
			this.buttonTargetFolder.Size = new Size(92, 23);
			this.buttonTargetFolder.TabIndex = 1;
			this.buttonTargetFolder.Text = "Select folder...";
			this.buttonTargetFolder.UseVisualStyleBackColor = true;
			this.buttonTargetFolder.Click += new EventHandler(this.buttonTargetFolder_Click);
			//
			// labelTargetPath
			//
			this.labelTargetPath.AutoSize = true;
			this.labelTargetPath.Location = new Point(6, 11);
			this.labelTargetPath.Name = "labelTargetPath";
			this.labelTargetPath.Size = new Size(65, 13);
			this.labelTargetPath.TabIndex = 4;
			this.labelTargetPath.Text = "Target path:";
			//
			// tbTargetPath
			//
			this.tbTargetPath.AllowDrop = true;
			this.tbTargetPath.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.tbTargetPath.Location = new Point(92, 8);
			this.tbTargetPath.Name = "tbTargetPath";
			this.tbTargetPath.Size = new Size(396, 20);
			this.tbTargetPath.TabIndex = 0;
			this.tbTargetPath.TextChanged += new EventHandler(this.tbTargetFolder_TextChanged);
			this.tbTargetPath.DragDrop += new DragEventHandler(this.tbTargetFolder_DragDrop);
			this.tbTargetPath.DragOver += new DragEventHandler(this.dragOver);
			//
			// tbResultFilePath
			//
			this.tbResultFilePath.AllowDrop = true;
			this.tbResultFilePath.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.tbResultFilePath.Location = new Point(92, 37);
			this.tbResultFilePath.Name = "tbResultFilePath";
			this.tbResultFilePath.Size = new Size(396, 20);
			this.tbResultFilePath.TabIndex = 2;
			this.tbResultFilePath.TextChanged += new EventHandler(this.tbResultFilePath_TextChanged);
			this.tbResultFilePath.DragDrop += new DragEventHandler(this.tbResultFilePath_DragDrop);
			this.tbResultFilePath.DragOver += new DragEventHandler(this.dragOver);
			this.tbResultFilePath.Enter += new EventHandler(this.tbResultFilePath_Enter);
			this.tbResultFilePath.Leave += new EventHandler(this.tbResultFilePath_Leave);
			this.tbResultFilePath.MouseCaptureChanged += new EventHandler(this.tbResultFilePath_MouseCaptureChanged);
			//
			// buttonResultFilePath
			//
			this.buttonResultFilePath.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.buttonResultFilePath.Location = new Point(494, 35);
			this.buttonResultFilePath.Name = "buttonResultFilePath";
			this.buttonResultFilePath.Size = new Size(92, 23);
			this.buttonResultFilePath.TabIndex = 3;
			this.buttonResultFilePath.Text = "Select path...";
			this.buttonResultFilePath.UseVisualStyleBackColor = true;
			this.buttonResultFilePath.Click += new EventHandler(this.buttonResultFilePath_Click);
			//
			// tabControl
			//
			this.tabControl.AllowDrop = true;
			this.tabControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.tabControl.Controls.Add(this.tabPageCalculateChecksum);
			this.tabControl.Controls.Add(this.tabPageCompareChecksums);
			this.tabControl.Controls.Add(this.tabPageFindEqualFiles);
			this.tabControl.Location = new Point(12, 27);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new Size(600, 240);
			this.tabControl.TabIndex = 99;
			//
			// tabPageFindEqualFiles
			//
			this.tabPageFindEqualFiles.Controls.Add(this.checkBoxSearchIgnoreSelf);
			this.tabPageFindEqualFiles.Controls.Add(this.labelSearchIsChecksum);
			this.tabPageFindEqualFiles.Controls.Add(this.radioButtonMatched);
			this.tabPageFindEqualFiles.Controls.Add(this.radioButtonUnmatched);
			this.tabPageFindEqualFiles.Controls.Add(this.checkBoxSearchLogOnly);
			this.tabPageFindEqualFiles.Controls.Add(this.checkBoxSearchVerify);
			this.tabPageFindEqualFiles.Controls.Add(this.buttonSearchChecksumFolder);
			this.tabPageFindEqualFiles.Controls.Add(this.buttonSearchFilePathFolder);
			this.tabPageFindEqualFiles.Controls.Add(this.buttonSearchFilePathFile);
			this.tabPageFindEqualFiles.Controls.Add(this.buttonSearch);
			this.tabPageFindEqualFiles.Controls.Add(this.buttonSearchLogFile);
			this.tabPageFindEqualFiles.Controls.Add(this.labelSearchLogFile);
			this.tabPageFindEqualFiles.Controls.Add(this.tbSearchLogFile);
			this.tabPageFindEqualFiles.Controls.Add(this.tbSearchChecksum);
			this.tabPageFindEqualFiles.Controls.Add(this.tbSearchFilePath);
			this.tabPageFindEqualFiles.Controls.Add(this.buttonSearchChecksumFile);
			this.tabPageFindEqualFiles.Controls.Add(this.labelSearchChecksum);
			this.tabPageFindEqualFiles.Controls.Add(this.labelSearchFilePath);
			this.tabPageFindEqualFiles.Location = new Point(4, 22);
			this.tabPageFindEqualFiles.Name = "tabPageFindEqualFiles";
			this.tabPageFindEqualFiles.Padding = new Padding(3);
			this.tabPageFindEqualFiles.Size = new Size(592, 214);
			this.tabPageFindEqualFiles.TabIndex = 2;
			this.tabPageFindEqualFiles.Text = "Find equal files";
			this.tabPageFindEqualFiles.UseVisualStyleBackColor = true;
			//
			// checkBoxSearchIgnoreSelf
			//
			this.checkBoxSearchIgnoreSelf.AutoSize = true;
			this.checkBoxSearchIgnoreSelf.Enabled = false;
			this.checkBoxSearchIgnoreSelf.Location = new Point(177, 191);
			this.checkBoxSearchIgnoreSelf.Name = "checkBoxSearchIgnoreSelf";
			this.checkBoxSearchIgnoreSelf.Size = new Size(206, 17);
			this.checkBoxSearchIgnoreSelf.TabIndex = 13;
			this.checkBoxSearchIgnoreSelf.Text = "Ignore self references (Verify  eq. only)";
			this.checkBoxSearchIgnoreSelf.UseVisualStyleBackColor = true;
			//
			// labelSearchIsChecksum
			//
			this.labelSearchIsChecksum.AutoSize = true;
			this.labelSearchIsChecksum.Location = new Point(93, 35);
			this.labelSearchIsChecksum.Name = "labelSearchIsChecksum";
			this.labelSearchIsChecksum.Size = new Size(0, 13);
			this.labelSearchIsChecksum.TabIndex = 25;
			//
			// radioButtonMatched
			//
			this.radioButtonMatched.AutoSize = true;
			this.radioButtonMatched.Enabled = false;
			this.radioButtonMatched.Location = new Point(82, 191);
			this.radioButtonMatched.Name = "radioButtonMatched";
			this.radioButtonMatched.Size = new Size(88, 17);
			this.radioButtonMatched.TabIndex = 12;
			this.radioButtonMatched.Text = "Matched files";
			this.radioButtonMatched.UseVisualStyleBackColor = true;
			this.radioButtonMatched.CheckedChanged += new EventHandler(this.radioButtonMatched_CheckedChanged);
			//
			// radioButtonUnmatched
			//
			this.radioButtonUnmatched.AutoSize = true;
			this.radioButtonUnmatched.Checked = true;
			this.radioButtonUnmatched.Enabled = false;
			this.radioButtonUnmatched.Location = new Point(82, 172);
			this.radioButtonUnmatched.Name = "radioButtonUnmatched";
			this.radioButtonUnmatched.Size = new Size(101, 17);
			this.radioButtonUnmatched.TabIndex = 11;
			this.radioButtonUnmatched.TabStop = true;
			this.radioButtonUnmatched.Text = "Unmatched files";
			this.radioButtonUnmatched.UseVisualStyleBackColor = true;
			//
			// checkBoxSearchLogOnly
			//
			this.checkBoxSearchLogOnly.AutoSize = true;
			this.checkBoxSearchLogOnly.Location = new Point(9, 180);
			this.checkBoxSearchLogOnly.Name = "checkBoxSearchLogOnly";
			this.checkBoxSearchLogOnly.Size = new Size(69, 17);
			this.checkBoxSearchLogOnly.TabIndex = 10;
			this.checkBoxSearchLogOnly.Text = "Log only:";
			this.checkBoxSearchLogOnly.UseVisualStyleBackColor = true;
			this.checkBoxSearchLogOnly.CheckedChanged += new EventHandler(this.checkBoxLogOnly_CheckedChanged);
			//
			// checkBoxSearchVerify
			//
			this.checkBoxSearchVerify.AutoSize = true;
			this.checkBoxSearchVerify.Location = new Point(9, 150);
			this.checkBoxSearchVerify.Name = "checkBoxSearchVerify";
			this.checkBoxSearchVerify.Size = new Size(91, 17);
			this.checkBoxSearchVerify.TabIndex = 9;
			this.checkBoxSearchVerify.Text = "Verify equality";
			this.checkBoxSearchVerify.UseVisualStyleBackColor = true;
			this.checkBoxSearchVerify.CheckedChanged += new EventHandler(this.checkBoxSearchVerify_CheckedChanged);
			//
			// buttonSearchChecksumFolder
			//
			this.buttonSearchChecksumFolder.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.buttonSearchChecksumFolder.Location = new Point(503, 93);
			this.buttonSearchChecksumFolder.Name = "buttonSearchChecksumFolder";
			this.buttonSearchChecksumFolder.Size = new Size(83, 23);
			this.buttonSearchChecksumFolder.TabIndex = 5;
			this.buttonSearchChecksumFolder.Text = "Select folder...";
			this.buttonSearchChecksumFolder.UseVisualStyleBackColor = true;
			this.buttonSearchChecksumFolder.Click += new EventHandler(this.buttonSearchChecksumFolder_Click);
			//
			// buttonSearchFilePathFolder
			//
			this.buttonSearchFilePathFolder.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.buttonSearchFilePathFolder.Location = new Point(503, 35);
			this.buttonSearchFilePathFolder.Name = "buttonSearchFilePathFolder";
			this.buttonSearchFilePathFolder.Size = new Size(83, 23);
			this.buttonSearchFilePathFolder.TabIndex = 2;
			this.buttonSearchFilePathFolder.Text = "Select folder...";
			this.buttonSearchFilePathFolder.UseVisualStyleBackColor = true;
			this.buttonSearchFilePathFolder.Click += new EventHandler(this.buttonSearchFilePathFolder_Click);
			//
			// buttonSearchFilePathFile
			//
			this.buttonSearchFilePathFile.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.buttonSearchFilePathFile.Location = new Point(503, 6);
			this.buttonSearchFilePathFile.Name = "buttonSearchFilePathFile";
			this.buttonSearchFilePathFile.Size = new Size(83, 23);
			this.buttonSearchFilePathFile.TabIndex = 1;
			this.buttonSearchFilePathFile.Text = "Select file...";
			this.buttonSearchFilePathFile.UseVisualStyleBackColor = true;
			this.buttonSearchFilePathFile.Click += new EventHandler(this.buttonSearchFilePathFile_Click);
			//
			// buttonSearch
			//
			this.buttonSearch.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.buttonSearch.Location = new Point(503, 151);
			this.buttonSearch.Name = "buttonSearch";
			this.buttonSearch.Size = new Size(83, 23);
			this.buttonSearch.TabIndex = 8;
			this.buttonSearch.Text = "Search";
			this.buttonSearch.UseVisualStyleBackColor = true;
			this.buttonSearch.Click += new EventHandler(this.buttonSearch_Click);
			//
			// buttonSearchLogFile
			//
			this.buttonSearchLogFile.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.buttonSearchLogFile.Location = new Point(503, 122);
			this.buttonSearchLogFile.Name = "buttonSearchLogFile";
			this.buttonSearchLogFile.Size = new Size(83, 23);
			this.buttonSearchLogFile.TabIndex = 7;
			this.buttonSearchLogFile.Text = "Select file...";
			this.buttonSearchLogFile.UseVisualStyleBackColor = true;
			this.buttonSearchLogFile.Click += new EventHandler(this.buttonSearchLogFile_Click);
			//
			// labelSearchLogFile
			//
			this.labelSearchLogFile.AutoSize = true;
			this.labelSearchLogFile.Location = new Point(6, 127);
			this.labelSearchLogFile.Name = "labelSearchLogFile";
			this.labelSearchLogFile.Size = new Size(44, 13);
			this.labelSearchLogFile.TabIndex = 17;
			this.labelSearchLogFile.Text = "Log file:";
			//
			// tbSearchLogFile
			//
			this.tbSearchLogFile.AllowDrop = true;
			this.tbSearchLogFile.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.tbSearchLogFile.Location = new Point(93, 124);
			this.tbSearchLogFile.Name = "tbSearchLogFile";
			this.tbSearchLogFile.Size = new Size(404, 20);
			this.tbSearchLogFile.TabIndex = 6;
			this.tbSearchLogFile.DragDrop += new DragEventHandler(this.tbSearchLogFile_DragDrop);
			this.tbSearchLogFile.DragOver += new DragEventHandler(this.dragOver);
			//
			// tbSearchChecksum
			//
			this.tbSearchChecksum.AllowDrop = true;
			this.tbSearchChecksum.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.tbSearchChecksum.Location = new Point(93, 66);
			this.tbSearchChecksum.Name = "tbSearchChecksum";
			this.tbSearchChecksum.Size = new Size(404, 20);
			this.tbSearchChecksum.TabIndex = 3;
			this.tbSearchChecksum.DragDrop += new DragEventHandler(this.tbSearchChecksum_DragDrop);
			this.tbSearchChecksum.DragOver += new DragEventHandler(this.dragOver);
			//
			// tbSearchFilePath
			//
			this.tbSearchFilePath.AllowDrop = true;
			this.tbSearchFilePath.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.tbSearchFilePath.Location = new Point(93, 8);
			this.tbSearchFilePath.Name = "tbSearchFilePath";
			this.tbSearchFilePath.Size = new Size(404, 20);
			this.tbSearchFilePath.TabIndex = 0;
			this.tbSearchFilePath.TextChanged += new EventHandler(this.tbSearchFilePath_TextChanged);
			this.tbSearchFilePath.DragDrop += new DragEventHandler(this.tbSearchFilePath_DragDrop);
			this.tbSearchFilePath.DragOver += new DragEventHandler(this.dragOver);
			//
			// buttonSearchChecksumFile
			//
			this.buttonSearchChecksumFile.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.buttonSearchChecksumFile.Location = new Point(503, 64);
			this.buttonSearchChecksumFile.Name = "buttonSearchChecksumFile";
			this.buttonSearchChecksumFile.Size = new Size(83, 23);
			this.buttonSearchChecksumFile.TabIndex = 4;
			this.buttonSearchChecksumFile.Text = "Select file...";
			this.buttonSearchChecksumFile.UseVisualStyleBackColor = true;
			this.buttonSearchChecksumFile.Click += new EventHandler(this.buttonSearchChecksumFile_Click);
			//
			// labelSearchChecksum
			//
			this.labelSearchChecksum.AutoSize = true;
			this.labelSearchChecksum.Location = new Point(6, 69);
			this.labelSearchChecksum.Name = "labelSearchChecksum";
			this.labelSearchChecksum.Size = new Size(84, 13);
			this.labelSearchChecksum.TabIndex = 13;
			this.labelSearchChecksum.Text = "Checksum path:";
			//
			// labelSearchFilePath
			//
			this.labelSearchFilePath.AutoSize = true;
			this.labelSearchFilePath.Location = new Point(6, 11);
			this.labelSearchFilePath.Name = "labelSearchFilePath";
			this.labelSearchFilePath.Size = new Size(81, 13);
			this.labelSearchFilePath.TabIndex = 11;
			this.labelSearchFilePath.Text = "File/folder path:";
			//
			// saveFileDialog
			//
			this.saveFileDialog.DefaultExt = "*.txt";
			this.saveFileDialog.Filter = "Text Documents (*.txt)|*.txt";
			//
			// MainForm
			//
			this.AllowDrop = true;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(624, 292);
			this.Controls.Add(this.statusStrip);
			this.Controls.Add(this.tabControl);
			this.Controls.Add(this.menuStrip);
			this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.menuStrip;
			this.MaximizeBox = false;
			this.MinimumSize = new Size(492, 331);
			this.Name = "MainForm";
			this.Text = "Backup Checksum";
			this.menuStrip.ResumeLayout(false);
			this.menuStrip.PerformLayout();
			this.statusStrip.ResumeLayout(false);
			this.statusStrip.PerformLayout();
			this.tabPageCompareChecksums.ResumeLayout(false);
			this.tabPageCompareChecksums.PerformLayout();
			this.tabPageCalculateChecksum.ResumeLayout(false);
			this.tabPageCalculateChecksum.PerformLayout();
			this.tabControl.ResumeLayout(false);
			this.tabPageFindEqualFiles.ResumeLayout(false);
			this.tabPageFindEqualFiles.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
