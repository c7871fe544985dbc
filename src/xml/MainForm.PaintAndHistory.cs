/*
 * Draws MainForm's summary graphics and opens a history dialog for the selected list entry.
 * MainFormPaint reads the shared fields NAkt, DohPlan, DohReal, RashPlan, RashReal, DohRealYear,
 * RashRealYear and the caption list myL. It draws three areas: a plan-versus-real bar with up to
 * three labelled hexagons at the top, a monthly income/expense share strip below it, and a yearly
 * strip near the bottom edge. Resizing repaints the form, while the tab and button handlers change
 * NMes or NAkt and then call ListVid. ZapHistory follows doc by NGod, NMes, NAkt and the selected
 * item's Tag to fill and show a History dialog.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Xml;
using System.Globalization;

namespace xml
{
	public partial class MainForm : Form
	{
		// Обработка событий  формы
		void MainFormPaint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
            /*
             * колонка
             * */
			
			// Координаты прямоугольника.
			int m_X=2;
			// The top bar spans from (2,2) to 5 px short of the client width, so its width is
			// recomputed from ClientSize on every paint.
			int m_Y=2;
			
			// Параметры прямоугольника
			int WidthRectangle=ClientSize.Width-5;
			int HeightRectangle=44;
			Rectangle vvpp=new Rectangle(m_X,m_Y,WidthRectangle,HeightRectangle);
			
			Pen p_pen=new Pen(Color.Black, 1);

			// Инициализация кисти для заливки прямоугольника.
			SolidBrush p_sol=new SolidBrush(Color.White);
			
			// Создание графического объекта
			Graphics g=e.Graphics;
			
			// Заливка прямоугольника и считывание последних параметров из файла. Начало.
			SolidBrush p_zakz=new SolidBrush(Color.DarkSeaGreen);
			
			// w1/h1 is the top-left of the filled part and w2 is its width. w2 stays 0 unless a
			// comparison below sets it, so with doh and rash both 0 only the white frame is drawn
			// and no label row appears.
			int w1=3;
			int h1=m_Y+1;
			
			int w2=0;
			int h2=43;
			
			double doh=0;
			double rash=0;
			
			double rr1=0;
			double rr2=0;
			double rr3=0;
			
			// NAkt picks the pair compared: 0 uses DohPlan against DohReal, 1 uses RashPlan
			// against RashReal. From here doh holds the plan value and rash the real value; any
			// other NAkt leaves both at 0.
			if(NAkt==0)
			{
				doh=DohPlan;
				rash=DohReal;
			}
			
			if(NAkt==1)
			{
				doh=RashPlan;
				rash=RashReal;
			}
			
			// The filled part starts at x=3 and is the real amount's share of the plan; rr1 is
			// what is covered, rr2 the remainder, rr3 the whole plan. Example: width 400, doh 200,
			// rash 50 gives rr4=4, rr5=100, w2=100. With rash 0 the double division gives
			// infinity, so w2 becomes 0.
			if(doh>rash)	// если доход больше расхода то 1-вая часть колонки больше
			{
				// доход
				rr1=rash;
				rr2=doh-rash;	// это просто остаток сколько осталось по плану
				rr3=doh;	// это весь корень
				
				double rr4=doh/rash;
				double rr5=WidthRectangle/rr4;
				
				w2=(int)rr5;	// это доход
				
				if(NAkt==0)
				{
					p_sol=new SolidBrush(Color.White);
					p_zakz=new SolidBrush(Color.DarkSeaGreen);	
				}
				
				if(NAkt==1)
				{
					p_sol=new SolidBrush(Color.White);
					p_zakz=new SolidBrush(Color.LightCoral);
				}
			}
			
			// The bar is filled across its whole width, and both brushes get one colour so the
			// background and the fill look the same.
			if(doh==rash && doh!=0)	// если доход=расход (но не 0)
			{
				w2=WidthRectangle-1;
				
				rr1=doh;	// доход
				rr2=rash;	// расход
				rr3=doh;	// весь корень

				if(NAkt==0)
				{
					p_sol=new SolidBrush(Color.DarkSeaGreen);
					p_zakz=new SolidBrush(Color.DarkSeaGreen);	
				}
				
				if(NAkt==1)
				{
					p_sol=new SolidBrush(Color.LightCoral);
					p_zakz=new SolidBrush(Color.LightCoral);
				}
			}
			
			// The real amount exceeds the plan: the background takes the light colour, and a
			// darker block on the right marks the overshoot. Example: width 400, doh 100, rash 400
			// gives rr5=100, w2=300, w1=102, so the dark block runs from x=102 to the right edge.
			if(doh<rash)  // если доход меньше расхода то 2-ая часть колонки больше
			{
				// расход
				rr1=doh;
				rr2=rash-doh;	// это просто остаток сколько осталось по плану
				rr3=rash;		// это весь корень
				
				double rr4=rash/doh;
				double rr5=WidthRectangle/rr4;
				
				w2=(WidthRectangle-(int)rr5);	// это расход

				w1=WidthRectangle-w2+2;
				
				if(NAkt==0)
				{
					p_sol=new SolidBrush(Color.DarkSeaGreen);
					p_zakz=new SolidBrush(Color.DarkGreen);	
				}
				
				if(NAkt==1)
				{
					p_sol=new SolidBrush(Color.LightCoral);
					p_zakz=new SolidBrush(Color.DarkRed);
				}
			}
			// доход
			g.FillRectangle(p_sol, vvpp);
			g.DrawRectangle(p_pen, vvpp);

			// The coloured part is filled after the background and frame, so it stays visible on
			// top of them.
			Rectangle dfds=new Rectangle(w1,h1,w2,h2);
			g.FillRectangle(p_zakz, dfds);
			
			// The first label row (yellow hexagon) shows rr1, the part covered so far, and appears
			// only when there is a real amount.
			if(rash>0)
			{
				Pen p_smgg=new Pen(Color.Black, 1);
				int r1=4;
				
				// r1 is the x of the hexagon's pointed right end, just past the filled part when
				// the plan is not exceeded.
				if(doh>=rash)	// если доход больше расхода то 1-вая часть колонки больше
				{
					r1=w2+2;
				}
				
				if(doh<rash)	// если расход больше дохода то 2-ая часть колонки больше
				{
					r1=WidthRectangle-w2;
					
					if((m_X-w1)<250)
					{
						r1=w1;
					}
				}				

				int a_X=m_X;
				int a_Y=m_Y+2+6;
				
				int b_X=m_X+6;
				int b_Y=m_Y+2;
				
				int c_X=r1-6;
				int c_Y=m_Y+2;
				
				int d_X=r1;
				int d_Y=m_Y+8;
				
				int e_X=r1-6;
				int e_Y=m_Y+14;
				
				int f_X=m_X+6;
				int f_Y=m_Y+14;
				
				// When r1 lies left of x=250, a hexagon from m_X to r1 would be too narrow for the
				// text, so the shape is rebuilt to start at r1 and reach 250 px to its right.
				if(r1<250)
				{
					a_X=r1;
					a_Y=m_Y+2+6;
					
					b_X=r1;
					b_Y=m_Y+2+6;
					
					c_X=r1+6;
					c_Y=m_Y+2;
					
					d_X=r1+250;
					d_Y=m_Y+2;
					
					e_X=r1+250;
					e_Y=m_Y+14;
					
					f_X=r1+6;
					f_Y=m_Y+14;
				}
				
				Point pt1 = new Point(a_X,a_Y);
				Point pt2 = new Point(b_X,b_Y);
				Point pt3 = new Point(c_X,c_Y);
				Point pt4 = new Point(d_X,d_Y);
				Point pt5 = new Point(e_X,e_Y);
				Point pt6 = new Point(f_X,f_Y);
				
				Point[] curvePoints = {pt1, pt2, pt3, pt4, pt5, pt6};
				
				g.FillPolygon(Brushes.LightGoldenrodYellow, curvePoints);
				g.DrawPolygon(p_smgg, curvePoints);

				double ttt=0;
				double kkk=0;
				string gggs="";
				
				// This is the truncated share of the plan achieved. Example: doh 200, rash 50
				// gives ttt=2, kkk=25 and the label "(25%)". When the real amount exceeds the
				// plan, the text is fixed at 100%.
				if(doh>=rash)
				{
					if(doh>0)
					{
						ttt=doh/100;
					}
					
					if(ttt>0)
					{
						kkk=rash/ttt;
					}
					
					int ggg1=(int)kkk;
					gggs=" ("+ggg1.ToString()+"%) "+myL[34].ToString();
				}

				if(doh<rash)
				{
					gggs=" (100%) "+myL[33].ToString();
				}

				string ss1=rr1.ToString("n",CultureInfo.InvariantCulture)+"  "+gggs;
				
				int i_Y=c_Y;
				
				Font drawFont = new Font("Tahoma", 8);
				SizeF strSize = g.MeasureString(ss1, drawFont);
			
				// The text is centred between the hexagon's lower corners f_X and e_X and drawn at
				// its top edge.
				int i_X=f_X+(e_X-f_X)/2-(int)(strSize.Width)/2;

				SolidBrush drawBrush = new SolidBrush(Color.Black);

				g.DrawString(ss1, drawFont, drawBrush, i_X, i_Y);
			}

			// The second row (light blue hexagon, 14 px lower) shows rr2, the gap between plan and
			// real, and is skipped when they are equal.
			if(doh!=rash)
			{
				Pen p_smlg=new Pen(Color.Black, 1);
				
				int w3=2;
				int cnc=0;
				
				// w3 is the boundary between the filled and unfilled parts. cnc becomes 1 when
				// less than 250 px remains to its right, which flips the hexagon so it extends 250
				// px leftwards from w3.
				if(doh<rash)
				{
					w3=w1;
					
					if((WidthRectangle-w1)<250)
					{
						cnc=1;
					}
				}
				
				if(doh>rash)
				{
					w3=w2+2;
					
					if((WidthRectangle-w2)<250)
					{
						cnc=1;
					}
				}
				
				int t_X=0;
				
				int z1_X=0;
				int z2_X=0;
				int z3_X=0;
				int z1_Y=0;
				int z2_Y=0;
				int z3_Y=0;
				
				int gg1_X=0;
				int gg2_X=0;
				int gg3_X=0;
				int gg1_Y=0;
				int gg2_Y=0;
				int gg3_Y=0;
				
				if(cnc==0)
				{
					z1_X=w3;
					z1_Y=m_Y+2+6+14;
					

					z2_X=w3+6;
					z2_Y=m_Y+2+14;

					z3_X=WidthRectangle-6;
					z3_Y=m_Y+2+14;
					

					gg1_X=WidthRectangle;
					gg1_Y=m_Y+8+14;
					

					gg2_X=WidthRectangle-6;
					gg2_Y=m_Y+14+14;

					gg3_X=w3+6;
					gg3_Y=m_Y+14+14;
					

					t_X=w3+6+(WidthRectangle-(w3+6))/2-15-15;
				}
				
				if(cnc==1)
				{
					z1_X=w3-250;
					z1_Y=m_Y+2+6+14;
					

					z2_X=w3-250;
					z2_Y=m_Y+2+14;

					z3_X=w3-6;
					z3_Y=m_Y+2+14;
					

					gg1_X=w3;
					gg1_Y=m_Y+8+14;
					

					gg2_X=w3-6;
					gg2_Y=m_Y+14+14;

					gg3_X=w3-250;
					gg3_Y=m_Y+14+14;
					

					t_X=z1_X+2;
				}

				Point tz1 = new Point(z1_X,z1_Y);
				Point tz2 = new Point(z2_X,z2_Y);
				Point tz3 = new Point(z3_X,z3_Y);
				Point tgg1 = new Point(gg1_X,gg1_Y);
				Point tgg2 = new Point(gg2_X,gg2_Y);
				Point tgg3 = new Point(gg3_X,gg3_Y);

				Point[] curvePointsm = {tz1, tz2, tz3, tgg1, tgg2, tgg3};
				
				g.FillPolygon(Brushes.LightBlue, curvePointsm);
				g.DrawPolygon(p_smlg, curvePointsm);

				double ttt=0;
				double kkk=0;
				string gggs="";
				
				// This is the share of the plan still remaining. Example: doh 200, rash 50 gives
				// 100-25 = 75%.
				if(doh>=rash)
				{
					if(doh>0)
					{
						ttt=doh/100;
					}
					
					if(ttt>0)
					{
						kkk=rash/ttt;
					}
					
					int ggg1=100-(int)kkk;
					gggs=" ("+ggg1.ToString()+"%) "+myL[213].ToString();
				}
				
				// This is the overshoot relative to the plan. Example: doh 100, rash 150 gives
				// ttt=1, kkk=150, ggg1=50%.
				if(doh<rash)
				{
					if(doh>0)
					{
						ttt=doh/100;
					}
					
					if(ttt>0)
					{
						kkk=rash/ttt;
					}
					
					int ggg1=(int)kkk-100;
					gggs=" ("+ggg1.ToString()+"%) "+myL[213].ToString();
				}

				string ss1=rr2.ToString("n",CultureInfo.InvariantCulture)+"  "+gggs;

				int i_X=t_X;
				int i_Y=z2_Y;
				
				Font drawFont = new Font("Tahoma", 8);
				SizeF strSize = g.MeasureString(ss1, drawFont);
			
				// The label is centred between the hexagon's upper-left corner z2_X and its
				// pointed end gg1_X.
				int i_X_X=z2_X+(gg1_X-z2_X)/2-(int)(strSize.Width)/2;
				
				i_X=i_X_X;
				
				SolidBrush drawBrush = new SolidBrush(Color.Black);
				g.DrawString(ss1, drawFont, drawBrush, i_X, i_Y);
			}

			// The third row (thistle hexagon across the whole bar) shows rr3, the larger of plan
			// and real, whenever the plan is positive.
			if(doh>0)
			{
				Pen p_gg1=new Pen(Color.Black, 1);
				
				int x1_X=m_X;
				int x1_Y=m_Y+30+6;

				int x2_X=m_X+6;
				int x2_Y=m_Y+30;

				int x3_X=WidthRectangle-6;
				int x3_Y=m_Y+30;
				

				int x4_X=WidthRectangle;
				int x4_Y=m_Y+30+6;

				int x5_X=WidthRectangle-6;
				int x5_Y=m_Y+30+12;

				int x6_X=m_X+6;
				int x6_Y=m_Y+30+12;

				Point tx1 = new Point(x1_X,x1_Y);
				Point tx2 = new Point(x2_X,x2_Y);
				Point tx3 = new Point(x3_X,x3_Y);
				Point tx4 = new Point(x4_X,x4_Y);
				Point tx5 = new Point(x5_X,x5_Y);
				Point tx6 = new Point(x6_X,x6_Y);

				Point[] curvePointss = {tx1, tx2, tx3, tx4, tx5, tx6};
				
				g.FillPolygon(Brushes.Thistle, curvePointss);
				g.DrawPolygon(p_gg1, curvePointss);

				double ttt=0;
				double kkk=0;
				string gggs="";

				if(doh>=rash)
				{
					gggs=" (100%) "+myL[33].ToString();
				}

				// When the real amount exceeds the plan, the percentage is real relative to plan.
				// Example: doh 100, rash 150 gives 150%.
				if(doh<rash && rash>0)
				{
					if(doh>0)
					{
						ttt=doh/100;
					}
					
					if(ttt>0)
					{
						kkk=rash/ttt;
					}

					int ggg1=(int)kkk;
					gggs=" ("+ggg1.ToString()+"%) "+myL[34].ToString();
				}

				string ss1=rr3.ToString("n",CultureInfo.InvariantCulture)+"  "+gggs;

				int i_X=x3_X;
				int i_Y=x3_Y;
				
				Font drawFont = new Font("Tahoma", 8);
				SizeF strSize = g.MeasureString(ss1, drawFont);
			
				int i_X_X=m_X+(WidthRectangle-m_X)/2-(int)(strSize.Width)/2;
				
				i_X=i_X_X;
				
				SolidBrush drawBrush = new SolidBrush(Color.Black);
				g.DrawString(ss1, drawFont, drawBrush, i_X, i_Y);
			}
			// Заливка прямоугольника и считывание последних параметров из файла. Конец.





			
			// Координаты и размер графика (статистика по месяцам)		
			int k_X=2;
			// The monthly strip is 4 px tall and sits at y=52, just below the top bar. It always
			// uses DohReal and RashReal, whatever NAkt is.
			int k_Y=HeightRectangle+8;//52
			
			int Width=ClientSize.Width-5;
			int Height=4;
			
			// Ручка и цвет заливки графика
			Pen pi=new Pen(Color.Black, 1);

			// Инициализация кисти для заливки прямоугольника.
			SolidBrush si = new SolidBrush(Color.White);
			
			// The expense colour is the background, so any part the green income fill does not
			// cover reads as the expense share.
			if(RashReal>0)
			{
				si = new SolidBrush(Color.LightCoral);
			}
			
			// Непосредственно график статистики
			Rectangle dct=new Rectangle(k_X,k_Y,Width,Height);
				
			
			g.FillRectangle(si, dct);
			g.DrawRectangle(pi, dct);
			// OK!
			
			// Серединка графика (статистика по месяцам)

			int wid=Width/2;
			// mid_X marks where income and expense would be equal. The yearly strip reuses it
			// because both strips have the same width.
			int mid_X=k_X+wid;

			
			// ok

			if(DohReal>0)
			{
				// The green width is income's share of income plus expense. Example: Width 400,
				// DohReal 300, RashReal 100 gives qqw=4, qws=75, asd=4, ccz=300, width2=301. With
				// no expense it fills the strip.
				int width2=0;
				// Линии (статистика по месяцам)
				if(RashReal>0)	// если расход больше 0
				{
					// узнаем долю процентов у Дохода
					double qqw=(DohReal+RashReal)/100;
					double qws=DohReal/qqw;
					double asd=(double)Width/100;
					double ccz=asd*qws;
						
					width2=k_X+(int)(ccz)-1;
				}
				else
				{
					width2=Width-1;
				}
				
				Rectangle ck=new Rectangle(k_X+1,k_Y+1,width2,Height-1);

				SolidBrush ci = new SolidBrush(Color.DarkSeaGreen);

				g.FillRectangle(ci, ck);
				
				// Отрезок разницы между доходом и расходом
				int raz_X=0;
				int raz_W=0;
				int raz_C=0;
				
				// The yellow segment joins the end of the green fill to the middle mark, showing
				// how far the split is from even. Continuing the example, width2 301 and mid_X 202
				// give raz_X=202, raz_W=102, raz_C=253. If width2 equals mid_X, raz_W stays 0.
				if(width2<mid_X)
				{
					raz_X=width2;
					raz_W=mid_X-width2;
				}
				
				if(width2>mid_X && RashReal>0)
				{
					raz_X=mid_X;
					raz_W=width2-mid_X+3;
				}
				
				raz_C=raz_X+raz_W/2;
				
				if(DohReal!=RashReal)
				{
					Rectangle rz=new Rectangle(raz_X,k_Y+1,raz_W,Height-1);
					
					SolidBrush cy = new SolidBrush(Color.Yellow);
					
					g.FillRectangle(cy, rz);
				}
				
				// Черточка посередине графика
				Pen pm=new Pen(Color.Black, 1);
				
				Point md1 = new Point(mid_X,k_Y-3);
				Point md2 = new Point(mid_X,k_Y+14);
				g.DrawLine(pm, md1, md2);
				
				if(DohReal>0 && RashReal>0 && DohReal!=RashReal)
				{
					int st_X=0;
					double raz=0;
					
					// raz_C left of the middle means expense is larger, so the label shows
					// RashReal-DohReal; right of it shows DohReal-RashReal. In the example,
					// raz_C=253 gives raz=200.
					if(raz_C<mid_X)
					{
						st_X=raz_C;
						raz=RashReal-DohReal;
					}
					
					if(raz_C>mid_X)
					{
						st_X=raz_C;
						raz=DohReal-RashReal;
					}
					
					Pen pr=new Pen(Color.Black, 1);
					
					// This draws an up-pointing arrow: a stroke from y=56 to y=66 plus two short
					// strokes forming the head at the top, labelled with the difference.
					Point st1 = new Point(st_X,HeightRectangle+12);
					Point st2 = new Point(st_X,k_Y+14);
					g.DrawLine(pr, st1, st2);
					
					Point st3 = new Point(st_X,HeightRectangle+12);
					Point st4 = new Point(st_X-4,k_Y+8);
					g.DrawLine(pr, st3, st4);
					
					Point st5 = new Point(st_X,HeightRectangle+12);
					Point st6 = new Point(st_X+4,k_Y+8);
					g.DrawLine(pr, st5, st6);
					
					string sr=raz.ToString("n",CultureInfo.InvariantCulture);
					
					Font drawFont = new Font("Tahoma", 8);
					SolidBrush drawBrush = new SolidBrush(Color.Black);
					g.DrawString(sr, drawFont, drawBrush, st_X+4, HeightRectangle+14);
				}
			}
			
			// A left-pointing arrowhead at the strip's left end is labelled with the monthly
			// income.
			if(DohReal>0)
			{
				Pen pk=new Pen(Color.Black, 1);
				
				Point zap1 = new Point(k_X,k_Y+10);
				Point zap2 = new Point(k_X+6,k_Y+10);

				g.DrawLine(pk, zap1, zap2);
				
				Point zap3 = new Point(k_X,k_Y+10);
				Point zap4 = new Point(k_X+4,k_Y+14);
				g.DrawLine(pk, zap3, zap4);
				
				Point zap5 = new Point(k_X,k_Y+10);
				Point zap6 = new Point(k_X+4,k_Y+6);
				g.DrawLine(pk, zap5, zap6);

				string s1=DohReal.ToString("n",CultureInfo.InvariantCulture);
				
				Font drawFont = new Font("Tahoma", 8);
				SolidBrush drawBrush = new SolidBrush(Color.Black);
				g.DrawString(s1, drawFont, drawBrush, k_X+10, HeightRectangle+12);
			}
			
			// A right-pointing arrowhead at x=Width carries the expense amount, right-aligned by
			// measuring the text first.
			if(RashReal>0)
			{
				Pen pk=new Pen(Color.Black, 1);
				
				Point zap1 = new Point(Width,k_Y+10);
				Point zap2 = new Point(Width-6,k_Y+10);
				g.DrawLine(pk, zap1, zap2);
				
				Point zap3 = new Point(Width,k_Y+10);
				Point zap4 = new Point(Width-4,k_Y+14);
				g.DrawLine(pk, zap3, zap4);
				
				Point zap5 = new Point(Width,k_Y+10);
				Point zap6 = new Point(Width-4,k_Y+6);
				g.DrawLine(pk, zap5, zap6);
				
				string s1=RashReal.ToString("n",CultureInfo.InvariantCulture);
				
				Font drawFont = new Font("Tahoma", 8);
				
				SizeF strSize = g.MeasureString(s1, drawFont);
				
				int widths=(int)(strSize.Width)+10;
						
				SolidBrush drawBrush = new SolidBrush(Color.Black);
				g.DrawString(s1, drawFont, drawBrush, Width-widths, HeightRectangle+14);
			}
			
			// Координаты и размер графика (сводный)		
			int dfas_X=2;
			// The yearly strip is anchored 47 px above the bottom of the client area, so it moves
			// with the form height.
			int dfas_Y=ClientSize.Height-47;
			
			int dfas_Width=ClientSize.Width-5;
			int dfas_Height=4;
			
			// Ручка и цвет заливки графика
			Pen psx=new Pen(Color.Black, 1);

			// Инициализация кисти для заливки прямоугольника.
			SolidBrush gv = new SolidBrush(Color.White);
			
			if(RashRealYear>0)
			{
				gv = new SolidBrush(Color.LightCoral);
			}
			
			// Непосредственно график статистики
			Rectangle hhj=new Rectangle(dfas_X,dfas_Y,dfas_Width,dfas_Height);
				
			
			g.FillRectangle(gv, hhj);
			g.DrawRectangle(psx, hhj);
			// OK!

			if(DohRealYear>0)
			{
				// This uses the same share calculation as the monthly strip, but with DohRealYear
				// and RashRealYear.
				int width2=0;
				// Линии (сводный график)
				if(RashRealYear>0)	// если расход больше 0
				{
					// узнаем долю процентов у Дохода
					double qqw=(DohRealYear+RashRealYear)/100;
					double qws=DohRealYear/qqw;
					
					double asd=(double)dfas_Width/100;
					double ccz=asd*qws;
						
					width2=dfas_X+(int)(ccz)-1;
				}
				else
				{
					width2=dfas_Width-1;
				}
				
				Rectangle ckd=new Rectangle(dfas_X+1,dfas_Y+1,width2,dfas_Height-1);

				SolidBrush ciq = new SolidBrush(Color.DarkSeaGreen);

				g.FillRectangle(ciq, ckd);
			}
			
			if(DohRealYear>0)
			{
				Pen pkd=new Pen(Color.Black, 1);
				
				Point dq1 = new Point(dfas_X,dfas_Y+10);
				Point dq2 = new Point(dfas_X+6,dfas_Y+10);
				g.DrawLine(pkd, dq1, dq2);
				
				Point zap3 = new Point(dfas_X,dfas_Y+10);
				Point zap4 = new Point(dfas_X+4,dfas_Y+14);
				g.DrawLine(pkd, zap3, zap4);
				
				Point zap5 = new Point(dfas_X,dfas_Y+10);
				Point zap6 = new Point(dfas_X+4,dfas_Y+6);
				g.DrawLine(pkd, zap5, zap6);

				string s1=DohRealYear.ToString("n",CultureInfo.InvariantCulture)+" - "+myL[90].ToString();
				
				Font drawFont = new Font("Tahoma", 8);
				SolidBrush drawBrush = new SolidBrush(Color.Black);
				g.DrawString(s1, drawFont, drawBrush, dfas_X+10, dfas_Y+4);
			}
			
			if(RashRealYear>0)
			{
				Pen pdf=new Pen(Color.Black, 1);
				
				Point zapq1 = new Point(dfas_Width,dfas_Y+10);
				Point zapq2 = new Point(dfas_Width-6,dfas_Y+10);
				g.DrawLine(pdf, zapq1, zapq2);
				
				Point zap3 = new Point(dfas_Width,dfas_Y+10);
				Point zap4 = new Point(dfas_Width-4,dfas_Y+14);
				g.DrawLine(pdf, zap3, zap4);
				
				Point zap5 = new Point(dfas_Width,dfas_Y+10);
				Point zap6 = new Point(dfas_Width-4,dfas_Y+6);
				g.DrawLine(pdf, zap5, zap6);
				
				string s1=myL[91].ToString()+" - "+RashRealYear.ToString("n");
				
				Font drawFont = new Font("Tahoma", 8);
				
				SizeF strSize = g.MeasureString(s1, drawFont);
				
				int widths=(int)(strSize.Width)+10;
						
				SolidBrush drawBrush = new SolidBrush(Color.Black);
				g.DrawString(s1, drawFont, drawBrush, dfas_Width-widths, dfas_Y+4);
			}
			
			// The balance DohRealYear-RashRealYear is centred on the middle tick and is negative
			// when yearly expense is larger.
			if(RashRealYear>0 || DohRealYear>0)
			{
				// Черточка, что доход равен расходу
				Pen pdfs=new Pen(Color.Black, 1);
				Point mnb = new Point(mid_X,dfas_Y);
				Point rty = new Point(mid_X,dfas_Y+4);
				g.DrawLine(pdfs, mnb, rty);
				
				double g1=DohRealYear-RashRealYear;
				string s2=myL[89].ToString()+": "+g1.ToString("n",CultureInfo.InvariantCulture);
				
				Font drawFont = new Font("Tahoma", 8);
				
				SizeF strSize = g.MeasureString(s2, drawFont);
				
				int widths=(int)(strSize.Width)/2;
						
				SolidBrush drawBrush = new SolidBrush(Color.Black);
				g.DrawString(s2, drawFont, drawBrush, mid_X-widths, dfas_Y+4);
			}
			


            // Освобождение ресурсов (формы)
			g=null;
		}

        void MainFormResize(object sender, EventArgs e)
		{
			// Every coordinate in MainFormPaint comes from ClientSize, so the whole form is
			// invalidated on resize.
			Invalidate();
		}
		
		void TabControl1SelectedIndexChanged(object sender, EventArgs e)
		{
			// The handler acts only when NGod is not negative. The selected tab index becomes
			// NMes, which ZapHistory uses as the second index of its XML path.
			if(NGod>-1)
			{
				timer1.Enabled=false;
				k.Visible=false;
				
				NMes=tabControl1.SelectedIndex;
				
				ListVid();
			}
		}
		
		void Button1Click(object sender, EventArgs e)
		{
			if(NGod>-1)
			{
				// NAkt flips between 0 and 1, and any value other than 0 becomes 0. NAkt picks the
				// plan/real pair drawn in MainFormPaint and the third index of the XML path in
				// ZapHistory.
				if(NAkt==0)
				{
					NAkt=1;
				}
				else
				{
					NAkt=0;
				}

				timer1.Enabled=false;
				k.Visible=false;

				ListVid();
			}
		}

		void ZapHistory(object sender, System.EventArgs e)
		{
			// The current indices are captured here. The path below runs from the root's first
			// child through NGod, NMes and NAkt to the selected item's Tag.
			int n1=NGod;
			int n2=NMes;
			int n3=NAkt;

			int selll=listView1.Items.Count;
			
			if(selll>0)
			{
				int se=listView1.SelectedItems.Count;
				
				if(se==1)
				{
					string selectt=listView1.SelectedItems[0].Tag.ToString();
					
					// An item tagged "+" is skipped. Any other Tag must parse as an integer child
					// index, or int.Parse throws.
					if(selectt!="+")
					{
						
						int select=int.Parse(selectt);
						
						History hs = new History();
						ArrayList myPR = new ArrayList();

						// The eight column captions are myL[95] to myL[102], one for each list a1N
						// to a8N.
						for(int x=95; x<103; x++)
						{
							myPR.Add(myL[x].ToString());
						}

						hs.colonN=myPR;
						
						myPR = null;
						
						// Every level is indexed by position, so the XML child order must match
						// these indices. Attribute 2 of the entry becomes the dialog title.
						XmlNode nd=doc.DocumentElement.ChildNodes[0].ChildNodes[n1].ChildNodes[n2].ChildNodes[n3].ChildNodes[select];
						
						hs.Text=nd.Attributes[2].Value;

						if(nd.HasChildNodes)
						{
							ArrayList myAU = new ArrayList();
							
							// myAU holds the fourteen captions myL[16] to myL[29], indexed by
							// numbers stored in "mov" attributes.
							for(int j=16; j<30; j++)
							{
								myAU.Add(myL[j]);
							}
							
							int vix1=nd.ChildNodes.Count;
							
							for(int s=0; s<vix1; s++)
							{
								// A "histoty" child copies its first eight attributes by position
								// into the eight columns. Children with names other than this and
								// "mov" are ignored.
								if(nd.ChildNodes[s].Name.ToString()=="histoty")
								{
									hs.a1N.Add(nd.ChildNodes[s].Attributes[0].Value);
									hs.a2N.Add(nd.ChildNodes[s].Attributes[1].Value);
									hs.a3N.Add(nd.ChildNodes[s].Attributes[2].Value);
									hs.a4N.Add(nd.ChildNodes[s].Attributes[3].Value);
									hs.a5N.Add(nd.ChildNodes[s].Attributes[4].Value);
									hs.a6N.Add(nd.ChildNodes[s].Attributes[5].Value);
									hs.a7N.Add(nd.ChildNodes[s].Attributes[6].Value);
									hs.a8N.Add(nd.ChildNodes[s].Attributes[7].Value);
								}
								else if(nd.ChildNodes[s].Name.ToString()=="mov")
								{
									// A "mov" row fills only the first and fourth columns and adds
									// empty strings to the rest, so all eight lists stay the same
									// length. Attributes 1 and 3 index myAU and are shown with
									// attributes 2 and 4 after the captions myL[111] and myL[112].
									hs.a1N.Add(nd.ChildNodes[s].Attributes[0].Value);
									hs.a2N.Add("");
									
									string vido=myL[111].ToString()+": "+myAU[int.Parse(nd.ChildNodes[s].Attributes[1].Value)]+"/"+nd.ChildNodes[s].Attributes[2].Value+" "+myL[112].ToString()+": "+myAU[int.Parse(nd.ChildNodes[s].Attributes[3].Value)]+"/"+nd.ChildNodes[s].Attributes[4].Value;
									
									hs.a3N.Add("");
									hs.a4N.Add(vido);
									hs.a5N.Add("");
									hs.a6N.Add("");
									hs.a7N.Add("");
									hs.a8N.Add("");
								}
							}
							
							myAU = null;
						}

						// The dialog is modal. It is disposed after it closes, and then a full
						// garbage collection is forced, including pending finalizers.
						hs.ShowDialog();
						hs.Dispose();
						hs = null;

						GC.Collect();
						GC.WaitForPendingFinalizers();
						GC.Collect();
					}
				}
			}
		}
	}
}
