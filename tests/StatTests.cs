/*
 * Tests the four statistics of a year built by Year, checking the monthly sums each dialog
 * receives. Sums turns each value into a double before joining, so 10.00 and 10 both read 10.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using xml;

/// <summary>The four statistics of the year.</summary>
public class StatTests
{
	static string Sums(ArrayList a) => string.Join(",", a.Cast<object>().Select(o => Convert.ToDouble(o.ToString())));

	/// <summary>
	/// Income uses icon 4 for the Rent entries of January (10), April (20) and June (40) and for
	/// Other in June (80), and icon 6 for Tip in February (5). Gas is a March expense of 30. The
	/// January and April Rent share id r, while the June Rent has id x.
	/// </summary>
	static MainForm Year()
	{
		MainForm f = Ui.Start();
		Ui.Month(f, 0);
		Ui.Put(f, 0, 0, "Rent", 10, 10, 4, "r");
		Ui.Put(f, 1, 0, "Tip", 10, 5, 6);
		Ui.Put(f, 3, 0, "Rent", 10, 20, 4, "r");
		Ui.Put(f, 5, 0, "Rent", 10, 40, 4, "x");
		Ui.Put(f, 5, 0, "Other", 10, 80, 4);
		Ui.Put(f, 2, 1, "Gas", 10, 30);
		return f;
	}

	[Fact]
	public void EntryByMonthsWithAndWithoutItsId()
	{
		Ui.Run(() =>
		{
			MainForm f = Year();
			Ui.Answer(Ui.Press(DialogResult.OK));
			Ui.Menu(f, 3, 0).PerformClick();
			Assert.Equal("Ошибка|Выберите одну запись в списке.", Ui.Shown[1]);
			Ui.Select(f, 0);
			string all = null, one = null;
			// With no selection the first call is refused. With Yes, every Rent counts (10, 20,
			// 40); with No, only those with id r count, so June's 40 drops out.
			Ui.Answer(Ui.Press(DialogResult.Yes), Ui.Do<StatZapMesYearF>(d => { all = d.zap + ":" + Sums(d.ch); d.DialogResult = DialogResult.OK; }),
				Ui.Press(DialogResult.No), Ui.Do<StatZapMesYearF>(d => { one = Sums(d.ch) + ":" + d.tit; d.DialogResult = DialogResult.OK; }));
			Ui.Menu(f, 3, 0).PerformClick();
			Ui.Menu(f, 3, 0).PerformClick();
			Assert.Equal("В основной валюте - все записи с этим названием:10,0,0,20,0,40,0,0,0,0,0,0", all);
			Assert.Equal("10,0,0,20,0,0,0,0,0,0,0,0:" + Ui.Year + " / Январь / Доходы / Rent", one);
		});
	}

	[Fact]
	public void GroupByMonths()
	{
		Ui.Run(() =>
		{
			MainForm f = Year();
			Ui.Select(f, 0);
			string sums = null;
			Ui.Answer(Ui.Do<StatGroupMesYearF>(d => { sums = d.activ + ":" + Sums(d.ch); d.DialogResult = DialogResult.OK; }));
			Ui.Menu(f, 3, 1).PerformClick();
			// Grouping by icon 4 sums January 10, April 20 and June 40+80=120, while Tip with icon
			// 6 is left out.
			Assert.Equal("0:10,0,0,20,0,120,0,0,0,0,0,0", sums);
		});
	}

	[Fact]
	public void IncomeAndExpenseByMonths()
	{
		Ui.Run(() =>
		{
			MainForm f = Year();
			string sums = null;
			Ui.Answer(Ui.Do<StatMesYearF>(d => { sums = Sums(d.plusa) + ":" + Sums(d.minusa) + ":" + d.mes[11]; d.DialogResult = DialogResult.OK; }));
			Ui.Menu(f, 3, 2).PerformClick();
			// Income by month adds Tip's 5 in February, and the only expense is Gas's 30 in March.
			Assert.Equal("10,5,0,20,0,120,0,0,0,0,0,0:0,0,30,0,0,0,0,0,0,0,0,0:Декабрь", sums);
		});
	}

	[Fact]
	public void GroupsOverTheYear()
	{
		Ui.Run(() =>
		{
			MainForm f = Year();
			string sums = null;
			Ui.Answer(Ui.Do<StatZapGroupYearF>(d => { sums = Sums(d.a1) + ":" + Sums(d.a2) + ":" + d.plus_ris.Images.Count + ":" + d.t1; d.DialogResult = DialogResult.OK; }));
			Ui.Menu(f, 3, 3).PerformClick();
			// Icon 4 totals 10+20+40+80=150 and icon 6 totals 5 on the income side, and Gas gives
			// 30 on the expense side, with two income pictures.
			Assert.Equal("150,5:30:2:" + Ui.Year, sums);
		});
	}
}
