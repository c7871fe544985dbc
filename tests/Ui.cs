using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Xunit;
using xml;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the program as a user would: MainForm is created and shown as Main does, and every modal
/// window it opens is answered, in order, from a Windows Forms timer.
/// </summary>
static class Ui
{
	const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
	static readonly Queue<Action<Form>> steps = new Queue<Action<Form>>();
	static readonly List<Form> seen = new List<Form>();
	static readonly List<string> errors = new List<string>();
	static int idle;

	/// <summary>Caption and message of each window answered so far, as "caption|message".</summary>
	public static readonly List<string> Shown = new List<string>();
	/// <summary>How many splash windows came up.</summary>
	public static int Splashes;
	/// <summary>The timer of the last splash window.</summary>
	public static System.Timers.Timer SplashTimer;

	public static string Dir => Path.GetDirectoryName(typeof(MainForm).Assembly.Location);
	public static string Data => Path.Combine(Dir, "base.xml");
	public static string Year => DateTime.Now.Year.ToString();

	/// <summary>Runs a test on a thread of its own; fails when a queued window never came.</summary>
	public static void Run(Action body)
	{
		Exception error = null;
		Thread thread = new Thread(() =>
		{
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 50;
			timer.Tick += Tick;
			timer.Start();
			try { body(); }
			catch (Exception e) { error = e is TargetInvocationException ? e.InnerException : e; }
			timer.Stop();
			foreach (Form f in Open()) f.Dispose();
		});
		thread.SetApartmentState(ApartmentState.STA);
		thread.Start();
		thread.Join();
		int left = steps.Count;
		List<string> unexpected = new List<string>(errors);
		steps.Clear(); seen.Clear(); errors.Clear(); Shown.Clear(); Splashes = 0;
		if (error != null) throw new Exception(error.ToString());
		Assert.Empty(unexpected);
		Assert.Equal(0, left);
	}

	static List<Form> Open()
	{
		List<Form> list = new List<Form>();
		foreach (Form f in Application.OpenForms) list.Add(f);
		return list;
	}

	/// <summary>Queues the answers to the next modal windows, one window each.</summary>
	public static void Answer(params Action<Form>[] actions)
	{
		foreach (Action<Form> a in actions) steps.Enqueue(a);
	}

	/// <summary>Closes a message box or dialog with the given result.</summary>
	public static Action<Form> Press(DialogResult result)
	{
		return f => f.DialogResult = result;
	}

	/// <summary>Works a dialog of type T through its own members; the action closes it.</summary>
	public static Action<Form> Do<T>(Action<T> action) where T : Form
	{
		return f => action((T)f);
	}

	static void Tick(object sender, EventArgs e)
	{
		foreach (Form f in Open())
		{
			if (f is MainForm || !f.Visible || seen.Contains(f)) continue;
			if (f is Flash) { seen.Add(f); Splashes++; SplashTimer = ((Flash)f).timer1; continue; }
			if (steps.Count == 0)
			{
				// A window that no step expects is closed after a while, and the test fails.
				if (++idle < 60) return;
				errors.Add("unexpected window: " + f.Text);
				f.DialogResult = DialogResult.Cancel;
			}
			else
			{
				seen.Add(f);
				FieldInfo text = f.GetType().GetField("msgbox_text", All);
				Shown.Add(f.Text + "|" + (text == null ? "" : text.GetValue(f)));
				// Run after this tick, so that a window the step opens is answered by later ticks.
				Action<Form> step = steps.Dequeue();
				Form target = f;
				f.BeginInvoke((MethodInvoker)(() => step(target)));
			}
			idle = 0;
			return;
		}
	}

	/// <summary>Starts the program from a fresh data file, which MenuYears creates and reports.</summary>
	public static MainForm Start()
	{
		File.Delete(Data);
		Answer(Press(DialogResult.OK));
		return Show();
	}

