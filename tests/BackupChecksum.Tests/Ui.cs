using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

// The forms share one display and the program's static state: one test at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BackupChecksum.Tests
{
	/// <summary>Drives the program's forms as a user does</summary>
	static class Ui
	{
		public static string NewFolder()
		{
			var folder = Path.Combine(Path.GetTempPath(), "bkpcsm-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			chmod(folder, 0x1FF); // rwxrwxrwx: open to the user of Unreadable()
			return folder;
		}

		[DllImport("libc")] private static extern int chmod(string path, int mode);
		[DllImport("libc")] private static extern uint geteuid();
		[DllImport("libc")] private static extern int seteuid(uint uid);

		/// <summary>Takes all permissions from the path while the action runs, as the user nobody where the tests run as root, whom permissions don't stop</summary>
		public static void Unreadable(string path, Action action)
		{
			var asRoot = geteuid() == 0;
			chmod(path, 0);
			Assert.Equal(0, asRoot ? seteuid(65534) : 0);
			try
			{
				action();
			}
			finally
			{
				if (asRoot)
					seteuid(0);
				chmod(path, 0x1ED); // rwxr-xr-x
			}
		}

		/// <summary>A folder with a sparse file of 1 GiB: quickly made, and long enough to read to pause a job</summary>
		public static string FolderWithBigFile()
		{
			var folder = NewFolder();
			using (var big = new FileStream(Path.Combine(folder, "big.bin"), FileMode.Create))
				big.SetLength(1L << 30);
			return folder;
		}

		public static string Write(string folder, string name, string content)
		{
			var path = Path.Combine(folder, name);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllText(path, content);
			return path;
		}

		/// <summary>The main window, not shown: under Mono, painting it while a job's windows paint on their threads can crash libgdiplus</summary>
		public static MainForm Open()
		{
			return new MainForm();
		}

		public static T Find<T>(Control parent, string name) where T : Control
		{
			return (T)parent.Controls.Find(name, true).Single();
		}

		public static void Type(Control form, string textBox, string text)
		{
			Find<TextBox>(form, textBox).Text = text;
		}

		public static void Tick(Control form, string checkBox, bool check)
		{
			Find<CheckBox>(form, checkBox).Checked = check;
		}

		/// <summary>Raises the button's Click event, which runs the handler the form joined to it</summary>
		public static void Press(Control form, string button)
		{
			typeof(Button).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Find<Button>(form, button), new object[] { EventArgs.Empty });
		}

		/// <summary>Clicks a button and returns the text of the message box that follows, which it closes</summary>
		public static string PressAndAnswer(Control form, string button, string caption = "Done")
		{
			var answer = Answer(caption);
			Press(form, button);
			return Result(answer);
		}

		public static string Result(Task<string> answer)
		{
			Until(() => answer.IsCompleted);
			return answer.Result;
		}

		/// <summary>Waits until the condition holds, handling this thread's window messages meanwhile, as the program's main thread does</summary>
		public static void Until(Func<bool> condition)
		{
			var until = DateTime.Now.AddSeconds(60);
			while (!condition())
			{
				if (DateTime.Now > until)
					throw new TimeoutException();
				Application.DoEvents();
				Thread.Sleep(10);
			}
		}

		public static void Wait(int milliseconds)
		{
			var until = DateTime.Now.AddMilliseconds(milliseconds);
			Until(() => DateTime.Now > until);
		}

		/// <summary>Waits for a shown window with this caption, on whichever thread shows it</summary>
		public static Form WaitFor(string caption)
		{
			Form form = null;
			Until(() =>
			{
				try
				{
					form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == caption && f.Visible && f.IsHandleCreated);
				}
				catch (InvalidOperationException)
				{
					// The list changed while it was read
				}
				return form != null;
			});
			return form;
		}

		public static void Click(Form form, string button)
		{
			form.Invoke(new MethodInvoker(Find<Button>(form, button).PerformClick));
		}

		/// <summary>Waits for a message box, answers it with the button (or closes it) and returns its text</summary>
		public static Task<string> Answer(string caption, string button = null)
		{
			return Task.Run(() =>
			{
				var box = WaitFor(caption);
				var flags = BindingFlags.NonPublic | BindingFlags.Instance;
				var text = (string)box.GetType().GetField("msgbox_text", flags).GetValue(box);
				var buttons = (Button[])box.GetType().GetField("buttons", flags).GetValue(box);
				box.Invoke(new MethodInvoker(() =>
				{
					if (button == null)
						box.Close();
					else
						buttons.First(b => b != null && b.Text == button).PerformClick();
				}));
				return text;
			});
		}
	}
}
