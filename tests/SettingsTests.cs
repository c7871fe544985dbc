/*
 * Tests the dialogs for standard entries and currencies. Each case checks the saved file while the
 * dialog is still open, and the main form's document after it closes. The case for standard
 * entries covers a refused short name, an icon pick, marking a row, an edit and a deletion. The
 * case for currencies covers a refused short name, an edit in place and a deletion that ends the
 * edit.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Xunit;
using xml;

/// <summary>Standard entries and currencies.</summary>
public class SettingsTests
{
	[Fact]
	public void StandardEntriesAddEditMarkAndDelete()
	{
		Ui.Run(() =>
		{
			MainForm f = Ui.Start();
			string marked = null, edited = null;
			Ui.Answer(Ui.Do<RedStandZapF>(d =>
			{
				ListView lv = Ui.Get<ListView>(d, "lv");
				TextBox name = Ui.Get<TextBox>(d, "text1");
				d.NewZap(null, null);
				name.Text = "ab";
				// Ab is refused as shorter than three characters, so nothing is saved.
				d.SavZap(null, null);
				name.Text = "Water";
				Ui.Get<NumericUpDown>(d, "ud").Text = "25.5";
				// Picking the Pict with nomN 6 sets icon 6, and 25.5 is stored as 25.50.
				Ui.Call(d, "PictClick", Ui.Get<Panel>(d, "panel1").Controls.OfType<Pict>().First(p => p.nomN == 6), EventArgs.Empty);
				d.SavZap(null, null);
				name.Text = "Gas";
				d.SavZap(null, null);
				// Checking the row marks the standard entry, so its stand attribute becomes 1.
				lv.Items[0].Checked = true;
				marked = Ui.Saved().ChildNodes[1].ChildNodes[0].ChildNodes[0].Attributes["stand"].Value;
				// The focus on another row than the selected one moves no action off the selection.
				lv.Items[0].Selected = true;
				lv.Items[1].Focused = true;
				d.RedZap(null, null);
				name.Text = "Water bill";
				d.SavZap(null, null);
				XmlNode s = Ui.Saved().ChildNodes[1].ChildNodes[0].ChildNodes[0];
				edited = string.Join("|", s.Attributes.Cast<XmlAttribute>().Select(a => a.Value));
				lv.Items[0].Selected = true;
				lv.Items[1].Focused = true;
				// The delete removes the selected Water bill and leaves only Gas.
				d.DelZap(null, null);
				d.DialogResult = DialogResult.OK;
			}), Ui.Press(DialogResult.OK), Ui.Press(DialogResult.Yes));
			Ui.Menu(f, 4, 0).PerformClick();
			Assert.Equal("Ошибка|Название должно быть не короче трёх символов.", Ui.Shown[2]);
			Assert.Equal("1", marked);
			Assert.Equal("Water bill|25.50|6|1", edited);
			Assert.Equal("Gas", Ui.Saved().ChildNodes[1].ChildNodes[0].ChildNodes.Cast<XmlNode>().Single().Attributes["name"].Value);
			Assert.Single(f.doc.DocumentElement.ChildNodes[1].ChildNodes[0].ChildNodes);
		});
	}

	[Fact]
	public void CurrenciesAddEditAndDelete()
	{
		Ui.Run(() =>
		{
			MainForm f = Ui.Start();
			string added = null, edited = null;
			Ui.Answer(Ui.Do<RedValutZapF>(d =>
			{
				TextBox name = Ui.Get<TextBox>(d, "tex1n");
				NumericUpDown rate = Ui.Get<NumericUpDown>(d, "udn");
				Panel rows = Ui.Get<Panel>(d, "panel1");
				name.Text = "U";
				// U is refused as shorter than two characters.
				d.New(null, null);
				name.Text = "USD";
				// The rate 1234.5 is stored as 1,234.50.
				rate.Text = "1234.5";
				d.New(null, null);
				added = Ui.Saved().ChildNodes[2].InnerXml;
				// The first KnopIz starts an edit of USD, so the next New press renames that row
				// to EUR in place and keeps its rate.
				rows.Controls.OfType<KnopIz>().First().PerformClick();
				name.Text = "EUR";
				d.New(null, null);
				edited = Ui.Saved().ChildNodes[2].InnerXml;
				d.DialogResult = DialogResult.OK;
			}), Ui.Press(DialogResult.OK));
			Ui.Menu(f, 4, 1).PerformClick();
			Assert.Equal("Ошибка|Название валюты должно быть не короче двух символов.", Ui.Shown[2]);
			Assert.Equal("<cur name=\"USD\" course=\"1,234.50\" />", added);
			Assert.Equal("<cur name=\"EUR\" course=\"1,234.50\" />", edited);
			Assert.Equal("EUR", f.doc.DocumentElement.ChildNodes[2].ChildNodes[0].Attributes[0].Value);
			Ui.Answer(Ui.Do<RedValutZapF>(d =>
			{
				Panel rows = Ui.Get<Panel>(d, "panel1");
				TextBox name = Ui.Get<TextBox>(d, "tex1n");
				// EUR remains from the first dialog, so the rows are EUR, GBP, JPY. No rate is
				// typed, so each new row gets 0.00.
				foreach (string n in new[] { "GBP", "JPY" }) { name.Text = n; d.New(null, null); }
				// A deletion ends the editing, so the next press adds and overwrites no shifted entry.
				rows.Controls.OfType<KnopIz>().ElementAt(1).PerformClick();
				rows.Controls.OfType<KnopDel>().First().PerformClick();
				name.Text = "CHF";
				d.New(null, null);
				d.DialogResult = DialogResult.OK;
			}));
			Ui.Menu(f, 4, 1).PerformClick();
			Assert.Equal("<cur name=\"GBP\" course=\"0.00\" /><cur name=\"JPY\" course=\"0.00\" /><cur name=\"CHF\" course=\"0.00\" />", Ui.Saved().ChildNodes[2].InnerXml);
		});
	}
}
