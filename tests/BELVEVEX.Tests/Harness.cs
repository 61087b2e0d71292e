using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using BELVEVEX.Data;
using BELVEVEX.MRYServer;
using Xunit;

namespace BELVEVEX.Tests
{
	/// <summary>
	/// Starts stubs/BeautyServer at the address that src/App.config names, two rows a page, for
	/// the whole run.
	/// </summary>
	public sealed class BeautyServer : IDisposable
	{
		private readonly Process process;

		public BeautyServer()
		{
			string root = AppDomain.CurrentDomain.BaseDirectory;
			while(!Directory.Exists(Path.Combine(root, "stubs")))
				root = Path.GetDirectoryName(root.TrimEnd('/'));
			string dll = Directory.GetFiles(Path.Combine(root, "stubs/BeautyServer/bin"), "BeautyServer.dll", SearchOption.AllDirectories)[0];
			process = Process.Start(new ProcessStartInfo("dotnet", "\"" + dll + "\" --urls http://127.0.0.1:8090 --Beauty:PageSize=2") { UseShellExecute = false });
			for(int i = 0; i < 300; i++)
			{
				try { new TcpClient("127.0.0.1", 8090).Close(); return; }
				catch(SocketException) { Thread.Sleep(100); }
			}
			throw new TimeoutException("BeautyServer did not start");
		}

		static BeautyServer()
		{
			// Mono's test host gives the test domain no appSettings: the proxy takes its address
			// from the program's own BELVEVEX.exe.config here.
			Ui.Server.Url = XDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BELVEVEX.exe.config")).Descendants("add")
				.First(e => (string)e.Attribute("key") == "BeautyBELVEVEX.MRYServer.Beauty").Attribute("value").Value;
		}

		public void Dispose()
		{
			process.Kill();
		}
	}

	[CollectionDefinition("program")]
	public class ProgramCollection : ICollectionFixture<BeautyServer> { }

	/// <summary>
	/// Runs the program from Form1.Main on a thread of its own and answers its modal windows, in
	/// the order they are expected, from a WinForms timer.
	/// </summary>
	public static class Ui
	{
		private static readonly List<KeyValuePair<Func<Form, bool>, Action<Form>>> answers = new List<KeyValuePair<Func<Form, bool>, Action<Form>>>();
		/// <summary>How many expected windows at the end belong to code outside the running answer.</summary>
		private static int outer;
		private static readonly List<string> unexpected = new List<string>();
		private static Form waiting;
		private static readonly Stopwatch waited = new Stopwatch();
		private static int unique = Environment.TickCount & 0xFFFFF;

		static Ui()
		{
			// Mono's file dialog reopens in the folder saved in ~/.mono/mwf_config, Desktop:// after
			// the first run; where that folder is missing it says so in a message box.
			Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", Path.GetTempPath());
		}

		/// <summary>A text no earlier run of this server has used.</summary>
		public static string Unique(string prefix)
		{
			return prefix + (++unique);
		}

		/// <summary>
		/// Expects the next modal window. Inside an answer, the windows it expects come before
		/// those still expected by the code that opened it.
		/// </summary>
		public static void Expect(Func<Form, bool> match, Action<Form> act)
		{
			answers.Insert(answers.Count - outer, new KeyValuePair<Func<Form, bool>, Action<Form>>(match, act));
		}

		/// <summary>The next message box must contain text; it is answered with result.</summary>
		public static void Box(string text, DialogResult result = DialogResult.OK)
		{
			Expect(f => MessageText(f) != null && MessageText(f).Contains(text), f => f.DialogResult = result);
		}

		public static void Dialog<T>(Action<T> act) where T : Form
		{
			Expect(f => f is T, f => act((T)f));
		}

		/// <summary>The next file dialog gets fileName and is answered with its OK button.</summary>
		public static void File(string fileName)
		{
			Expect(f => f.GetType().Name == "DialogForm", f =>
			{
				object dialog = Field(f, "owner");
				Field<ComboBox>(dialog, "fileNameComboBox").Text = fileName;
				Field<Button>(dialog, "openSaveButton").PerformClick();
			});
		}

		private static string MessageText(Form f)
		{
			return f.GetType().Name == "MessageBoxForm" ? (string)Field(f, "msgbox_text") : null;
		}

