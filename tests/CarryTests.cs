/*
 * Tests carrying an unpaid rest into the next month. A single entry keeps its name and icon, gains
 * a note of the month it came from and cannot be carried twice. A carry out of December creates
 * the next year once, but a December of a year that has not begun cannot carry. Carrying a whole
 * month skips fully paid entries and entries already in the next month, and it counts each kind in
 * its message.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using Xunit;
using xml;

/// <summary>Carrying unpaid rests to the next month, one entry or the whole month.</summary>
public class CarryTests
{
	[Fact]
	public void CarryOneEntryOnceWithItsOrigin()
	{
		Ui.Run(() =>
		{
			MainForm f = Ui.Start();
			Ui.Month(f, 2);
			// Rent with 100 planned and 30 paid leaves a rest of 70. The April copy plans that 70
			// with nothing paid yet, so the carry moves only the unpaid part.
			Ui.Put(f, 2, 0, "Rent", 100, 30, 4);
			Ui.Select(f, 0);
			Ui.Answer(Ui.Press(DialogResult.Yes), Ui.Press(DialogResult.OK));
			Ui.Context(f, 6).PerformClick();
			Assert.Equal("Перенос|Запись перенесена.", Ui.Shown[2]);
			Assert.Equal(3, f.NMes);
			XmlNode e = Ui.Entries(0, 3, 0)[0];
			string year = Ui.Year + " ()";
			// The motion attribute holds 2, the index of March that the entry came from, and the
			// list shows the short month name in brackets before the name.
			Assert.Equal("1|Rent|70.00|0.00|4|2|" + year, string.Join("|", e.Attributes["status"].Value, e.Attributes["name"].Value,
				e.Attributes["number1"].Value, e.Attributes["number2"].Value, e.Attributes["ico"].Value, e.Attributes["motion"].Value, e.Attributes["motionyear"].Value));
			Assert.Equal("[Мар.] Rent", Ui.List(f).Items[0].SubItems[2].Text);
			History shown = null;
			Ui.Select(f, 0);
			Ui.Answer(Ui.Do<History>(d => { shown = d; d.DialogResult = DialogResult.OK; }));
			Ui.Context(f, 4).PerformClick();
			Assert.Equal("Откуда: Март/" + year + " Куда: Апрель/" + year, shown.a4N[0]);
			// Back in March, the same entry is carried again; the carry is refused and April still
			// holds one entry.
			Ui.Month(f, 2);
			Ui.Select(f, 0);
			Ui.Answer(Ui.Press(DialogResult.OK));
			Ui.Context(f, 6).PerformClick();
			Assert.Equal("Перенос|Эта запись уже есть в следующем месяце.", Ui.Shown[4]);
			Assert.Equal(1, Ui.Entries(0, 3, 0).Count);
		});
	}

	[Fact]
	public void DecemberCarriesIntoANewYearButNotFromNextYear()
	{
		Ui.Run(() =>
		{
			MainForm f = Ui.Start();
			Ui.Month(f, 11);
			Ui.Put(f, 11, 1, "Gas", 80, 0);
			Ui.Get<Button>(f, "button1").PerformClick();
			Ui.Select(f, 0);
			// The carry out of December has no next year to go to. It creates that year, moves to
			// its January (year 1, month 0) and adds the new year to the year menu.
			Ui.Answer(Ui.Press(DialogResult.OK), Ui.Press(DialogResult.Yes), Ui.Press(DialogResult.OK));
			Ui.Context(f, 6).PerformClick();
			string next = (DateTime.Now.Year + 1).ToString();
			Assert.Equal("Новый год|Создан год " + next, Ui.Shown[1]);
			Assert.Equal(1, f.NGod);
			Assert.Equal(0, f.NMes);
			Assert.Equal(next, Ui.Menu(f, 2, 1).Text);
			XmlNode e = Ui.Entries(1, 0, 1)[0];
			// With 80 planned and nothing paid, the full 80 is carried.
			Assert.Equal("80.00|0", e.Attributes["number1"].Value + "|" + e.ChildNodes[0].Attributes["m2"].Value);
			// In the new year's December, a carry is refused because the year after it has not
			// begun, and the data still holds exactly two years.
			Ui.Month(f, 11);
			Ui.Put(f, 11, 1, "Gas", 80, 0);
			Ui.Select(f, 0);
			Ui.Answer(Ui.Press(DialogResult.OK));
			Ui.Context(f, 6).PerformClick();
			Assert.Equal("Перенос|Перенос из декабря в следующий год невозможен:\nэтот год ещё не наступил.", Ui.Shown[4]);
			Assert.Equal(2, Ui.Saved().ChildNodes[0].ChildNodes.Count);
		});
	}

	[Fact]
	public void CarryTheMonthSkipsPaidAndPresentEntries()
	{
		Ui.Run(() =>
		{
			MainForm f = Ui.Start();
			Ui.Month(f, 2);
			Ui.Put(f, 2, 0, "Paid", 100, 100);
			Ui.Put(f, 2, 0, "There", 100, 40, 0, "b");
			Ui.Put(f, 2, 0, "New", 50, 0);
			Ui.Put(f, 3, 0, "There", 60, 0, 0, "b");
			// The history record added under March's New entry is not carried. The April copy
			// holds only its single mov record.
			XmlElement h = f.doc.CreateElement("histoty");
			f.doc.DocumentElement.ChildNodes[0].ChildNodes[0].ChildNodes[2].ChildNodes[0].ChildNodes[2].AppendChild(h);
			Ui.Answer(Ui.Press(DialogResult.No), Ui.Press(DialogResult.OK));
			Ui.Context(f, 7).PerformClick();
			// Paid is skipped as fully paid (100 of 100), There is skipped because April already
			// has it, and only New is carried.
			Assert.Equal("Перенос|Выполнено полностью (не переносятся): 1\nУже есть в следующем месяце: 1\nПеренесено записей: 1", Ui.Shown[2]);
			Assert.Equal(3, f.NMes);
			XmlNodeList e = Ui.Entries(0, 3, 0);
			Assert.Equal(2, e.Count);
			Assert.Equal("New|50.00|mov", e[1].Attributes["name"].Value + "|" + e[1].Attributes["number1"].Value + "|" + e[1].ChildNodes[0].Name);
			Assert.Equal(1, e[1].ChildNodes.Count);
		});
	}
}
