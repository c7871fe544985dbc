/*
 * Shows yearly statistics as fixed-size dialogs of horizontal bar charts, plus a short-lived
 * notice window. Two of the forms draw everything in their Paint handler from public fields that
 * the caller fills before showing. One of these draws one bar per month from a single list; the
 * other pairs an incoming and an outgoing bar per month with a thin net bar between them. A third
 * form builds icon-and-bar controls once on Load inside a scrolling panel, with one row per image
 * in two image lists. All three charts scale bars to the largest value across their lists, so the
 * longest bar is about 200 pixels wide, while the fourth form closes itself two seconds after it
 * is constructed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;

///<summary>
///Класс диалога статистики по заголовку проводок в разрезе месяцев Итоги за год
///</summary>
public class StatGroupMesYearF : Form
{
	///<summary>
	///Dвижение по счету (0,1-экран,2-печать)
	///</summary>
	public int activ;

	///<summary>
	///Заголовок формы
	///</summary>
	public string tit;

	///<summary>
	///Заголовок
	///</summary>
	public string zap;

	///<summary>
	///Заголовок сумма
	///</summary>
	public string sumka;

	///<summary>
	///Заготовка суммы
	///</summary>
	public ArrayList ch = new ArrayList();

	///<summary>
	///Список месяцев
	///</summary>
	public ArrayList mes = new ArrayList();


	///<summary>
	///Показ итогов
	///</summary>
	public PictureBox pictureBox1 = new PictureBox();

	///<summary>
	///Конструктор формы
	///</summary>
	public StatGroupMesYearF()
	{
		// The layout is fixed at 400 by 350 client pixels. The painted chart, frames and OK button
		// below all use absolute coordinates chosen for this size, so resizing means changing
		// those numbers together.
		StartPosition = FormStartPosition.CenterParent;
		FormBorderStyle = FormBorderStyle.FixedDialog;
		AutoScaleBaseSize = new Size(5,13);
		ClientSize = new Size(400, 350);

		//Запрет кнопок управления формой 
		ControlBox = false;
		MaximizeBox = false;
		MinimizeBox = false;
		ShowInTaskbar = false;

		// This is a placeholder caption. NewPaint replaces it with tit on every repaint, so tit
		// should be set before the form is shown.
		Text = "000";

		// All chart drawing happens in NewPaint, so the chart is redrawn from the current field
		// values whenever the window is invalidated.
		Paint += new PaintEventHandler(NewPaint);


		// This is a small white framed box at the top left whose image the caller can set through
		// the public field. The header text in NewPaint starts at x 35 to clear the box's right
		// edge at 32.
		pictureBox1.Location = new Point(10, 9);
		pictureBox1.Size = new Size(22, 22);
		pictureBox1.BackColor = Color.White;
		pictureBox1.Parent = this;
		pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;

		pictureBox1.BorderStyle = BorderStyle.FixedSingle;

		Button B1 = new Button();
		B1.Parent = this;
		B1.Text = "OK";
		// The button is centred horizontally (200 minus half of its 60 pixel width) and sits 30
		// pixels above the bottom edge, below the footer box that ends at y 310.
		B1.Location = new Point(ClientSize.Width / 2 - 30, ClientSize.Height - 30);
		B1.Size = new Size(60, 24);
		B1.FlatStyle = FlatStyle.System;
		// With ControlBox off, this button is the way to close the form: when it is shown with
		// ShowDialog, clicking it sets DialogResult to OK and closes it.
		B1.DialogResult = DialogResult.OK;
	}
	///<summary>
	///Показ
	///</summary>
	public void NewPaint(Object sender, PaintEventArgs e)
	{
		this.Text = tit;
		Graphics graphics = e.Graphics;
		//Пишем заголовок в контейнере
		string s = zap;
		Font newFont = new Font("Tahoma", 8);
		SolidBrush brush = new SolidBrush(Color.Black);
		graphics.DrawString(s, newFont, brush, 35, 10);


		//Рисуем меняем графику в контейнере
		int x = 30;
		int x1 = 100;

		// max starts at 0, so negative entries never raise it. If no entry is above zero, mm stays
		// 0 and every bar gets zero width.
		double max = 0;
		double sum = 0;

		int ii;
		// Only the first 12 entries of ch are read, so ch must hold at least 12 items. Each entry
		// is converted through its string form with the current culture, so an entry whose text
		// does not parse throws FormatException.
		for (ii = 0; ii < 12; ii++)
		{
			double rr0 = double.Parse(ch[ii].ToString());
			if (rr0 > max) max = rr0;
		}


		// mm is one percent of the maximum, so a value divided by mm gives its percent of the
		// largest month. For example, with max 500 a month of 250 gives 50, which is truncated to
		// int and doubled into a 100 pixel bar.
		double mm = max / 100;


		int i;
		for (i = 0; i < 12; i++)
		{

			double ww = double.Parse(ch[i].ToString());
			// sum adds up all 12 months, including zero and negative ones, and is printed in the
			// grey footer.
			sum = sum + ww;

			double ww1 = 0;
			if (mm > 0)
			{
				ww1 = ww / mm;
			}
			ww1.ToString();
			int w1 = (int)ww1;


			int w1_1 = w1 * 2;

			int ix = x1;
			// Rows are 20 pixels tall and start at y 30, so the twelfth month (i = 11) covers y
			// 250 to 270 and ends where the grey footer begins.
			int iy = x + 20*i;
			int il = w1_1;
			int ih = 20; 
			Rectangle r = new Rectangle(ix, iy, il, ih);
			Pen pen = new Pen(Color.Black, 1);
			SolidBrush brushNew;

			// When activ is 0 the bars are painted green; any other value paints them light coral.
			if (activ == 0)
			{
				brushNew = new SolidBrush(Color.DarkSeaGreen);
			}
			else
			{
				brushNew = new SolidBrush(Color.LightCoral);
			}
			graphics.FillRectangle(brushNew, r);
			graphics.DrawRectangle(pen, r);


			//Не нужно пустить надпись или нет 
			int ll = 10;
			int hh = x + 20*i;
			int iiy = 90;
			int iih = 20;			

			Rectangle rr1 = new Rectangle(ll, hh, iiy, iih);
			Pen pen1 = new Pen(Color.Black, 1);
			SolidBrush brushNew1 = new SolidBrush(Color.White);
			graphics.FillRectangle(brushNew1, rr1);
			graphics.DrawRectangle(pen1, rr1);

			//Число в квадрате
			string s1 = mes[i].ToString();
			Font newFont1 = new Font("Tahoma", 8);
			SizeF stringSize = new SizeF();
			stringSize = graphics.MeasureString(s1, newFont1);
			int wid = (int)stringSize.Width;
			SolidBrush brush1 = new SolidBrush(Color.Black);
			// The month name is right-aligned: its measured width is subtracted so the text ends 5
			// pixels before the bar starts.
			graphics.DrawString(s1, newFont1, brush1, ix - wid - 5, iy + 5);


			//Число в квадрате
			if (ww > 0)
			{
				// Amounts are drawn only for positive months, 5 pixels past the right end of the
				// bar, using the standard numeric format of the current culture.
				string s2 = ww.ToString("n");
				Font newFont2 = new Font("Tahoma", 8);
				SizeF stringSize2 = new SizeF();
				stringSize2 = graphics.MeasureString(s2, newFont2);
				int wid2 = (int)stringSize2.Width;
				SolidBrush brush2 = new SolidBrush(Color.Black);
				graphics.DrawString(s2, newFont2, brush2, ix + il + 5, iy + 5);				
			}
		}

		//Прямоугольник 1
		int x5 = 10;
		// This outer frame runs from y 30 to 310 and encloses both the month rows and the footer.
		int x6 = 30;
		int x7 = ClientSize.Width - 20;
		int x8 = 280;
		Rectangle rr = new Rectangle(x5, x6, x7, x8);
		Pen pen3 = new Pen(Color.Black, 1);
		graphics.DrawRectangle(pen3, rr);


		//Прямоугольник 2
		int x10 = 10;
		// The grey footer box spans y 270 to 310, directly below the last month row.
		int x20 = 270;
		int x70 = ClientSize.Width - 20;
		int x80 = 40;
		Rectangle rr2 = new Rectangle(x10, x20, x70, x80);
		Pen pen4 = new Pen(Color.Black, 1);
		SolidBrush brushNew3 = new SolidBrush(Color.LightGray);
		graphics.FillRectangle(brushNew3, rr2);
		graphics.DrawRectangle(pen4, rr2);


		//Число в квадрате
		string s3 = sum.ToString("n");

		// The yearly total is drawn in bold at x 105, just right of the caption, which is
		// right-aligned to x 100 below.
		Font newFont3 = new Font("Tahoma", 8, FontStyle.Bold);
		SolidBrush brush3 = new SolidBrush(Color.Black);
		graphics.DrawString(s3, newFont3, brush3, 105, 282);

		//Включается
		string s4 = sumka + " :";

		Font newFont4 = new Font("Tahoma", 8, FontStyle.Bold);
		SizeF stringSize4 = new SizeF();
		stringSize4 = graphics.MeasureString(s4, newFont4);
		int wid4 = (int)stringSize4.Width;
		SolidBrush brush4 = new SolidBrush(Color.Black);
		// The caption, sumka plus a colon, is measured and placed so that it ends at x 100, in
		// line with the month names above.
		graphics.DrawString(s4, newFont4, brush4, 100 - wid4, 282);


		graphics = null;	
	}
}


///<summary>
///Класс диалога статистики по заголовку проводок в разрезе месяцев Итоги за год
///</summary>
public class StatMesYearF : Form
{
	///<summary>
	///Dвижение по счету (0,1-экран,2-печать)
	///</summary>
	public int activ;

	///<summary>
	///Заголовок формы
	///</summary>
	public string tit;

	///<summary>
	///Заголовок
	///</summary>
	public string zap;

	///<summary>
	///Заголовок сумма
	///</summary>
	public string sumka;

	///<summary>
	///Заголовок сумма
	///</summary>
	public string t1;

	///<summary>
	///Заголовок сумма
	///</summary>
	public string t2;

	///<summary>
	///Заголовок сумма
	///</summary>
	public string t3;

	///<summary>
	///Заготовка суммы1
	///</summary>
	public ArrayList plusa = new ArrayList();

	///<summary>
	///Заготовка суммы2
	///</summary>
	public ArrayList minusa = new ArrayList();

	///<summary>
	///Список месяцев
	///</summary>
	public ArrayList mes = new ArrayList();


	///<summary>
	///Конструктор формы
	///</summary>
	public StatMesYearF()
	{
		// This form uses a taller 400 by 480 layout. Twelve rows of 30 pixels from y 30 end at y
		// 390, where the grey footer with three total lines begins, and the OK button sits at y
		// 450.
		StartPosition = FormStartPosition.CenterParent;
		FormBorderStyle = FormBorderStyle.FixedDialog;
		AutoScaleBaseSize = new Size(5,13);
		ClientSize = new Size(400, 480);

		//Запрет кнопок управления формой 
		ControlBox = false;
		MaximizeBox = false;
		MinimizeBox = false;
		ShowInTaskbar = false;

		Text = "000";

		Paint += new PaintEventHandler(NewPaint);

		Button B1 = new Button();
		B1.Parent = this;
		B1.Text = "OK";
		B1.Location = new Point(ClientSize.Width / 2 - 30, ClientSize.Height - 30);
		B1.Size = new Size(60, 24);
		B1.FlatStyle = FlatStyle.System;
		B1.DialogResult = DialogResult.OK;
	}
	///<summary>
	///Показ
	///</summary>
	public void NewPaint(Object sender, PaintEventArgs e)
	{
		this.Text = tit;
		Graphics graphics = e.Graphics;
		//Пишем заголовок в контейнере
		string s = zap;
		Font newFont = new Font("Tahoma", 8);
		SolidBrush brush = new SolidBrush(Color.Black);
		// The header starts at x 10 because this form has no icon box.
		graphics.DrawString(s, newFont, brush, 10, 10);


		//Рисуем меняем графику в контейнере
		int x = 30;
		int x1 = 100;

		double max = 0;
		double sum = 0;
		double sum1 = 0;
		double sum2 = 0;
		double sum4 = 0;


		int ii;
		double rr;
		// Both loops read the first 12 entries of plusa and minusa, so each list must hold at
		// least 12 items. They share one maximum so that incoming and outgoing bars use the same
		// scale, and entries at or below zero never raise it.
		for (ii = 0; ii < 12; ii++)
		{
			rr = double.Parse(plusa[ii].ToString());
			if (rr > max) max = rr;
		}

		int ii1;
		double rr1;
		for (ii1 = 0; ii1 < 12; ii1++)
		{
			rr1 = double.Parse(minusa[ii1].ToString());
			if (rr1 > max) max = rr1;
		}
		// mm is one percent of the shared maximum; a bar's width in pixels is twice the truncated
		// percent of that maximum.
		double mm = max / 100;


		int i;
		for (i = 0; i < 12; i++)
		{

			double ww = double.Parse(plusa[i].ToString());
			sum = sum + ww;
			// sum and sum1 add up the incoming and outgoing lists, and sum4 tracks their running
			// difference.
			sum4 = sum4 + ww;

			double ww1 = 0;
			if (mm > 0)
			{
				ww1 = ww / mm;
			}
			ww1.ToString();
			int w1 = (int)ww1;


			int w1_1 = w1 * 2;

			int ix = x1;
			// Each month row is 30 pixels tall, and the green incoming bar fills its top 15
			// pixels.
			int iy = x + 30*i;
			int il = w1_1;
			int ih = 15; 
			Rectangle r = new Rectangle(ix, iy, il, ih);
			Pen pen = new Pen(Color.Black, 1);
			SolidBrush brushNew = new SolidBrush(Color.DarkSeaGreen);
			graphics.FillRectangle(brushNew, r);
			graphics.DrawRectangle(pen, r);

			//Число в квадрате
			if (ww > 0)
			{
				string s2 = ww.ToString("n");
				Font newFont2 = new Font("Tahoma", 8);
				SizeF stringSize2 = new SizeF();
				stringSize2 = graphics.MeasureString(s2, newFont2);
				int wid2 = (int)stringSize2.Width;
				SolidBrush brush2 = new SolidBrush(Color.Black);
				graphics.DrawString(s2, newFont2, brush2, ix + il + 5, iy + 1);				
			}




			double ww2 = double.Parse(minusa[i].ToString());
			sum1 = sum1 + ww2;
			sum4=sum4 - ww2;
			ww1 = 0;
			if (mm > 0)
			{
				ww1 = ww2 / mm;
			}
			ww1.ToString();
			w1 = (int)ww1;


			w1_1 = w1 * 2;

			ix = x1;
			// The light coral outgoing bar fills the lower 15 pixels of the same row.
			iy = x + 15 + 30*i;
			il = w1_1;
			ih = 15; 
			r = new Rectangle(ix, iy, il, ih);
			pen = new Pen(Color.Black, 1);
			brushNew = new SolidBrush(Color.LightCoral);
			graphics.FillRectangle(brushNew, r);
			graphics.DrawRectangle(pen, r);

			//Число в квадрате
			if (ww2 > 0)
			{
				string s2 = ww2.ToString("n");
				Font newFont2 = new Font("Tahoma", 8);
				SizeF stringSize2 = new SizeF();
				stringSize2 = graphics.MeasureString(s2, newFont2);
				int wid2 = (int)stringSize2.Width;
				SolidBrush brush2 = new SolidBrush(Color.Black);
				graphics.DrawString(s2, newFont2, brush2, ix + il + 5, iy + 2);				
			}



			// The month's net value is incoming minus outgoing, and its absolute value sets the
			// width of a thin bar.
			double ww4 = ww - ww2;

			sum2 = sum2 + ww4;

			int ww3=3;
			double ww5 = Math.Abs(ww4);

			ww1 = 0;
			if (mm > 0)
			{
				ww1 = ww5 / mm;
			}
			ww1.ToString();
			w1 = (int)ww1;


			w1_1 = w1 * 2;

			ix = x1;
			// With the 3 pixel offset, the 5 pixel yellow net bar sits 13 to 18 pixels below the
			// row top and straddles the boundary at 15 between the green and coral bars. For
			// example, incoming 300, outgoing 500 and max 500 give mm 5, bars of 120 and 200
			// pixels, and a net of -200 drawn as an 80 pixel bar.
			iy = x + 10 + 30*i+ww3;
			il = w1_1;
			ih = 5; 
			r = new Rectangle(ix, iy, il, ih);
			pen = new Pen(Color.Black, 1);
			brushNew = new SolidBrush(Color.LightYellow);
			graphics.FillRectangle(brushNew, r);
			graphics.DrawRectangle(pen, r);


			//Не нужно пустить надпись или нет 
			int ll = 10;
			// The white month cell spans the full 30 pixel row height from x 10 to 100.
			int hh = x + 30*i;
			int iiy = 90;
			int iih = 30;			

			Rectangle rr3 = new Rectangle(ll, hh, iiy, iih);
			Pen pen1 = new Pen(Color.Black, 1);
			SolidBrush brushNew1 = new SolidBrush(Color.White);
			graphics.FillRectangle(brushNew1, rr3);
			graphics.DrawRectangle(pen1, rr3);

			//Число в квадрате
			string s1 = mes[i].ToString();
			Font newFont1 = new Font("Tahoma", 8);
			SizeF stringSize = new SizeF();
			stringSize = graphics.MeasureString(s1, newFont1);
			int wid = (int)stringSize.Width;
			SolidBrush brush1 = new SolidBrush(Color.Black);
			graphics.DrawString(s1, newFont1, brush1, x1 - wid - 5, hh + 5);

			//Список сальдо
			//Не нужно пустить надпись или нет 
			if (ww5 != 0)
			{
				// Net text is shown only when the month's net is non-zero. It is right-aligned to
				// x 100 in the lower part of the month cell, green when positive and coral when
				// negative.
				string s2 = ww4.ToString("n");
				Font newFont2 = new Font("Tahoma", 7);
				SizeF stringSize2 = new SizeF();
				stringSize2 = graphics.MeasureString(s2, newFont2);
				int wid2 = (int)stringSize2.Width;
				SolidBrush brush2 = new SolidBrush(Color.Green);
				if (ww4 < 0) brush2 = new SolidBrush(Color.Coral);
				graphics.DrawString(s2, newFont2, brush2, x1 - wid2, hh + 20);				
			}
		}

		//Прямоугольник 1
		int x5 = 10;
		int x6 = 30;
		int x7 = ClientSize.Width - 20;
		// This frame runs from y 30 to 430; the grey footer from 390 to 440 is painted afterwards
		// and covers the frame's lower part.
		int x8 = 400;
		Rectangle rr4 = new Rectangle(x5, x6, x7, x8);
		Pen pen3 = new Pen(Color.Black, 1);
		graphics.DrawRectangle(pen3, rr4);


		//Прямоугольник 2
		int x10 = 10;
		int x20 = 390;
		int x70 = ClientSize.Width - 20;
		int x80 = 50;
		Rectangle rr5 = new Rectangle(x10, x20, x70, x80);
		Pen pen4 = new Pen(Color.Black, 1);
		SolidBrush brushNew3 = new SolidBrush(Color.LightGray);
		graphics.FillRectangle(brushNew3, rr5);
		graphics.DrawRectangle(pen4, rr5);


		//Число в квадрате
		string s33 = sum.ToString("n");



		//Включается
		string s4 = t1+" : ";
		// The public sumka field is overwritten during painting, so after each repaint it holds
		// the third total line rather than any value the caller set. Only the caption t1 plus the
		// colon is measured, so the caption ends at x 100 and the number follows it.
		sumka = t1+" : "+s33;
		Font newFont4 = new Font("Tahoma", 8);
		SizeF stringSize4 = new SizeF();
		stringSize4 = graphics.MeasureString(s4, newFont4);
		int wid4 = (int)stringSize4.Width;
		SolidBrush brush4 = new SolidBrush(Color.Black);
		graphics.DrawString(sumka, newFont4, brush4, 100 - wid4, 392);



		//Число в квадрате
		string s42 = sum1.ToString("n");
		//Включается
		sumka = t2+" : "+s42;
		// The second and third total lines repeat the same layout, each 15 pixels lower, at y 407
		// and 422.
		s4 = t2+" : ";
		newFont4 = new Font("Tahoma", 8);
		stringSize4 = new SizeF();
		stringSize4 = graphics.MeasureString(s4, newFont4);
		wid4 = (int)stringSize4.Width;
		brush4 = new SolidBrush(Color.Black);
		graphics.DrawString(sumka, newFont4, brush4, 100 - wid4, 407);

		//Число в квадрате
		sum4 = sum - sum1; 
		// The third line is the yearly net, recomputed as the incoming total minus the outgoing
		// total rather than taken from the running difference.
		string s44 = sum4.ToString("n");
		//Включается
		sumka = t3+ " : "+s44;
		s4 = t3+" : ";
		newFont4 = new Font("Tahoma", 8);
		stringSize4 = new SizeF();
		stringSize4 = graphics.MeasureString(s4, newFont4);
		wid4 = (int)stringSize4.Width;
		brush4 = new SolidBrush(Color.Black);
		graphics.DrawString(sumka, newFont4, brush4, 100 - wid4, 422);




		graphics = null;	
	}
}

///<summary>
///Класс диалога статистики по заголовку проводок в разрезе месяцев Итоги за год
///</summary>
public class StatZapGroupYearF : Form
{
	///<summary>
	///Заголовок формы
	///</summary>
	public string t1;

	///<summary>
	///Заголовок
	///</summary>
	public string t2;

	///<summary>
	///Список рисунков
	///</summary>
	public ImageList plus_ris = new ImageList();

	///<summary>
	///Список рисунков
	///</summary>
	public ImageList minus_ris = new ImageList();

	///<summary>
	///Список сумм
	///</summary>
	public ArrayList a1 = new ArrayList();

	///<summary>
	///Список сумм
	///</summary>
	public ArrayList a2 = new ArrayList();


	Panel panel1 = new Panel();

	Label Label1 = new Label();

	///<summary>
	///Конструктор формы
	///</summary>
	public StatZapGroupYearF()
	{
		// This is the same 400 by 480 dialog, but its chart rows are real controls placed in a
		// scrolling panel rather than painted.
		StartPosition = FormStartPosition.CenterParent;
		FormBorderStyle = FormBorderStyle.FixedDialog;
		AutoScaleBaseSize = new Size(5,13);
		ClientSize = new Size(400,480);

		//Запрет кнопок управления формой 
		ControlBox = false;
		MaximizeBox = false;
		MinimizeBox = false;
		ShowInTaskbar = false;

		Text = "000";

		// Rows are built once in NewLoad, which runs before the form is first displayed. t1, t2,
		// both image lists and both value lists must therefore be filled before the form is shown.
		Load += new EventHandler(NewLoad);



		//Наименование
		Label1.Parent = this;
		Label1.Location = new Point(10, 12);
		Label1.Font = new Font("Tahoma", 8);
		Label1.Height = 14;



		// The panel, 380 by 410 pixels, fills the area between the label and the OK button.
		// AutoScroll adds a scroll bar once the 19 pixel rows exceed its height.
		panel1.Location=new Point(10,30);
		panel1.Size=new Size(ClientSize.Width - 20,ClientSize.Height - 70);
		panel1.Parent=this;
		panel1.AutoScroll=true;
		panel1.BorderStyle = BorderStyle.FixedSingle;


		Button B1 = new Button();
		B1.Parent = this;
		B1.Text = "OK";
		B1.Location = new Point(ClientSize.Width / 2 - 30, ClientSize.Height - 30);
		B1.Size = new Size(60, 24);
		B1.FlatStyle = FlatStyle.System;
		B1.DialogResult = DialogResult.OK;
	}
	///<summary>
	///Показ
	///</summary>
	public void NewLoad(Object obj, EventArgs e)
	{
		this.Text = t1;
		Label1.Text = t2;

		// The row counts come from the image lists, not the value lists. a1 must therefore hold at
		// least as many items as plus_ris has images, and a2 at least as many as minus_ris.
		int  all1 = plus_ris.Images.Count;

		double max = 0;

		int ii;
		double rr;
		for (ii = 0; ii < all1; ii++)
		{
			// Items are unboxed with a cast to double, so each must be a boxed double; a boxed int
			// or decimal throws InvalidCastException.
			rr = (double)a1[ii];
			if (rr > max) max = rr;
		}

		int ii1, all1_1;
		double rr1;
		for (all1_1 = minus_ris.Images.Count, ii1 = 0; ii1 < all1_1; ii1++)
		{
			rr1 = (double)a2[ii1];
			if (rr1 > max) max = rr1;
		}

		// mm is one percent of the maximum over both lists, so all bars share one scale. If no
		// value is above zero, every bar is zero wide.
		double mm = max / 100;

		// all2 counts the plus rows so that the minus rows can start directly below them.
		int all2=0;		

		int i;
		for (i = 0; i < all1; i++)
		{
			Pict pictureBox1 = new Pict();
			pictureBox1.Parent = panel1;
			// Rows step down by 19 pixels while the boxes are 20 tall, so neighbouring borders
			// overlap into single lines. The -1 offsets likewise tuck the outer border under the
			// panel's own frame.
			pictureBox1.Location = new Point(-1,  -1+(i)*19);
			pictureBox1.Size = new Size(40, 20);

			Image image = plus_ris.Images[i];

			pictureBox1.Image = image;
			pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;

			pictureBox1.BackColor = Color.White;

			pictureBox1.BorderStyle = BorderStyle.FixedSingle;

			all2++;
			pictureBox1 = null;




			Pict pictureBox2 = new Pict();
			pictureBox2.Parent = panel1;

			pictureBox2.Location = new Point(38,  -1+(i)*19);

			double ww = 0;

			if (mm > 0)
			{
				ww = (double)a1[i] / mm;
			}
			// The cast applies before the multiplication. With a value of 250 and a max of 500, ww
			// is 50 and the bar is 100 pixels wide, starting at x 38 just right of the icon box.
			int w1 = (int)ww * 2;

			pictureBox2.Size = new Size(w1, 20);

			pictureBox2.BackColor = Color.DarkSeaGreen;

			pictureBox2.BorderStyle = BorderStyle.FixedSingle;

			pictureBox2 = null;

			double rrr = (double)a1[i];

			if (rrr > 0)
			{
				// Positive amounts get a label 2 pixels past the end of the bar and 3 pixels below
				// the row top.
				Label Label2 = new Label();
				Label2.Parent = panel1;
				Label2.Location = new Point(38 +w1+2, -1+i*19+3);
				Label2.Font = new Font("Tahoma", 8);
				Label2.Height = 14;
				string s1 =rrr.ToString("n");			
				Label2.Text = s1;

				Label2 = null;
			}
		}

		all1 = minus_ris.Images.Count;


		for (i = 0; i < all1; i++)
		{
			Pict pictureBox1 = new Pict();
			pictureBox1.Parent = panel1;
			// Minus rows continue in the same column, offset by all2 rows so they follow the last
			// plus row.
			pictureBox1.Location = new Point(-1,  -1+all2*19+(i)*19);
			pictureBox1.Size = new Size(40, 20);

			Image image = minus_ris.Images[i];

			pictureBox1.Image = image;
			pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;

			pictureBox1.BackColor = Color.White;

			pictureBox1.BorderStyle = BorderStyle.FixedSingle;

			pictureBox1 = null;




			Pict pictureBox2 = new Pict();
			pictureBox2.Parent = panel1;

			pictureBox2.Location = new Point(38,  -1+all2*19+(i)*19);

			double ww = 0;

			if (mm > 0)
			{
				ww = (double)a2[i] / mm;
			}
			int w1 = (int)ww * 2;

			pictureBox2.Size = new Size(w1, 20);

			pictureBox2.BackColor = Color.LightCoral;

			pictureBox2.BorderStyle = BorderStyle.FixedSingle;

			pictureBox2 = null;

			double rrr = (double)a2[i];

			if (rrr > 0)
			{
				Label Label2 = new Label();
				Label2.Parent = panel1;
				Label2.Location = new Point(38 +w1+2, -1+all2*19+i*19+3);
				Label2.Font = new Font("Tahoma", 8);
				Label2.Height = 14;
				string s1 =rrr.ToString("n");			
				Label2.Text = s1;

				Label2 = null;
			}
		}




		GC.Collect();
		GC.WaitForPendingFinalizers();
		GC.Collect();	

	}

}

///<summary>
///Класс показа задержания внимания, что происходит расчет
///</summary>
public class Flash : Form
{
	///<summary>
	///Показ ответа о получении
	///</summary>
	public Pict pictureBox1 = new Pict();

	///<summary>
	///Таймер задержки вывода
	///</summary>
	public System.Timers.Timer timer1 = new System.Timers.Timer(2000);

	///<summary>
	///Label
	///</summary>
	public System.Windows.Forms.Label Label1 = new System.Windows.Forms.Label();

	///<summary>
	///Label
	///</summary>
	public System.Windows.Forms.Label Label2 = new System.Windows.Forms.Label();

	///<summary>
	///Panel
	///</summary>
	public System.Windows.Forms.Panel p1 = new System.Windows.Forms.Panel();

	///<summary>
	///Pictur
	///</summary>
	public System.Windows.Forms.PictureBox pik1 = new System.Windows.Forms.PictureBox();

	///<summary>
	///Конструктор формы
	///</summary>
	public Flash()
	{
		// This is a small 500 by 100 notice centred on the screen. A white strip at the top holds
		// an image box and a bold green label, with a second label below it, and the caller sets
		// their contents through the public fields.
		StartPosition = FormStartPosition.CenterScreen;
		FormBorderStyle = FormBorderStyle.FixedDialog;
		AutoScaleBaseSize = new Size(5,13);
		ClientSize = new Size(500, 100);

		//Запрет кнопок управления формой 
		ControlBox = false;
		MaximizeBox = false;
		MinimizeBox = false;
		ShowInTaskbar = false;

		Paint += new PaintEventHandler(NewPaint);


		p1.Parent = this;
		p1.Location = new Point(-1, -1);
		// The panel is placed at -1 and made two pixels wider than the client area. This pushes
		// its left, right and top borders outside the view and leaves only the bottom line
		// visible.
		p1.Size = new Size(ClientSize.Width+2,50);
		p1.BorderStyle = BorderStyle.FixedSingle;
		p1.BackColor = Color.White;

		pik1.Parent = p1;
		pik1.Location = new Point(0,0);
		pik1.Size = new Size(48,48);


		Label1.Parent = p1;
		Label1.Location = new Point(55, 15);
		Label1.AutoSize = true;
		Label1.Font = new Font("Tahoma", 8, FontStyle.Bold);
		Label1.ForeColor = Color.DarkGreen;



		Label2.Parent = this;
		Label2.Location = new Point(10, 70);
		Label2.AutoSize = true;
		Label2.ForeColor = Color.Black;

		// The two second countdown starts when the form is constructed, not when it is shown, so
		// any delay before Show shortens the visible time.
		// Elapsed is raised once, on the form's own thread, which may close it.
		timer1.AutoReset = false;
		timer1.SynchronizingObject = this;
		timer1.Enabled = true;
		timer1.Elapsed += new
			System.Timers.ElapsedEventHandler(this.OnTimedEvent);	
	}
	///<summary>
	///Показ
	///</summary>
	public void NewPaint(Object sender, PaintEventArgs e)
	{


	}

	///<summary>
	///Событие по таймеру
	///</summary>
	///<param name="source">Источник события</param>
	///<param name="e">Аргумент соытия</param>
	private void OnTimedEvent(Object source, System.Timers.ElapsedEventArgs e)
	{

		// Closing the form here ends the notice; if it was shown with ShowDialog, that call then
		// returns.
		timer1 = null;
		pictureBox1 = null;

		GC.Collect();
		GC.WaitForPendingFinalizers();
		GC.Collect();

		Close();
	}
}
