/*
 * Tests adding, editing and deleting entries through the main form and its dialogs. The cases
 * cover the calculator, the standard package, currency amounts and the history of edits. Each case
 * checks the entry attributes in the document and in the saved file, and the month totals the form
 * keeps next to them. Amounts are written with two decimals and group commas, such as 1,500.00.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Xunit;
using xml;

/// <summary>Adding, the standard package, editing, history and deleting.</summary>
public class EntryTests
{
	/// <summary>
	/// Presses calculator keys without a mouse. For each character it finds the first KalkBut whose
	/// buttextN equals that character and passes it to Kalk.Clicks.
	/// </summary>
	static void Keys(Kalk k, string keys)
	{
		foreach (char c in keys)
		{
			k.Clicks(k.Controls.OfType<KalkBut>().First(b => b.buttextN == c.ToString()), EventArgs.Empty);
		}
	}

	[Fact]
	public void AddEntryWithIconCalculatorAndKeepAsStandard()
	{
		Ui.Run(() =>
		{
			MainForm f = Ui.Start();
			Ui.Answer(Ui.Do<ZapNewForm>(z =>
			{
				// The spaces around the name are trimmed, so the entry is stored as Salary.
				z.textNew = " Salary ";
				z.iconN = 3;
				z.checkNew = true;
				Ui.Get<Button>(z, "kalkul").PerformClick();
				Kalk k = Ui.Get<Kalk>(z, "kal");
				// The keys are worked left to right, so 2+3*4= gives (2+3)*4 = 20 and not 14, and
				// the entry stores 20.00.
				Keys(k, "2+3*4=");
				k.okb.PerformClick();
				z.Proverka(null, null);
			}));
			Ui.Menu(f, 1, 0).PerformClick();
			XmlNode e = Ui.Entries(0, f.NMes, 0)[0];
			Assert.Equal("Salary", e.Attributes["name"].Value);
			Assert.Equal("20.00", e.Attributes["number1"].Value);
			Assert.Equal("0.00", e.Attributes["number2"].Value);
			Assert.Equal("3", e.Attributes["ico"].Value);
			Assert.Equal(DateTime.Now.Day.ToString(), e.Attributes["day"].Value);
			// Because checkNew was set, the entry is also kept as a standard entry with name,
			// amount, icon and an unmarked flag of 0.
			XmlNode s = Ui.Saved().ChildNodes[1].ChildNodes[0].ChildNodes[0];
			Assert.Equal("Salary|20.00|3|0", string.Join("|", s.Attributes.Cast<XmlAttribute>().Select(a => a.Value)));
			Assert.True(Ui.List(f).Items[0].Selected);
			Assert.Equal("1", Ui.Panel(f, 3));
		});
	}

	[Fact]
	public void NewEntryKeepsATypedDay()
	{
		Ui.Run(() =>
		{
			MainForm f = Ui.Start();
			// The day is chosen to differ from today, so a stored match proves the typed day won
			// over the default of today's date.
			string day = DateTime.Now.Day == 5 ? "6" : "5";
			Ui.Answer(Ui.Do<ZapNewForm>(z =>
			{
				z.textNew = "Rent";
				Ui.Get<NumericUpDown>(z, "ud0").Text = day;
				z.Proverka(null, null);
			}));
			Ui.Menu(f, 1, 0).PerformClick();
			Assert.Equal(day, Ui.Entries(0, f.NMes, 0)[0].Attributes["day"].Value);
		});
	}

	[Fact]
	public void NewEntryTakesAPickedStandardEntry()
	{
		Ui.Run(() =>
		{
			MainForm f = Ui.Start();
			Ui.Standard(f, 1, "Rent", "450.50", 7, "0");
			// After button1, the page with index 1 is open, and the picked standard entry lands
			// there with its name, amount 450.50 and icon 7.
			Ui.Get<Button>(f, "button1").PerformClick();
			Ui.Answer(Ui.Do<ZapNewForm>(z =>
			{
				ListView lv = Ui.Get<ListView>(z, "lv");
				lv.Items[0].Selected = true;
				lv.Items[0].Focused = true;
				z.LVDClick(null, null);
				z.Proverka(null, null);
			}));
			Ui.Menu(f, 1, 0).PerformClick();
			XmlNode e = Ui.Entries(0, f.NMes, 1)[0];
			Assert.Equal("Rent|450.50|7", e.Attributes["name"].Value + "|" + e.Attributes["number1"].Value + "|" + e.Attributes["ico"].Value);
		});
	}

	[Fact]
	public void BlankNameAndTooLargeAmountAreRefused()
	{
		Ui.Run(() =>
		{
			MainForm f = Ui.Start();
			string reset = null;
			Ui.Answer(Ui.Do<ZapNewForm>(z =>
			{
				// 30,000,000 is over the 21,000,000 cap. The check warns and lowers the amount to
				// the cap. The later name of spaces only then refuses the entry, so nothing is
				// stored.
				z.Sum = "30000000";
				z.Proverka(null, null);
				reset = z.Sum;
				z.textNew = "  ";
				z.Sum = "10";
				z.Proverka(null, null);
			}), Ui.Press(DialogResult.OK), Ui.Press(DialogResult.OK));
			Ui.Menu(f, 1, 0).PerformClick();
			Assert.StartsWith("|\"Сумма\" не может быть больше 21,000,000.00", Ui.Shown[2]);
			Assert.Equal(21000000m, decimal.Parse(reset));
			Assert.Equal("|Запись не создана!\nНе введено название!", Ui.Shown[3]);
			Assert.Equal(0, Ui.Entries(0, f.NMes, 0).Count);
		});
	}

	[Fact]
	public void CalculatorChainsDividesByZeroAsOneAndStopsAtZero()
	{
		// 8/0= leaves 8, the same as dividing by one. C3-5= leaves 0 rather than -2. After C6*7+1
		// the product 42 is shown with +1 still pending.
		Kalk k = new Kalk();
		Keys(k, "8/0=");
		Assert.Equal("8", k.my);
		Keys(k, "C3-5=");
		Assert.Equal("0", k.my);
		Keys(k, "C6*7+1");
		Assert.Equal("42+1", k.tb.Text);
		Assert.Equal("0", k.my);
	}

	[Fact]
	public void StandardPackageAddsMarkedEntriesAndAsksAboutRepeats()
	{
		Ui.Run(() =>
		{
			MainForm f = Ui.Start();
			// Only the entry marked with 1 is added. A second run names Bill1 as already present
			// and asks: No keeps a single entry, while Yes adds a second copy.
			Ui.Standard(f, 0, "Bill1", "1,200.00", 2, "1");
			Ui.Standard(f, 0, "Bill0", "1,200.00", 2, "0");
			Ui.Answer(Ui.Press(DialogResult.OK));
			Ui.Menu(f, 1, 1).PerformClick();
			Assert.Equal("Стандартный пакет|Стандартный пакет добавлен.\nДобавлено записей: 1 шт.", Ui.Shown[1]);
			XmlNodeList e = Ui.Entries(0, f.NMes, 0);
			Assert.Equal("Bill1|1,200.00|2", e[0].Attributes["name"].Value + "|" + e[0].Attributes["number1"].Value + "|" + e[0].Attributes["ico"].Value);
			Ui.Answer(Ui.Press(DialogResult.No), Ui.Press(DialogResult.OK));
			Ui.Context(f, 1).PerformClick();
			Assert.StartsWith("Стандартный пакет|Bill1 (1,200.00)", Ui.Shown[2]);
			Assert.Equal(1, Ui.Entries(0, f.NMes, 0).Count);
			Ui.Answer(Ui.Press(DialogResult.Yes), Ui.Press(DialogResult.OK));
			Ui.Context(f, 1).PerformClick();
			Assert.Equal(2, Ui.Entries(0, f.NMes, 0).Count);
		});
	}

	[Fact]
	public void EditSetsFieldsAndFactWritesHistory()
	{
		Ui.Run(() =>
		{
			MainForm f = Ui.Start();
			// The paid amount of Salary is set to 150, replacing the 120 rather than adding to it.
			// The month income becomes 500 + 150 = 650, and one history record of the edit is
			// written.
			Ui.Put(f, f.NMes, 0, "Other", 50, 500);
			Ui.Put(f, f.NMes, 0, "Salary", 1000, 120);
			Ui.Select(f, 1);
			Ui.Answer(Ui.Do<ZapRedForm>(z =>
			{
				Ui.Get<RadioButton>(z, "RadioButton2").Checked = true;
				Ui.Get<NumericUpDown>(z, "ud0").Value = 9;
				Ui.Get<TextBox>(z, "t1").Text = "Pay";
				Ui.Get<NumericUpDown>(z, "ud1").Value = 1500;
				Ui.Get<RadioButton>(z, "RadioButton3").Checked = true;
				Ui.Get<NumericUpDown>(z, "ud2").Value = 150;
				z.Proverka(null, null);
			}));
			Ui.Menu(f, 1, 3).PerformClick();
			XmlNode e = Ui.Entries(0, f.NMes, 0)[1];
			Assert.Equal("0|9|Pay|1,500.00|150.00", string.Join("|", e.Attributes.Cast<XmlAttribute>().Take(5).Select(a => a.Value)));
			Assert.Equal(650, Ui.Num(Ui.Saved().ChildNodes[0].ChildNodes[0].ChildNodes[f.NMes].Attributes["plus"].Value));
			Assert.Equal(1, e.ChildNodes.Count);
			Assert.Equal("9|0|Pay||1,500.00|150.00|", string.Join("|", e.ChildNodes[0].Attributes.Cast<XmlAttribute>().Skip(1).Select(a => a.Value)));
			Assert.True(Ui.List(f).Items[1].Selected);
		});
	}

	[Fact]
	public void AddAndSubtractInACurrency()
	{
		Ui.Run(() =>
		{
			MainForm f = Ui.Start();
			// A USD rate of 2.50 is added. Adding 10 USD to Car then adds 10 * 2.5 = 25, so paid
			// goes from 30 to 55 on the entry and in the month's expense total.
			XmlElement c = f.doc.CreateElement("cur");
			c.SetAttribute("name", "USD");
			c.SetAttribute("course", "2.50");
			f.doc.DocumentElement.ChildNodes[2].AppendChild(c);
			Ui.Put(f, f.NMes, 1, "Car", 100, 30);
			Ui.Answer(Ui.Do<ZapRedForm>(z =>
			{
				Ui.Get<ComboBox>(z, "cb1").SelectedIndex = 1;
				Ui.Get<NumericUpDown>(z, "ud3").Value = 10;
				z.Proverka(null, null);
			}));
			Ui.Get<Button>(f, "button1").PerformClick();
			Ui.Select(f, 0);
			Ui.Context(f, 3).PerformClick();
			XmlNode e = Ui.Entries(0, f.NMes, 1)[0];
			XmlNode m = Ui.Saved().ChildNodes[0].ChildNodes[0].ChildNodes[f.NMes];
			Assert.Equal("55.00", e.Attributes["number2"].Value);
			Assert.Equal("55.00", m.Attributes["minus"].Value);
			Assert.Equal("+|10*2.5(USD)=25", e.ChildNodes[0].Attributes["akt"].Value + "|" + e.ChildNodes[0].Attributes["delt"].Value);
			decimal capped = 0;
			Ui.Select(f, 0);
			// Subtracting 60 is more than the 55 paid. The first check lowers the field to 55 and
			// the second subtracts that, leaving 0 paid and 0 in the month total.
			Ui.Answer(Ui.Do<ZapRedForm>(z =>
			{
				Ui.Get<RadioButton>(z, "RadioButton6").Checked = true;
				Ui.Get<NumericUpDown>(z, "ud3").Value = 60;
				z.Proverka(null, null);
				capped = Ui.Get<NumericUpDown>(z, "ud3").Value;
				z.Proverka(null, null);
			}), Ui.Press(DialogResult.OK));
			Ui.Menu(f, 1, 3).PerformClick();
			Assert.Equal(55m, capped);
			e = Ui.Entries(0, f.NMes, 1)[0];
			m = Ui.Saved().ChildNodes[0].ChildNodes[0].ChildNodes[f.NMes];
			Assert.Equal("0.00|0.00|-", e.Attributes["number2"].Value + "|" + m.Attributes["minus"].Value + "|" + e.ChildNodes[1].Attributes["akt"].Value);
		});
	}

	[Fact]
	public void SubtractionOverTheFactIsCorrectedToTheFact()
	{
		Ui.Run(() =>
		{
			MainForm f = Ui.Start();
			// ValidateEditText commits the typed 500 to the field's value. The first check caps it
			// at Salary's 300 paid with a warning, and the second subtracts 300, so the month
			// income falls to Other's 40.
			Ui.Put(f, f.NMes, 0, "Other", 50, 40);
			Ui.Put(f, f.NMes, 0, "Salary", 1000, 300);
			Ui.Select(f, 1);
			Ui.Answer(Ui.Do<ZapRedForm>(z =>
			{
				Ui.Get<RadioButton>(z, "RadioButton6").Checked = true;
				NumericUpDown ud3 = Ui.Get<NumericUpDown>(z, "ud3");
				ud3.Text = "500";
				Ui.Call(ud3, "ValidateEditText");
				z.Proverka(null, null);
				z.Proverka(null, null);
			}), Ui.Press(DialogResult.OK));
			Ui.Menu(f, 1, 3).PerformClick();
			Assert.StartsWith("|\"Прибавить или вычесть\" не может быть больше 300.00", Ui.Shown[2]);
			Assert.Equal("0.00", Ui.Entries(0, f.NMes, 0)[1].Attributes["number2"].Value);
			Assert.Equal(40, Ui.Num(Ui.Saved().ChildNodes[0].ChildNodes[0].ChildNodes[f.NMes].Attributes["plus"].Value));
		});
	}

	[Fact]
	public void HistoryListsEditRecords()
	{
		Ui.Run(() =>
		{
			MainForm f = Ui.Start();
			Ui.Put(f, f.NMes, 0, "Salary", 100, 0);
			// Each attribute is set to its own name, so the dialog's lists show which attribute
			// feeds which column.
			XmlElement h = f.doc.CreateElement("histoty");
			foreach (string a in new[] { "d", "den", "stat", "nam", "akt", "n1", "n2", "delt" }) h.SetAttribute(a, a);
			f.doc.DocumentElement.ChildNodes[0].ChildNodes[0].ChildNodes[f.NMes].ChildNodes[0].ChildNodes[0].AppendChild(h);
			Ui.Put(f, f.NMes, 0, "Tip", 10, 0);
			Ui.Select(f, 0);
			// Row 0 is selected while row 1 has the focus. The history shown is that of Salary, so
			// the action follows the selection.
			Ui.List(f).Items[1].Focused = true;
			History shown = null;
			Ui.Answer(Ui.Do<History>(d => { shown = d; d.DialogResult = DialogResult.OK; }));
			Ui.Context(f, 4).PerformClick();
			Assert.Equal("Salary|", Ui.Shown[1]);
			Assert.Equal("d|den|stat|nam|akt|n1|n2|delt", string.Join("|", shown.a1N[0], shown.a2N[0], shown.a3N[0], shown.a4N[0], shown.a5N[0], shown.a6N[0], shown.a7N[0], shown.a8N[0]));
		});
	}

	[Fact]
	public void DeleteAnEntryAndAllOfTheMonth()
	{
		Ui.Run(() =>
		{
			MainForm f = Ui.Start();
			// The first answer of No keeps A. After A is deleted, the month income is B's 70, and
			// deleting the whole month leaves 0 and an empty list.
			Ui.Put(f, f.NMes, 0, "A", 100, 40);
			Ui.Put(f, f.NMes, 0, "B", 100, 70);
			Ui.Select(f, 0);
			Ui.Answer(Ui.Press(DialogResult.No));
			Ui.Menu(f, 1, 5).PerformClick();
			Assert.Equal(2, Ui.Entries(0, f.NMes, 0).Count);
			Ui.Select(f, 0);
			Ui.Answer(Ui.Press(DialogResult.Yes));
			Ui.Menu(f, 1, 5).PerformClick();
			Assert.Equal("B", Ui.Entries(0, f.NMes, 0)[0].Attributes["name"].Value);
			Assert.Equal("70.00", Ui.Saved().ChildNodes[0].ChildNodes[0].ChildNodes[f.NMes].Attributes["plus"].Value);
			Ui.Answer(Ui.Press(DialogResult.Yes), Ui.Press(DialogResult.OK));
			Ui.Menu(f, 1, 6).PerformClick();
			Assert.Equal(0, Ui.Entries(0, f.NMes, 0).Count);
			Assert.Equal("0", Ui.Saved().ChildNodes[0].ChildNodes[0].ChildNodes[f.NMes].Attributes["plus"].Value);
			Assert.Equal(0, Ui.List(f).Items.Count);
		});
	}
}
