/*
 * Each test starts the program on a fresh data file inside Ui.Run, writes entries straight into
 * the data with Ui.Put, and reads back the form's fields, list rows and status bar panels.
 * Handlers that a click or mouse move would raise are called by name.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using xml;

/// <summary>Month and section switches, the status bar, sorting and the hover hint.</summary>
public class ViewTests
{
	[Fact]
	public void SwitchMonthAndSection()
	{
		Ui.Run(() =>
		{
			MainForm f = Ui.Start();
			Ui.Put(f, 5, 1, "June bill", 10, 0);
			Ui.Month(f, 5);
			Assert.Equal(5, f.NMes);
			Assert.Equal(Ui.Year + " / Июнь / Доходы", Ui.Panel(f, 4));
			Assert.Empty(Ui.List(f).Items);
			Button b = Ui.Get<Button>(f, "button1");
			Assert.Equal("Расходы", b.Text);
			// The button is labelled with the other section, so pressing it sets NAkt to 1 and
			// turns the label back to the first section.
			b.PerformClick();
			Assert.Equal(1, f.NAkt);
			Assert.Equal("Доходы", b.Text);
			Assert.Equal(Ui.Year + " / Июнь / Расходы", Ui.Panel(f, 4));
			Assert.Equal("June bill", Ui.Names(f));
		});
	}

	[Fact]
	public void StatusBarCountsAndTotalsAllYears()
	{
		Ui.Run(() =>
		{
			MainForm f = Ui.Start();
			Ui.Month(f, 1);
			Ui.Put(f, 1, 0, "A", 10, 1500);
			Ui.Put(f, 1, 1, "B", 10, 400);
			Ui.Put(f, 2, 0, "C", 10, 0);
			Ui.Answer(Ui.Press(DialogResult.OK));
			Ui.Menu(f, 1, 8).PerformClick();
			f.NGod = 1;
			Ui.Put(f, 0, 1, "D", 10, 250.5);
			f.NGod = 0;
			f.ListVid();
			Assert.Equal("4|3|2|1", string.Join("|", Ui.Panel(f, 0), Ui.Panel(f, 1), Ui.Panel(f, 2), Ui.Panel(f, 3)));
			// Expenses of both years add up, 400 + 250.5 = 650.50, and 1500 - 650.50 = 849.50,
			// while RashRealYear keeps only the open year's 400.
			Assert.Equal("1,500.00|650.50|849.50", string.Join("|", Ui.Panel(f, 5), Ui.Panel(f, 6), Ui.Panel(f, 7)));
			Assert.Equal(1500, f.DohReal);
			Assert.Equal(400, f.RashReal);
			Assert.Equal(400, f.RashRealYear);
		});
	}

	[Fact]
	public void SortByEachColumnBothWays()
	{
		Ui.Run(() =>
		{
			MainForm f = Ui.Start();
			Ui.Put(f, f.NMes, 0, "A", 300, 10, 2, "a", 3);
			Ui.Put(f, f.NMes, 0, "B", 100, 90, 5, "b", 1);
			Ui.Put(f, f.NMes, 0, "C", 200, 50, 2, "c", 2);
			Assert.Equal("B,C,A", Ui.Names(f));
			string order = "";
			// A second click on the same column reverses the order, as column 3 turns A,C,B into
			// B,C,A. Column 0 groups the rows by icon, with a '+' row after each group holding its
			// facts, 10 + 50 = 60 for icon 2 and 90 for icon 5.
			foreach (int column in new[] { 1, 3, 3, 4, 5, 2, 0, 0 })
			{
				Ui.Call(f, "ColumnClick", Ui.List(f), new ColumnClickEventArgs(column));
				order += Ui.Names(f) + ";";
			}
			// Entries of one icon may come in either order.
			Assert.Equal("A,C,B;A,C,B;B,C,A;B,C,A;A,C,B;A,C,B;A,C,+60.00,B,+90.00;B,+90.00,A,C,+60.00;", order.Replace("C,A,+60.00", "A,C,+60.00"));
		});
	}

	[Fact]
	public void HoverHintShowsShareAndMonthChart()
	{
		Ui.Run(() =>
		{
			MainForm f = Ui.Start();
			int other = f.NMes == 0 ? 1 : 0;
			Ui.Put(f, other, 0, "Salary", 400, 100, 3, "x");
			Ui.Put(f, f.NMes, 0, "Salary", 200, 50, 3, null, 1);
			Ui.Put(f, f.NMes, 0, "Bonus", 100, 150, 4);
			ListView lv = Ui.List(f);
			System.Drawing.Rectangle r = lv.Items[0].Bounds;
			Ui.Call(f, "ListView1MouseMove", lv, new MouseEventArgs(MouseButtons.None, 0, r.X + 30, r.Y + 3, 0));
			Svod k = Ui.Get<Svod>(f, "k");
			// Waits for the form's thread t to end, so the checks below don't run before it
			// finishes.
			Ui.Get<Thread>(f, "t").Join();
			Assert.True(k.Visible);
			Assert.Same(lv, k.Parent);
			Assert.Equal("Salary|25|25|1", k.namN + "|" + k.dlN + "|" + k.dlN2 + "|" + k.graf);
			// The other month's Salary fact of 100 is counted even though its id, "x", differs
			// from this month's entry.
			Assert.Equal(100, k.N[other]);
			Assert.Equal(50, k.N[f.NMes]);
			Assert.Equal(f.vrem * 1000, Ui.Get<System.Windows.Forms.Timer>(f, "timer1").Interval);
			Ui.Call(f, "Timer1Tick", null, EventArgs.Empty);
			Assert.False(k.Visible);
			f.podsk = 0;
			Ui.Call(f, "ListView1MouseMove", lv, new MouseEventArgs(MouseButtons.None, 0, r.X + 30, r.Y + 3, 0));
			Assert.False(k.Visible);
		});
	}
}
