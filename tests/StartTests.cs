/*
 * Tests the start of the form and the items of its File, Settings and Help menus. The start case
 * checks the new data file, the title and the month that opens first. The other cases cover the
 * language switch, the general settings, a wrong licence key, the limit on entries, the about
 * dialog, exit, and which menu items a selection enables. Some cases dispose the form and show it
 * again, to check that the saved settings apply on the next start.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;
using xml;

/// <summary>Start, language, settings, licence, about and exit.</summary>
public class StartTests
{
	[Fact]
	public void StartMakesTheDataFileAndOpensTodaysMonth()
	{
		Ui.Run(() =>
		{
			MainForm f = Ui.Start();
			// Without a data file, a new one is made for the current year, and the splash timer is
			// stopped once the form is up.
			Assert.Equal("!|Файл данных не найден, создан новый.", Ui.Shown[0]);
			Assert.Equal(Ui.Year, Ui.Saved().ChildNodes[0].ChildNodes[0].Attributes["name"].Value);
			Assert.Equal(1, Ui.Splashes);
			Assert.False(Ui.SplashTimer.Enabled);
			Assert.Equal("Home accounting (UDF) 1.2 (23.11.2006) UNREGISTERED VERSION", f.Text);
			// Months are counted from zero, so in March both the form and the tab control use 2.
			int month = DateTime.Now.Month - 1;
			Assert.Equal(month, f.NMes);
			Assert.Equal(month, Ui.Get<TabControl>(f, "tabControl1").SelectedIndex);
			// Month names start at index 16 of myL, so January is myL[16] and December is myL[27].
			Assert.Equal(Ui.Year + " / " + f.myL[16 + month] + " / Доходы", Ui.Panel(f, 4));
			Assert.Equal("0", Ui.Panel(f, 0));
			Assert.Equal("Файл", f.Menu.MenuItems[0].Text);
			Assert.Equal(Ui.Year, Ui.Menu(f, 2, 0).Text);
			Assert.True(Ui.Menu(f, 2, 0).Checked);
		});
	}

	[Fact]
	public void LanguageSwitchChangesCaptionsAndIsRemembered()
	{
		Ui.Run(() =>
		{
			MainForm f = Ui.Start();
			// The language submenu has two items. English changes the captions at once and saves
			// eng.lng, so a new form starts in English.
			MenuItem languages = Ui.Menu(f, 4, 4);
			Assert.Equal(2, languages.MenuItems.Count);
			foreach (MenuItem m in languages.MenuItems)
			{
				if (m.Text == "English") m.PerformClick();
			}
			Assert.Equal("File", f.Menu.MenuItems[0].Text);
			Assert.Equal("Expenses", Ui.Get<Button>(f, "button1").Text);
			Assert.Equal(Ui.Year + " / " + f.myL[16 + f.NMes] + " / Income", Ui.Panel(f, 4));
			Assert.Equal("eng.lng", Ui.Saved().ChildNodes[4].Attributes["file"].Value);
			f.Dispose();
			MainForm g = Ui.Show();
			Assert.Equal("Edit", g.Menu.MenuItems[1].Text);
		});
	}

	[Fact]
	public void GeneralSettingsAreSavedAndOpenJanuary()
	{
		Ui.Run(() =>
		{
			MainForm f = Ui.Start();
			Ui.Answer(Ui.Do<RedObshF>(d =>
			{
				// The settings change the form's fields at once and store 5 as dop2. With mesauto
				// at 0, the next start opens January.
				Ui.Get<CheckBox>(d, "CheckBox1").Checked = false;
				Ui.Get<CheckBox>(d, "CheckBox3").Checked = false;
				Ui.Get<NumericUpDown>(d, "udn2").Value = 5;
				d.DialogResult = DialogResult.OK;
			}));
			Ui.Menu(f, 4, 2).PerformClick();
			Assert.Equal(0, f.mesauto);
			Assert.Equal(1, f.podsk);
			Assert.Equal(0, f.porog);
			Assert.Equal(5, f.vrem);
			Assert.Equal("5", Ui.Saved().ChildNodes[3].ChildNodes[1].Attributes["dop2"].Value);
			f.Dispose();
			Assert.Equal(0, Ui.Show().NMes);
		});
	}

	[Fact]
	public void WrongKeyIsRefusedAndTitleStaysUnregistered()
	{
		Ui.Run(() =>
		{
			MainForm f = Ui.Start();
			string title = f.Text;
			// A wrong key still writes the file named by rkn, but the title stays unregistered and
			// the menu item stays enabled. The finally block deletes the file so that other tests
			// start unregistered.
			Ui.Answer(Ui.Do<Reg>(r => { r.t1.Text = "Somebody"; r.t2.Text = "ABCDEFGHIJ"; r.DialogResult = DialogResult.OK; }));
			Ui.Menu(f, 5, 1).PerformClick();
			string key = Path.Combine(Ui.Dir, f.rkn);
			try
			{
				Assert.True(File.Exists(key));
				Assert.Equal(title, f.Text);
				Assert.True(Ui.Menu(f, 5, 1).Enabled);
				f.Dispose();
				Ui.Show();
				Assert.Equal(2, Ui.Splashes);
			}
			finally { File.Delete(key); }
		});
	}

	[Fact]
	public void UnregisteredListTakesNoNinthEntry()
	{
		Ui.Run(() =>
		{
			MainForm f = Ui.Start();
			// Eight entries fill the unregistered list. A ninth is refused with the unregistered
			// message and the count stays 8.
			for (int i = 0; i < 8; i++) Ui.Put(f, f.NMes, 0, "E" + i, 10, 0);
			Ui.Answer(Ui.Press(DialogResult.OK));
			Ui.Menu(f, 1, 0).PerformClick();
			Assert.Equal("UNREGISTERED VERSION|UNREGISTERED VERSION", Ui.Shown[1]);
			Assert.Equal(8, Ui.Entries(0, f.NMes, 0).Count);
		});
	}

	[Fact]
	public void AboutShowsVersion()
	{
		Ui.Run(() =>
		{
			MainForm f = Ui.Start();
			string version = null;
			Ui.Answer(Ui.Do<OprogF>(d => { version = d.l2.Text; d.DialogResult = DialogResult.OK; }));
			Ui.Menu(f, 5, 2).PerformClick();
			Assert.Equal("О программе|", Ui.Shown[1]);
			Assert.Equal("версия: " + f.vers + "UNREGISTERED VERSION", version);
		});
	}

	[Fact]
	public void ExitSavesTheDataAndCloses()
	{
		Ui.Run(() =>
		{
			MainForm f = Ui.Start();
			// A change made straight in the document is kept, so exit saves the whole document
			// before it closes.
			f.doc.DocumentElement.ChildNodes[0].ChildNodes[0].Attributes["komment"].Value = "kept";
			Ui.Menu(f, 0, 0).PerformClick();
			Assert.Equal("kept", Ui.Saved().ChildNodes[0].ChildNodes[0].Attributes["komment"].Value);
			Assert.False(f.Visible);
		});
	}

	[Fact]
	public void MenusEnableOnlyWhatTheSelectionAllows()
	{
		Ui.Run(() =>
		{
			MainForm f = Ui.Start();
			// PerformSelect raises the Select event of the Edit menu, and the handler sets which
			// items are enabled. An empty list disables items 3 and 6, and an entry that is not
			// selected enables 6 but not 5. The context menu then enables 7 but not 4, and a
			// selected row enables all of them.
			f.Menu.MenuItems[1].PerformSelect();
			Assert.False(Ui.Menu(f, 1, 3).Enabled);
			Assert.False(Ui.Menu(f, 1, 6).Enabled);
			Ui.Put(f, f.NMes, 0, "Rent", 100, 0);
			f.Menu.MenuItems[1].PerformSelect();
			Assert.True(Ui.Menu(f, 1, 6).Enabled);
			Assert.False(Ui.Menu(f, 1, 5).Enabled);
			Ui.Call(f, "ContextMenu1Popup", null, EventArgs.Empty);
			Assert.True(Ui.Context(f, 7).Enabled);
			Assert.False(Ui.Context(f, 4).Enabled);
			Ui.Select(f, 0);
			f.Menu.MenuItems[1].PerformSelect();
			Ui.Call(f, "ContextMenu1Popup", null, EventArgs.Empty);
			Assert.True(Ui.Menu(f, 1, 3).Enabled && Ui.Menu(f, 1, 5).Enabled);
			Assert.True(Ui.Context(f, 4).Enabled && Ui.Context(f, 6).Enabled && Ui.Context(f, 9).Enabled);
		});
	}
}