	/// <summary>Shows MainForm over the data file as it stands; Load runs as at start.</summary>
	public static MainForm Show()
	{
		MainForm f = new MainForm();
		f.Show();
		return f;
	}

	public static T Get<T>(object o, string name)
	{
		return (T)o.GetType().GetField(name, All).GetValue(o);
	}


	/// <summary>Calls a handler of the form by name, as its control or menu does.</summary>
	public static void Call(object o, string name, params object[] args)
	{
		o.GetType().GetMethod(name, All).Invoke(o, args);
	}

	public static ListView List(MainForm f) => Get<ListView>(f, "listView1");
	public static void Month(MainForm f, int month) => Get<TabControl>(f, "tabControl1").SelectedIndex = month;
	public static string Names(MainForm f) => string.Join(",", List(f).Items.Cast<ListViewItem>().Select(i => i.Tag.ToString() == "+" ? "+" + i.SubItems[4].Text : i.SubItems[2].Text));
	public static string Panel(MainForm f, int i) => Get<StatusBar>(f, "statusBar1").Panels[i].Text;
	public static MenuItem Menu(MainForm f, int menu, int item) => f.Menu.MenuItems[menu].MenuItems[item];
	public static MenuItem Context(MainForm f, int item) => List(f).ContextMenu.MenuItems[item];

	/// <summary>Selects the list row whose tag is the entry's position; the focus stays where it
	/// was, as after Ctrl and the arrow keys.</summary>
	public static void Select(MainForm f, int entry)
	{
		foreach (ListViewItem i in List(f).Items)
		{
			if (i.Tag.ToString() == entry.ToString()) i.Selected = true;
		}
	}

	/// <summary>The saved data file.</summary>
	public static XmlElement Saved()
	{
		XmlDocument d = new XmlDocument();
		d.Load(Data);
		return d.DocumentElement;
	}

	/// <summary>The saved entries of a year's month and section (0 income, 1 expense).</summary>
	public static XmlNodeList Entries(int year, int month, int akt)
	{
		return Saved().ChildNodes[0].ChildNodes[year].ChildNodes[month].ChildNodes[akt].ChildNodes;
	}

	public static double Num(string s) => double.Parse(s, CultureInfo.InvariantCulture);

	/// <summary>Writes an entry of the open year straight into the data, with its fact in the
	/// month total, and shows the list again.</summary>
	public static void Put(MainForm f, int month, int akt, string name, double plan, double fact, int ico = 0, string id = null, int day = 5)
	{
		XmlElement e = f.doc.CreateElement("action");
		e.SetAttribute("status", "1");
		e.SetAttribute("day", day.ToString());
		e.SetAttribute("name", name);
		e.SetAttribute("number1", plan.ToString("n", CultureInfo.InvariantCulture));
		e.SetAttribute("number2", fact.ToString("n", CultureInfo.InvariantCulture));
		e.SetAttribute("ico", ico.ToString());
		e.SetAttribute("motion", "");
		e.SetAttribute("motionyear", "");
		e.SetAttribute("id", id ?? name);
		XmlNode m = f.doc.DocumentElement.ChildNodes[0].ChildNodes[f.NGod].ChildNodes[month];
		m.ChildNodes[akt].AppendChild(e);
		m.Attributes[akt].Value = (Num(m.Attributes[akt].Value) + fact).ToString(CultureInfo.InvariantCulture);
		f.doc.Save(f.filebase);
		f.ListVid();
	}

	/// <summary>Writes a standard entry (0 income, 1 expense) straight into the data.</summary>
	public static void Standard(MainForm f, int akt, string name, string number, int ico, string stand)
	{
		XmlElement s = f.doc.CreateElement("action");
		s.SetAttribute("name", name);
		s.SetAttribute("number", number);
		s.SetAttribute("ico", ico.ToString());
		s.SetAttribute("stand", stand);
		f.doc.DocumentElement.ChildNodes[1].ChildNodes[akt].AppendChild(s);
		f.doc.Save(f.filebase);
	}
}
