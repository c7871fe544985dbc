/*
 * Each test starts from a fresh data file, adds the next year with menu item 1,8 and answers the
 * dialogs that follow in queue order. It then checks the saved XML, the year menu, and the year,
 * month and section the form shows. Shown[0] is the report on the fresh file, which Start answers.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using Xunit;
using xml;

/// <summary>Adding, deleting and opening years.</summary>
public class YearTests
{
	static string Next => (DateTime.Now.Year + 1).ToString();

	[Fact]
	public void AddYearTakesNextYearThenNone()
	{
		Ui.Run(() =>
		{
			MainForm f = Ui.Start();
			Ui.Answer(Ui.Press(DialogResult.OK), Ui.Press(DialogResult.OK));
			Ui.Menu(f, 1, 8).PerformClick();
			Ui.Menu(f, 1, 8).PerformClick();
			// The two clicks give Shown entries 1 and 2; the second finds both the current and the
			// next year present and adds nothing.
			Assert.Equal("Новый год|Создан год " + Next, Ui.Shown[1]);
			Assert.Equal("Новый год|Новый год не создан: текущий и следующий годы уже есть.", Ui.Shown[2]);
			XmlNode year = Ui.Saved().ChildNodes[0].ChildNodes[1];
			Assert.Equal(Next, year.Attributes["name"].Value);
			Assert.Equal("m12|plus,minus", year.ChildNodes[11].Name + "|" + year.ChildNodes[11].ChildNodes[0].Name + "," + year.ChildNodes[11].ChildNodes[1].Name);
			Assert.Equal(2, Ui.Saved().ChildNodes[0].ChildNodes.Count);
			Assert.Equal(2, f.Menu.MenuItems[2].MenuItems.Count);
		});
	}

	[Fact]
	public void DeleteAnotherYearKeepsTheViewAndTheShownYearEmptiesIt()
	{
		Ui.Run(() =>
		{
			MainForm f = Ui.Start();
			Ui.Answer(Ui.Press(DialogResult.OK));
			Ui.Menu(f, 1, 8).PerformClick();
			Ui.Put(f, f.NMes, 0, "Salary", 100, 0);
			// The answers are taken in order: the DelYear dialog picks index 1, which is not the
			// open year, Yes confirms, and OK closes the report, which makes the confirmation
			// Shown[3].
			Ui.Answer(Ui.Do<DelYear>(d => { Ui.Get<ComboBox>(d, "cb1").SelectedIndex = 1; d.DialogResult = DialogResult.OK; }),
				Ui.Press(DialogResult.Yes), Ui.Press(DialogResult.OK));
			Ui.Menu(f, 1, 9).PerformClick();
			Assert.Equal("Удаление года|Удалить выбранный год со всеми его записями?", Ui.Shown[3]);
			Assert.Equal(1, Ui.Saved().ChildNodes[0].ChildNodes.Count);
			Assert.Equal(1, f.Menu.MenuItems[2].MenuItems.Count);
			Assert.Equal(0, f.NGod);
			Assert.Single(Ui.List(f).Items);
			// With cb1 left as it opens, the open year is deleted; the DelYear dialog becomes
			// Shown[5] and its confirmation Shown[6].
			Ui.Answer(Ui.Do<DelYear>(d => d.DialogResult = DialogResult.OK), Ui.Press(DialogResult.Yes), Ui.Press(DialogResult.OK));
			Ui.Context(f, 13).PerformClick();
			Assert.Equal("Удаление открытого года|Удалить открытый год со всеми его записями?", Ui.Shown[6]);
			Assert.Equal(-1, f.NGod);
			Assert.Empty(Ui.List(f).Items);
			Assert.Equal("", Ui.Panel(f, 4));
			Assert.Empty(Ui.Saved().ChildNodes[0].ChildNodes);
			// Ins and Ctrl+Ins with no year open open no dialog and throw nothing.
			Ui.Menu(f, 1, 0).PerformClick();
			Ui.Menu(f, 1, 1).PerformClick();
		});
	}

	[Fact]
	public void DeleteAnEarlierYearKeepsTheShownYear()
	{
		Ui.Run(() =>
		{
			MainForm f = Ui.Start();
			Ui.Answer(Ui.Press(DialogResult.OK));
			Ui.Menu(f, 1, 8).PerformClick();
			Ui.Menu(f, 2, 1).PerformClick();
			// This month differs from the open one, with 11 wrapping to 0, so Month below changes
			// the selected tab after the deletion.
			int month = (f.NMes + 1) % 12;
			Ui.Put(f, month, 0, "Salary", 100, 0);
			// Deleting index 0 leaves only the added year, so the shown year moves from position 1
			// to 0 while its entry stays.
			Ui.Answer(Ui.Do<DelYear>(d => { Ui.Get<ComboBox>(d, "cb1").SelectedIndex = 0; d.DialogResult = DialogResult.OK; }),
				Ui.Press(DialogResult.Yes), Ui.Press(DialogResult.OK));
			Ui.Menu(f, 1, 9).PerformClick();
			Ui.Month(f, month);
			Assert.Equal(0, f.NGod);
			Assert.Equal("Salary", Ui.Names(f));
			Assert.StartsWith(Next + " / ", Ui.Panel(f, 4));
		});
	}

	[Fact]
	public void YearMenuIsSortedAndOpensTheChosenYear()
	{
		Ui.Run(() =>
		{
			MainForm f = Ui.Start();
			XmlNode old = f.doc.DocumentElement.ChildNodes[0].ChildNodes[0].Clone();
			old.Attributes["name"].Value = "2000";
			f.doc.DocumentElement.ChildNodes[0].AppendChild(old);
			f.doc.Save(f.filebase);
			f.Dispose();
			f = Ui.Show();
			Assert.Equal("2000," + Ui.Year, Ui.Menu(f, 2, 0).Text + "," + Ui.Menu(f, 2, 1).Text);
			Ui.Get<Button>(f, "button1").PerformClick();
			Ui.Menu(f, 2, 0).PerformClick();
			// The menu lists 2000 first although the file holds it second, and NGod is its place
			// in the file, 1. Opening a year also resets the section to 0 and the month to the
			// current one.
			Assert.Equal(1, f.NGod);
			Assert.Equal(0, f.NAkt);
			Assert.Equal(DateTime.Now.Month - 1, f.NMes);
			Assert.StartsWith("2000 / ", Ui.Panel(f, 4));
			Assert.True(Ui.Menu(f, 2, 1).Checked);
		});
	}
}