		private static bool pending;
		private static Exception failure;
		private static void Answer()
		{
			if(pending)
				return;
			Form top = Application.OpenForms.Cast<Form>().Where(f => f.Visible).OrderBy(f => f.Modal).LastOrDefault();
			if(top == null)
				return;
			if(answers.Count > 0 && answers[0].Key(top))
			{
				Action<Form> act = answers[0].Value;
				answers.RemoveAt(0);
				waiting = null;
				// Run outside the tick: Mono fires no tick while one runs, and act may open
				// another modal window.
				pending = true;
				top.BeginInvoke((Action)(() =>
				{
					pending = false;
					int saved = outer;
					outer = answers.Count;
					try { act(top); }
					catch(Exception ex)
					{
						// The first failure ends the test; its window is closed so the run goes on.
						failure = failure ?? ex;
						top.Close();
					}
					finally { outer = saved; }
				}));
				return;
			}
			if(!top.Modal)
				return;
			if(top != waiting)
			{
				waiting = top;
				waited.Restart();
			}
			else if(waited.ElapsedMilliseconds > 5000)
			{
				unexpected.Add(top.GetType().Name + ": " + (MessageText(top) ?? top.Text));
				waiting = null;
				top.DialogResult = DialogResult.Cancel;
			}
		}

		/// <summary>
		/// Starts the program at Form1.Main, logs in through FrmLogin with user and password, runs
		/// body on the main window and then closes it.
		/// </summary>
		public static void Program(string user, string password, Action<Form1> body)
		{
			Program(login => { Set(login, "txtLoginID", user); Set(login, "txtPassword", password); Click(login, "btnOK"); }, body);
		}

		public static void Program(Action<FrmLogin> login, Action<Form1> body)
		{
			failure = null;
			answers.Clear();
			outer = 0;
			pending = false;
			unexpected.Clear();
			Thread thread = new Thread(() =>
			{
				System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
				timer.Interval = 50;
				timer.Tick += (s, e) => Answer();
				timer.Start();
				Dialog(login);
				Expect(f => f is Form1, f => { body((Form1)f); f.Close(); });
				try { typeof(Form1).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null); }
				catch(Exception ex) { failure = failure ?? ex; }
				timer.Dispose();
			});
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			if(!thread.Join(30000))
				throw new TimeoutException("the program did not end; open: " + string.Join(", ", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name + (f.Modal ? "*" : "") + (f.Visible ? "+" : "")))
					+ "; answers left " + answers.Count + "; unexpected " + string.Join("|", unexpected));
			if(failure != null)
				ExceptionDispatchInfo.Capture(failure is TargetInvocationException ? failure.InnerException : failure).Throw();
			Assert.Empty(unexpected);
			Assert.Empty(answers);
		}

		public static T Find<T>(Control root, string name) where T : Control
		{
			return (T)root.Controls.Find(name, true)[0];
		}

		public static void Set(Control root, string name, string text)
		{
			Find<Control>(root, name).Text = text;
		}

		public static void Click(Control root, string name)
		{
			Find<Button>(root, name).PerformClick();
		}

		public static object Field(object o, string name)
		{
			for(Type t = o.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly);
				if(f != null)
					return f.GetValue(o);
			}
			throw new MissingFieldException(o.GetType().Name, name);
		}

		public static T Field<T>(object o, string name)
		{
			return (T)Field(o, name);
		}

		/// <summary>The rows of a list, each as its column texts.</summary>
		public static List<string[]> Rows(Form1 main, string list)
		{
			return Find<ListView>(main, list).Items.Cast<ListViewItem>()
				.Select(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray()).ToList();
		}

		/// <summary>Selects the first row whose column col reads text.</summary>
		public static void Select(Form1 main, string list, int col, string text)
		{
			Find<ListView>(main, list).Items.Cast<ListViewItem>().First(i => i.SubItems[col].Text == text).Selected = true;
		}

		/// <summary>The program's proxy of the Beauty service.</summary>
		public static Beauty Server
		{
			get { return (Beauty)typeof(RemoteData).GetField("IServer", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null); }
		}

		/// <summary>A client stored through the program's own RemoteData.</summary>
		public static ClientInfo NewClient(string name, string idCard = "", string mobile = "", string province = "")
		{
			ClientInfo info = new ClientInfo();
			info.ClientName = name;
			info.IdentityCard = idCard;
			info.Mobile = mobile;
			info.Province = province;
			ClientInfo newInfo;
			Assert.Equal(0, RemoteData.CreateClient(info, out newInfo).Code);
			return newInfo;
		}
	}
}
