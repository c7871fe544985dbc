/*
 * Edits one record in a modal dialog: its active flag, day of month, name, base sum, and a change
 * that is either typed directly or built by adding or subtracting an amount in a chosen currency.
 * Before showing the dialog, the caller fills the string properties, the caption list tex1N, the
 * currency list valSN and bolsh. MainRedLoad then copies them into the controls, and the reset
 * buttons restore single fields from the same values. Proverka checks limits before closing with
 * OK, after which the caller reads results through the properties ending in New. One shared Kalk
 * panel serves the three amount fields, and kalknum records which field it currently feeds.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Security;
using System.Security.Cryptography;
using System.Globalization;

public class ZapRedForm : Form
{
	GroupBox groupBox1=new GroupBox();
	RadioButton RadioButton1=new RadioButton();
	RadioButton RadioButton2=new RadioButton();
	Button bgb1=new Button();
	/// <summary>
	/// Text placed between the field caption and the limit in every limit-exceeded message; it
	/// stays empty unless the caller sets it.
	/// </summary>
	public String bolsh="";
	/// <summary>
	/// Upper bound for every amount: it is the Maximum of ud1, ud2 and ud3 and the limit Proverka
	/// checks against.
	/// </summary>
	private double maxce=21000000;                                          

	GroupBox groupBox2=new GroupBox();
	NumericUpDown ud0=new NumericUpDown();
	Button b0=new Button();
	Button bgb2=new Button();

	GroupBox groupBox3=new GroupBox();
	TextBox t1=new TextBox();
	Button bgb3=new Button();

	GroupBox groupBox4=new GroupBox();
	NumericUpDown ud1=new NumericUpDown();
	Button kalkul1=new Button();
	Button bgb4=new Button();

	RadioButton RadioButton3=new RadioButton();	
	RadioButton RadioButton4=new RadioButton();	

	GroupBox groupBox5=new GroupBox();
	NumericUpDown ud2=new NumericUpDown();
	Button kalkul2=new Button();
	Button bgb5=new Button();

	GroupBox groupBox6=new GroupBox();
	NumericUpDown ud3=new NumericUpDown();
	Button kalkul3=new Button();
	RadioButton RadioButton5=new RadioButton();	
	RadioButton RadioButton6=new RadioButton();	

	/// <summary>
	/// The first entry means no conversion; later entries must carry their rate in parentheses,
	/// which Proverka reads.
	/// </summary>
	ComboBox cb1=new ComboBox();

	/// <summary>
	/// One calculator panel shared by the three amount fields; it starts hidden, and its OK button
	/// is routed to Ok.
	/// </summary>
	Kalk kal = new Kalk();
	/// <summary>
	/// 0 when the calculator is closed, otherwise 1, 2 or 3 for ud1, ud2 or ud3, the field Ok
	/// writes into.
	/// </summary>
	public int kalknum=0;


	public ZapRedForm()
	{
		StartPosition=FormStartPosition.CenterParent;
		FormBorderStyle = FormBorderStyle.FixedDialog;
		AutoScaleBaseSize=new Size(5, 13);
		Font=new Font("Tahoma", 8);
		ClientSize=new Size(545, 405);
		ControlBox=false;
		MaximizeBox=false;
		MinimizeBox=false;
		Text="";
		ShowInTaskbar=false;
		// MainRedLoad needs statusR, dayR, nameR, number1R, number2R, tex1N and valSN set before
		// the form is shown.
		Load+=new EventHandler(MainRedLoad);

		groupBox1.Location = new Point(10,10);
		groupBox1.Size=new Size(525,50);
		groupBox1.Parent=this;
		groupBox1.FlatStyle=FlatStyle.System;

		RadioButton1.Parent=groupBox1;
		RadioButton1.Location = new Point(10,20);
		RadioButton1.Size=new Size(200,20);
		RadioButton1.Text="Запись активна";
		RadioButton1.FlatStyle=FlatStyle.System;

		RadioButton2.Parent=groupBox1;
		RadioButton2.Location = new Point(210,20);
		RadioButton2.Size=new Size(200,20);
		RadioButton2.Text="Запись неактивна";
		RadioButton2.FlatStyle=FlatStyle.System;

		bgb1.Parent=groupBox1;
		bgb1.Location = new Point(440,20);
		bgb1.Size=new Size(70,20);
		bgb1.Text="начальные";
		bgb1.FlatStyle=FlatStyle.System;
		bgb1.Click+=new EventHandler(Nach1);		

		groupBox2.Location = new Point(10,65);
		groupBox2.Size=new Size(525,50);
		groupBox2.Text="Дата";
		groupBox2.Parent=this;
		groupBox2.FlatStyle=FlatStyle.System;

		ud0.Parent=groupBox2;
		ud0.DecimalPlaces=0;
		ud0.ImeMode=ImeMode.NoControl;
		ud0.Location = new Point(10,20);
		// Setting Value outside 1 to 31 throws, so dayR must parse into this range.
		ud0.Maximum=31;
		ud0.Minimum=1;
		ud0.Size=new Size(100,24);
		ud0.TabIndex=2;
		ud0.ThousandsSeparator=true;
		
		b0.Parent=groupBox2;
		b0.Location = new Point(120,20);
		b0.Size=new Size(70,20);
		b0.Text="сегодня";
		b0.FlatStyle=FlatStyle.System;
		b0.Click+=new EventHandler(Segod);

		bgb2.Parent=groupBox2;
		bgb2.Location = new Point(440,20);
		bgb2.Size=new Size(70,20);
		bgb2.Text="начальные";
		bgb2.FlatStyle=FlatStyle.System;
		bgb2.Click+=new EventHandler(Nach2);

		groupBox3.Location = new Point(10,120);
		groupBox3.Size=new Size(525,50);
		groupBox3.Text="Название";
		groupBox3.Parent=this;
		groupBox3.FlatStyle=FlatStyle.System;

		t1.Parent=groupBox3;
		t1.Location = new Point(10,20);
		t1.Size=new Size(400,24);
		t1.MaxLength=150;
		t1.Name="t1";
		t1.Text="";

		bgb3.Parent=groupBox3;
		bgb3.Location = new Point(440,20);
		bgb3.Size=new Size(70,20);
		bgb3.Text="начальные";
		bgb3.FlatStyle=FlatStyle.System;
		bgb3.Click+=new EventHandler(Nach3);

		groupBox4.Location = new Point(10,175);
		groupBox4.Size=new Size(525,50);
		groupBox4.Text="Сумма исходная";
		groupBox4.Parent=this;
		groupBox4.FlatStyle=FlatStyle.System;

		ud1.Parent=groupBox4;
		ud1.DecimalPlaces=2;
		ud1.ImeMode=ImeMode.NoControl;
		ud1.Location = new Point(10,20);
		ud1.Maximum=(decimal)maxce;
		ud1.Size=new Size(100,24);
		ud1.TabIndex=2;
		ud1.ThousandsSeparator=true;
		
		kalkul1.Parent=groupBox4;
		kalkul1.Location = new Point(112,20);
		kalkul1.Size=new Size(100,20);
		kalkul1.Text="2+3=?";
		kalkul1.FlatStyle=FlatStyle.System;
		kalkul1.Click+=new EventHandler(KALClick1);

		bgb4.Parent=groupBox4;
		bgb4.Location = new Point(440,20);
		bgb4.Size=new Size(70,20);
		bgb4.Text="начальные";
		bgb4.FlatStyle=FlatStyle.System;
		bgb4.Click+=new EventHandler(Nach4);	

		RadioButton3.Parent=this;
		RadioButton3.Location = new Point(10,240);
		RadioButton3.Size=new Size(200,20);
		RadioButton3.Text="Редактировать изменение";
		RadioButton3.FlatStyle=FlatStyle.System;
		// Both mode buttons share RedPrich, so it runs once for the button losing the check and
		// once for the one gaining it.
		RadioButton3.CheckedChanged+=new EventHandler(RedPrich);

		RadioButton4.Parent=this;
		RadioButton4.Location = new Point(220,240);
		RadioButton4.Size=new Size(200,20);
		RadioButton4.Text="Прибавить или вычесть";
		RadioButton4.FlatStyle=FlatStyle.System;
		// Add-or-subtract mode is the default, matching groupBox5 starting disabled; the handler
		// is attached afterwards, so this does not trigger RedPrich.
		RadioButton4.Checked=true;
		RadioButton4.CheckedChanged+=new EventHandler(RedPrich);

		groupBox5.Location = new Point(10,260);
		groupBox5.Size=new Size(200,100);
		groupBox5.Text="Изменение";
		groupBox5.Parent=this;
		groupBox5.FlatStyle=FlatStyle.System;
		groupBox5.Enabled=false;

		ud2.Parent=groupBox5;
		ud2.DecimalPlaces=2;
		ud2.ImeMode=ImeMode.NoControl;
		ud2.Location = new Point(10,20);
		ud2.Maximum=(decimal)maxce;
		ud2.Size=new Size(100,24);
		ud2.TabIndex=2;
		ud2.ThousandsSeparator=true;
		
		kalkul2.Parent=groupBox5;
		kalkul2.Location = new Point(10,42);
		kalkul2.Size=new Size(100,20);
		kalkul2.Text="2+3=?";
		kalkul2.FlatStyle=FlatStyle.System;
		kalkul2.Click+=new EventHandler(KALClick2);

		bgb5.Parent=groupBox5;
		bgb5.Location = new Point(120,20);
		bgb5.Size=new Size(70,20);
		bgb5.Text="начальные";
		bgb5.FlatStyle=FlatStyle.System;
		bgb5.Click+=new EventHandler(Nach5);

		groupBox6.Location = new Point(220,260);
		groupBox6.Size=new Size(315,100);
		groupBox6.Text="Прибавить или вычесть";
		groupBox6.Parent=this;
		groupBox6.FlatStyle=FlatStyle.System;

		ud3.Parent=groupBox6;
		ud3.DecimalPlaces=2;
		ud3.ImeMode=ImeMode.NoControl;
		ud3.Location = new Point(10,20);
		ud3.Maximum=(decimal)maxce;
		ud3.Size=new Size(100,24);
		ud3.TabIndex=2;
		ud3.ThousandsSeparator=true;
		
		kalkul3.Parent=groupBox6;
		kalkul3.Location = new Point(10,42);
		kalkul3.Size=new Size(100,20);
		kalkul3.Text="2+3=?";
		kalkul3.FlatStyle=FlatStyle.System;
		kalkul3.Click+=new EventHandler(KALClick3);

		cb1.Parent=groupBox6;
		cb1.Location = new Point(120,20);
		cb1.Size=new Size(180,20);
		cb1.AllowDrop=true;
		// DropDownList lets the user pick only from the items loaded from valS.
		cb1.DropDownStyle = ComboBoxStyle.DropDownList;

		RadioButton5.Parent=groupBox6;
		RadioButton5.Location = new Point(10,70);
		RadioButton5.Size=new Size(80,20);
		RadioButton5.Text="Прибавить";
		RadioButton5.FlatStyle=FlatStyle.System;
		RadioButton5.Checked=true;

		RadioButton6.Parent=groupBox6;
		RadioButton6.Location = new Point(120,70);
		RadioButton6.Size=new Size(80,20);
		RadioButton6.Text="Вычесть";
		RadioButton6.FlatStyle=FlatStyle.System;

		kal.Parent=this;
		kal.Location = new Point(395,98);
		kal.BringToFront();
		kal.okb.Click+=new EventHandler(Ok);
		kal.Visible=false;

		Button OkBut=new Button();
		OkBut.Parent=this;
		OkBut.Text="OK";
		OkBut.Location = new Point(Width/2-62,375);
		OkBut.Size=new Size(60,24);
		OkBut.FlatStyle=FlatStyle.System;
		// OK has no DialogResult of its own; Proverka sets it only when every check passes, so a
		// failed check keeps the dialog open.
		OkBut.Click+=new EventHandler(Proverka);

		Button Cancel=new Button();
		Cancel.Parent=this;
		Cancel.Text="Cancel";
		Cancel.Location = new Point(Width/2+2,375);
		Cancel.Size=new Size(60,24);
		Cancel.FlatStyle=FlatStyle.System;
		// A button with a DialogResult closes a modal form with that result, without running any
		// check.
		Cancel.DialogResult=DialogResult.Cancel;
		
	}

	/// <summary>
	/// Validates input and closes with OK when nothing exceeds its limit; krost becomes 1 on the
	/// first failure, which skips later checks and keeps the dialog open.
	/// </summary>
	public void Proverka(Object obj, EventArgs e)
	{
		bool tr=true;
		//проверка названия
		string str=t1.Text.Trim();
		if(t1.Text.Length > str.Length)
		{
			t1.Text=str;
		}

		//проверка суммы
		if(ud1.Text.Trim() == "")
		{
			// A cleared field would make double.Parse below throw, so empty text becomes zero; the
			// same is done for ud2 and ud3.
			ud1.Text="0";
		}

		//проверка изменения
		if(ud2.Text.Trim() == "")
		{
			ud2.Text="0";
		}

		//проверка изменения
		if(ud3.Text.Trim() == "")
		{
			ud3.Text="0";
		}

		int krost=0;
		double sum=double.Parse(ud1.Text);
		// On excess the message names the field, the field is reset to the limit, and it gets
		// focus.
		if(sum > maxce)
		{
			MessageBox.Show("\""+groupBox4.Text+"\" "+bolsh+" "+maxce.ToString("n")+" !","",MessageBoxButtons.OK, MessageBoxIcon.Information);
			ud1.Text=maxce.ToString();
			ud1.Focus();
			krost=1;
		}	

		///проверка
		if(krost==0 & RadioButton3.Checked==tr)
		{
			// Only in edit mode is the directly typed change checked, against the same limit.
			double iz=double.Parse(ud2.Text);
			if(iz > maxce)
			{
				MessageBox.Show("\""+groupBox5.Text+"\" "+bolsh+" "+maxce.ToString("n")+" !","",MessageBoxButtons.OK, MessageBoxIcon.Information);
				ud2.Text=maxce.ToString();
				ud2.Focus();
				krost=1;
			}	
		}	

		///проверка
		if(krost==0 & RadioButton4.Checked==tr)
		{
			// plus is the amount in the chosen currency, a is the stored change from number2R, and
			// minus is plus converted by the rate.
			double plus = double.Parse(ud3.Text);
			double minus=0;
			double a=double.Parse(number2);
			double valutakoo=1;
			
			if(cb1.SelectedIndex > 0)
			{
				// Takes the text after the first '(' with a length equal to the position of ')'
				// minus one: for "(2.5) X" that is "2.5", parsed with invariant culture so '.' is
				// the decimal point.
				string stro = cb1.Text.Substring(cb1.Text.IndexOf("(")+1,cb1.Text.IndexOf(")")-1);
				valutakoo = double.Parse(stro,CultureInfo.InvariantCulture);
			}
			minus=plus*valutakoo;

			if(RadioButton5.Checked)
			{
				// Adding may raise the change at most to maxce; for example, with a at 20,000,000
				// only 1,000,000 more fits.
				double summa=maxce-a;
				if(minus > summa)
				{
					MessageBox.Show("\""+groupBox6.Text+"\" "+bolsh+" "+summa.ToString("n")+" !","",MessageBoxButtons.OK, MessageBoxIcon.Information);

					// The suggestion is converted back to the chosen currency and rounded down so
					// it stays within the limit: with 1,000,000 left and rate 3, ud3 becomes
					// 333333. A rate of zero or below falls back to 1 so the division cannot fail.
					if(cb1.SelectedIndex > 0)
					{
						if(valutakoo <= 0){valutakoo=1;}
						double ssa=(summa/valutakoo);
						double ok=System.Math.Floor(ssa);

						ud3.Text=ok.ToString();
					}
					else
					{
						ud3.Text=summa.ToString();
					}
					ud3.Focus();
					krost=1;
				}	
			}

			if(RadioButton6.Checked)
			{
				// Subtracting may lower the change at most to zero, so the converted amount cannot
				// exceed a; the suggestion is converted back the same way.
				if(minus > a)
				{
					MessageBox.Show("\""+groupBox6.Text+"\" "+bolsh+" "+a.ToString("n")+" !","",MessageBoxButtons.OK, MessageBoxIcon.Information);
					if(cb1.SelectedIndex > 0)
					{
						if(valutakoo <= 0){valutakoo=1;}
						double ssa=(a/valutakoo);
						double ok=System.Math.Floor(ssa);

						ud3.Text=ok.ToString();
					}
					else
					{
						ud3.Text=a.ToString();
					}
					ud3.Focus();
					krost=1;
				}
			}
		}	

		///проверка
		if(krost==0)
		{
			this.DialogResult=DialogResult.OK;
		}

	}
	
//////////////////////////////
	public void KALClick1(Object obj, EventArgs e)
	{
		// Opens the calculator for ud1 only when it is hidden; if it is open for another field
		// nothing happens, and a second click on this button closes it.
		if(kalknum !=1)
		{
			if(kal.Visible==false)
			{
				kal.Location = new Point(20,215);

				kal.Visible=true;
				kalknum=1;
				// Resets kal's result, text box and operation fields so each opening starts blank.
				kal.my="";
				kal.tb.Text="";
				kal.akt="";
				kal.oper=0;
				kal.oper1="";
				kal.oper2="";
			}
		}
		else
		{
			kal.Visible=false;
			kalknum=0;
		}
	}

	public void KALClick2(Object obj, EventArgs e)
	{
		if(kalknum !=2)
		{
			if(kal.Visible==false)
			{
				// Same toggle as KALClick1, for ud2, placed inside groupBox5.
				kal.Location = new Point(20,130);
				kal.Visible=true;
				kalknum=2;
				kal.my="";
				kal.tb.Text="";
				kal.akt="";
				kal.oper=0;
				kal.oper1="";
				kal.oper2="";
			}
		}
		else
		{
			kal.Visible=false;
			kalknum=0;
		}
	}

	public void KALClick3(Object obj, EventArgs e)
	{
		if(kalknum !=3)
		{
			if(kal.Visible==false)
			{
				// Same toggle for ud3, placed over groupBox6.
				kal.Location = new Point(230,130);

				kal.Visible=true;
				kalknum=3;
				kal.my="";
				kal.tb.Text="";
				kal.akt="";
				kal.oper=0;
				kal.oper1="";
				kal.oper2="";
			}
		}
		else
		{
			kal.Visible=false;
			kalknum=0;
		}
	}

	/// <summary>
	/// Copies the calculator result into the field kalknum names, then detaches, resets and hides
	/// the calculator; with kalknum 0 no field changes.
	/// </summary>
	public void Ok(Object obj, EventArgs e)
	{
		Button tt=(Button)obj;
		string nam= tt.Name;

		if(kalknum==1)
		{
			ud1.Text=kal.my;
		}
		else
		if(kalknum==2)
		{
			ud2.Text=kal.my;
		}
		else
		if(kalknum==3)
		{
			ud3.Text=kal.my;
		}

		kalknum=0;
		kal.my="";
		kal.tb.Text="";
		kal.akt="";
		kal.oper=0;
		kal.oper1="";
		kal.oper2="";

		kal.Visible=false;
	}

///////////////////////////////
	public ArrayList myT = new ArrayList();
	/// <summary>
	/// Captions in a fixed order: index 0 is the window title, 1 to 13 are group and radio
	/// captions, and 14 is the text of all five reset buttons, so at least 15 entries are needed.
	/// </summary>
	public ArrayList  tex1N
	{
		set
		{
			// Stores the reference, so the Clear at the end of MainRedLoad empties the caller's
			// list too.
			myT=value;
		}
		get
		{
			return myT;
		}	
	}

/////////////////////////////
	public ArrayList valS = new ArrayList();
	/// <summary>
	/// Currency names for cb1, in order; the picked index comes back as valutaNew. At least one
	/// entry is needed, since MainRedLoad selects index 0.
	/// </summary>
	public ArrayList  valSN
	{
		set
		{
			valS=value;
		}
		get
		{
			return valS;
		}	
	}

//////////////////////////////////////
	public void MainRedLoad(Object obj, EventArgs e)
	{
		// Only "0" and "1" set the status buttons; any other value leaves both unchecked.
		if(status=="0")
		{
			RadioButton1.Checked=false;
			RadioButton2.Checked=true;
		}	

		if(status=="1")
		{
			RadioButton1.Checked=true;
			RadioButton2.Checked=false;
		}	
		// Captions are read only here; the list is cleared at the end of this method, so a second
		// load would find no captions.
		this.Text=myT[0].ToString();

		groupBox1.Text=myT[1].ToString();
		RadioButton1.Text=myT[2].ToString();
		RadioButton2.Text=myT[3].ToString();
		groupBox2.Text=myT[4].ToString();
		b0.Text=myT[5].ToString();
		groupBox3.Text=myT[6].ToString();
		groupBox4.Text=myT[7].ToString();
		RadioButton3.Text=myT[8].ToString();
		RadioButton4.Text=myT[9].ToString();
		groupBox5.Text=myT[10].ToString();
		groupBox6.Text=myT[11].ToString();
		RadioButton5.Text=myT[12].ToString();
		RadioButton6.Text=myT[13].ToString();
		bgb1.Text=myT[14].ToString();
		bgb2.Text=myT[14].ToString();
		bgb3.Text=myT[14].ToString();
		bgb4.Text=myT[14].ToString();
		bgb5.Text=myT[14].ToString();

		//////////
		int day2=int.Parse(day);
		// int.Parse throws on non-numeric dayR, and Value throws outside 1 to 31.
		ud0.Value = day2;

		t1.Text=name;

		// number1R and number2R must parse as decimals between 0 and maxce, the range of ud1 and
		// ud2.
		ud1.Value = decimal.Parse(number1);
		ud2.Value = decimal.Parse(number2);

		for(int b=valS.Count,i=0;i<b;i++)
		{
			cb1.Items.Add(valS[i].ToString());
		}
		// Starts on the first entry, the one used without conversion.
		cb1.SelectedIndex=0;

		////
		myT.Clear();
	
	}

	/// <summary>
	/// Switching to edit mode discards add-or-subtract input (amount 0, first currency); switching
	/// back restores ud2 to number2R. In each case the calculator closes if it was feeding the
	/// group just disabled.
	/// </summary>
	public void RedPrich(Object obj, EventArgs e)
	{
		if(RadioButton3.Checked)
		{
			groupBox5.Enabled=true;
			groupBox6.Enabled=false;
			ud3.Value=0;
			cb1.SelectedIndex=0;
			if(kalknum==3)
			{
				kal.Visible=false;
				kalknum=0;
			}
		}	
		if(RadioButton4.Checked)
		{
			groupBox5.Enabled=false;
			groupBox6.Enabled=true;
			ud2.Value = decimal.Parse(number2);
			if(kalknum==2)
			{
				kal.Visible=false;
				kalknum=0;
			}
		}	
	}

	public void Segod(Object obj, EventArgs e)
	{
		// Fills the day from the local clock; a day of month always lies within ud0's range.
		DateTime date = DateTime.Now;
		int day=date.Day;
		ud0.Value = day;
	}


	/// <summary>
	/// Each of these handlers restores one group from the values the caller passed in, the same way
	/// MainRedLoad does.
	/// </summary>
	public void Nach1(Object obj, EventArgs e)
	{
		if(status=="0")
		{
			RadioButton1.Checked=false;
			RadioButton2.Checked=true;
		}
		if(status=="1")
		{
			RadioButton1.Checked=true;
			RadioButton2.Checked=false;
		}
	}
	
	public void Nach2(Object obj, EventArgs e)
	{
		int day2=int.Parse(day);
		ud0.Value = day2;
	}

	public void Nach3(Object obj, EventArgs e)
	{
		t1.Text=name;
	}

	public void Nach4(Object obj, EventArgs e)
	{
		ud1.Value = decimal.Parse(number1);
	}

	public void Nach5(Object obj, EventArgs e)
	{
		ud2.Value = decimal.Parse(number2);
	}

	/// <summary>
	/// 1 when the record is marked active, otherwise 0.
	/// </summary>
	public int statusNew
	{
		get
		{
			int a=0;
			if(RadioButton1.Checked)
			{
				a=1;
			}
			else
			{
				a=0;
			}
			return a;
		}
	}

	public int dataNew
	{
		get
		{
			// Clamped to 1 to 31 as a guard, although ud0 already has that range.
			int a=(int)decimal.Parse(ud0.Text);
			if(a<1)
			{
				a=1;
			}
			if(a>31)
			{
				a=31;
			}
			return a;
		}
	}

	public string textNew
	{
		get
		{
			// Trimmed and cut to 150 characters, the same limit as t1.
			string text=t1.Text;
			text=text.Trim();
			if(text.Length > 150)
			{
				text=text.Substring(0,150);
			}
			return text;
		}
	}

	public double summaNew
	{
		get
		{
			double number=0;
			// Rounds to two decimals by formatting with the invariant "n" format and parsing back:
			// 1234.567 becomes "1,234.57", then 1234.57, since the default double parse accepts
			// the comma group separator.
			decimal dd=decimal.Parse(ud1.Text);
			double d1=double.Parse(dd.ToString());
			string stri=d1.ToString("n",CultureInfo.InvariantCulture);
			number=double.Parse(stri,CultureInfo.InvariantCulture);
			return number;
		}
	}
	
	/// <summary>
	/// 0 for edit mode, where izmenenNew holds the new change; 1 for add-or-subtract mode, where
	/// plusminusNew, plusNew and valutaNew apply.
	/// </summary>
	public int regimNew
	{
		get
		{
			int a=1;
			if(RadioButton3.Checked)
			{
				a=0;
			}
			return a;
		}
	}

	public double izmenenNew
	{
		get
		{
			double number=0;
			// Same two-decimal rounding as summaNew.
			decimal dd=decimal.Parse(ud2.Text);
			double d1=double.Parse(dd.ToString());
			string stri=d1.ToString("n",CultureInfo.InvariantCulture);
			number=double.Parse(stri,CultureInfo.InvariantCulture);
			return number;
		}
	}

	public double plusminusNew
	{
		get
		{
			double number=0;
			// Same rounding; the value stays in the chosen currency, without conversion.
			decimal dd=decimal.Parse(ud3.Text);
			double d1=double.Parse(dd.ToString());
			string stri=d1.ToString("n",CultureInfo.InvariantCulture);
			number=double.Parse(stri,CultureInfo.InvariantCulture);
			return number;
		}
	}

	/// <summary>
	/// 1 to add, 0 to subtract.
	/// </summary>
	public int plusNew
	{
		get
		{
			int a=1;
			if(RadioButton6.Checked)
			{
				a=0;
			}
			return a;
		}
	}

	/// <summary>
	/// Index in valS of the chosen currency; 0 is the entry used without conversion.
	/// </summary>
	public int valutaNew
	{
		get
		{
			int num=0;
			num=cb1.SelectedIndex;
			return num;
		}
	}

///////////////Общие переменные////////////
	string status;
	/// <summary>
	/// Expected to be "0" or "1"; read on load and by Nach1.
	/// </summary>
	public string statusR
	{
		set
		{
			status=value;
		}
		get
		{
			return status;
		}	
	}

	string day;
	/// <summary>
	/// Day of month as text, parsed by MainRedLoad and Nach2.
	/// </summary>
	public string dayR
	{
		set
		{
			day=value;
		}
		get
		{
			return day;
		}	
	}

	string name;
	public string nameR
	{
		set
		{
			name=value;
		}
		get
		{
			return name;
		}	
	}

	string number1;
	/// <summary>
	/// Base sum as decimal text, shown in ud1.
	/// </summary>
	public string number1R
	{
		set
		{
			number1=value;
		}
		get
		{
			return number1;
		}	
	}

	string number2;
	/// <summary>
	/// Stored change as decimal text: it loads ud2 and is the value a that adding or subtracting is
	/// checked against.
	/// </summary>
	public string number2R
	{
		set
		{
			number2=value;
		}
		get
		{
			return number2;
		}	
	}
}
