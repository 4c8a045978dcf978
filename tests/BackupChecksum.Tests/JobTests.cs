using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace BackupChecksum.Tests
{
	/// <summary>One test a job of the program, driven through its main window</summary>
	public class JobTests
	{
		private static readonly string sep = Path.DirectorySeparatorChar.ToString();
		/// <summary>
		/// Default output names embed the current date in yyyy-MM-dd form.
		/// </summary>
		private static readonly string today = DateTime.Now.ToString("yyyy-MM-dd");

		[Fact]
		public void Start_OpensMainWindowWithThreeTabsAndReady()
		{
			using (var form = Ui.Open())
			{
				form.Show();
				Assert.Equal("Backup Checksum", form.Text);
				Assert.NotNull(form.Icon);
				Assert.Equal(new[] { "Calculate checksums", "Compare checksums", "Find equal files" },
					Ui.Find<TabControl>(form, "tabControl").TabPages.Cast<TabPage>().Select(p => p.Text));
				Assert.Equal(new[] { "&File", "&Help" }, form.MainMenuStrip.Items.Cast<ToolStripItem>().Select(i => i.Text));
				Assert.Equal("Ready", ((StatusStrip)form.Controls["statusStrip"]).Items[0].Text);
			}
		}

		[Fact]
		public void Calculate_WritesHeaderAndOneRowAFile()
		{
			var folder = Ui.NewFolder();
			Ui.Write(folder, "a.txt", "hello world"); // 11 bytes: the last word is padded with zeros
			Ui.Write(folder, "e.txt", "");
			Ui.Write(folder, "Thumbs.db", "x");
			Ui.Write(folder, Path.Combine("sub", "x.bin"), "12345678");

			using (var form = Ui.Open())
			{
				Ui.Type(form, "tbTargetPath", folder);
				var resultFile = folder + sep + "Checksum " + today + ".txt";
				Assert.Equal(resultFile, Ui.Find<TextBox>(form, "tbResultFilePath").Text);
				Assert.Equal(folder + sep + "Checksum " + today + ".error.txt", Ui.Find<TextBox>(form, "tbErrorLogPathCalc").Text);

				var message = Ui.PressAndAnswer(form, "buttonStartCalculation");

				Assert.Matches("^Calculating checksums in .* completed without errors in ", message);
				// Thumbs.db is written but expected to be absent. The empty file gets a zero
				// checksum and a zero size.
				Assert.Equal(new[] {
					"# BackupChecksum v0.80",
					"# BasePath: \"" + folder + sep + "\"",
					"3837363534333231|0000000000000008|sub" + sep + "x.bin",
					"6F77206F6CD0D1DA|000000000000000B|a.txt",
					"0000000000000000|0000000000000000|e.txt"
				}, File.ReadAllLines(resultFile));
			}
		}

		[Fact]
		public void Compare_LogsEachKindOfDifference()
		{
			var folder = Ui.NewFolder();
			var first = Ui.Write(folder, "first.txt", "# BackupChecksum v0.80\n"
				+ "1111111111111111|0000000000000001|same.txt\n"
				+ "2222222222222222|0000000000000002|size.txt\n"
				+ "3333333333333333|0000000000000003|sum.txt\n"
				+ "4444444444444444|0000000000000004|both.txt\n"
				+ "5555555555555555|0000000000000005|gone.txt\n");
			var second = Ui.Write(folder, "second.txt", "# BackupChecksum v0.80\n"
				+ "4444444444444440|0000000000000040|both.txt\n"
				+ "6666666666666666|0000000000000006|new.txt\n"
				+ "1111111111111111|0000000000000001|same.txt\n"
				+ "2222222222222222|0000000000000020|size.txt\n"
				+ "3333333333333330|0000000000000003|sum.txt\n");
			var log = Path.Combine(folder, "log.txt");

			using (var form = Ui.Open())
			{
				Ui.Type(form, "tbFirstFile", first);
				Ui.Type(form, "tbSecondFile", second);
				Ui.Type(form, "tbErrorLogPath", log);

				Assert.Matches("^Comparing checksums in .* completed in ", Ui.PressAndAnswer(form, "buttonCompare"));
			}

			// Warnings come in file-name order although the second list is unsorted. same.txt,
			// equal in both lists, gives no warning.
			Assert.Equal(new[] {
				"Warning: File \"both.txt\" checksum and size different",
				"Warning: File \"gone.txt\" not found in the second list",
				"Warning: File \"new.txt\" not found in the first list",
				"Warning: File \"size.txt\" size different (checksum equal)",
				"Warning: File \"sum.txt\" checksum different (size equal)",
				"# Done comparing " + first + " and " + second
			}, File.ReadAllLines(log));
		}

		[Fact]
		public void FindEqualFiles_ListsMatchesNoMatchesAndEmptyFiles()
		{
			var data = Ui.NewFolder() + sep;
			var sums = Ui.NewFolder();
			Ui.Write(sums, "backup.txt", "# BackupChecksum v0.80\n# BasePath: \"" + data + "\"\n"
				+ "6F77206F6CD0D1DA|000000000000000B|a.txt\n"
				+ "0000000000000000|0000000000000000|e.txt\n");
			var source = Ui.NewFolder();
			var copy = Ui.Write(source, "copy.txt", "hello world");
			var unique = Ui.Write(source, "unique.txt", "unique!!");
			var zero = Ui.Write(source, "zero.txt", "");
			var log = Path.Combine(sums, "log.txt");

			using (var form = Ui.Open())
			{
				Ui.Type(form, "tbSearchFilePath", source);
				Ui.Type(form, "tbSearchChecksum", sums);
				Ui.Type(form, "tbSearchLogFile", log);

				Assert.Matches("^Searching for equal files in .* completed without errors in ", Ui.PressAndAnswer(form, "buttonSearch"));
			}

			// copy.txt has the same content and size as the a.txt row, so it matches that row.
			// zero.txt meets the zero row and is reported as empty instead of as a match.
			Assert.Equal(new[] {
				copy, "   " + data + "a.txt (backup)", "",
				unique, "   # NO MATCHES", "",
				zero, "   # Empty file", ""
			}, File.ReadAllLines(log));
		}

		[Fact]
		public void ProgressDialog_PausesAndAborts()
		{
			var folder = Ui.FolderWithBigFile();

			using (var form = Ui.Open())
			{
				Ui.Type(form, "tbTargetPath", folder);
				var done = Ui.Answer("Done");
				Ui.Press(form, "buttonStartCalculation");

				var status = Ui.WaitFor("Backup Checksum - Status");
				Assert.Equal("Calculating checksums", Ui.Find<Label>(status, "labelOperation").Text);
				Assert.Equal(folder, Ui.Find<Label>(status, "labelPath").Text);
				Ui.Click(status, "buttonPause");
				Assert.Equal("Resume", Ui.Find<Button>(status, "buttonPause").Text);
				// While paused, the byte count must not change over 600 ms.
				Ui.Wait(500);
				var progress = Ui.Find<Label>(status, "labelBytes").Text;
				Ui.Wait(600);
				Assert.Equal(progress, Ui.Find<Label>(status, "labelBytes").Text);

				Ui.Click(status, "buttonAbort");

				Assert.EndsWith(" aborted.", Ui.Result(done));
				Assert.False(status.Visible);
				Assert.Equal("# Aborted!", File.ReadAllLines(Ui.Find<TextBox>(form, "tbResultFilePath").Text).Last());
			}
		}

		[Fact]
		public void About_ShowsVersionAndClosesWithOk()
		{
			using (var form = Ui.Open())
			{
				string version = null;
				// The dialog is answered from another task while the menu click runs on this
				// thread.
				var answered = Task.Run(() =>
				{
					var about = Ui.WaitFor("About Backup Checksum");
					version = Ui.Find<Label>(about, "labelVersion").Text;
					Ui.Click(about, "okButton");
				});

				((ToolStripMenuItem)form.MainMenuStrip.Items[1]).DropDownItems[0].PerformClick();

				Ui.Until(() => answered.IsCompleted);
				Assert.Equal("Version 0.80", version);
			}
		}

		[Fact]
		public void Exit_ClosesTheProgram()
		{
			var form = Ui.Open();
			form.Show();

			((ToolStripMenuItem)form.MainMenuStrip.Items[0]).DropDownItems[0].PerformClick();

			Assert.True(form.IsDisposed);
		}

		[Fact]
		public void PathFields_DropFillsAndOutputPathIsChecked()
		{
			var folder = Ui.NewFolder();
			var first = Ui.Write(folder, "first.txt", "# BackupChecksum v0.80\n");
			var log = Ui.Write(folder, "log.txt", "old log");

			using (var form = Ui.Open())
			{
				var drop = new DataObject(DataFormats.FileDrop, new[] { first });
				// OnDragDrop is protected, so it is called through reflection.
				var onDragDrop = typeof(Control).GetMethod("OnDragDrop", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
				onDragDrop.Invoke(Ui.Find<TextBox>(form, "tbFirstFile"), new object[] { new DragEventArgs(drop, 0, 0, 0, DragDropEffects.Link, DragDropEffects.Link) });
				Assert.Equal(first, Ui.Find<TextBox>(form, "tbFirstFile").Text);
				Ui.Type(form, "tbSecondFile", first);

				// The error log path is still empty, so Compare refuses to start.
				Assert.Equal("Please provide a file path.", Ui.PressAndAnswer(form, "buttonCompare", "Missing file path"));

				Ui.Type(form, "tbErrorLogPath", log);
				// Answering No to overwriting must leave the existing log unchanged.
				var asked = Ui.Answer("Overwrite files", "No");
				Ui.Press(form, "buttonCompare");
				Assert.Contains(log, Ui.Result(asked));
				Ui.Wait(500);
			}

			Assert.Equal("old log", File.ReadAllText(log));
		}
	}
}
