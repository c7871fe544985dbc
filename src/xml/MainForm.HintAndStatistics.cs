/*
 * Shows a hover hint for list entries and opens statistics dialogs, all reading the XML document
 * along the path root, first child, year NGod, month NMes, section NAkt, entry. Mouse moves over
 * the list or over the hint store the point in mk and call MouseMoveList, which fills the hint
 * control k from the hovered entry and restarts timer1, so Timer1Tick hides the hint after vrem
 * seconds without movement. When porog is 1 the hint also gets a twelve-month series from Ballon,
 * which reads the fields namz and ico that MouseMoveList sets first and writes its sums to M. The
 * statistics handlers sum the amount attribute over the twelve month nodes of the year and pass
 * the totals, labels from myL and icons to their dialogs. The menu popup handlers enable some
 * items when the list has rows and others only when exactly one row with a numeric tag is
 * selected.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml;
using System.Globalization;
using Microsoft.Win32;
using System.Collections;
using System.Threading;

namespace xml
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Shows, moves or hides the hint k for the point mk. Moving onto an entry other than n1
		/// refills the hint, and moving within the same entry only repositions it and restarts the
		/// timer. A row tagged "+", no row under the pointer, or podsk other than 1 hides the hint
		/// and sets n1 to -5, so the next entry counts as new.
		/// </summary>
		public void MouseMoveList()
		{
			ListViewItem y=listView1.GetItemAt(mk.X,mk.Y);
			if(podsk==1 && y!=null)
			{
				int m=y.Index;
				if (m==-1) n1=-5;
				if (y!=null)
				{
					// Entry rows carry the child index of their XML node as Tag, and "+" marks a
					// row that is not looked up in the document.
					string index0=y.Tag.ToString();
					if (index0!="+")
					{
						int ind2=int.Parse(index0);
						// n1 holds the index last shown, so only a move onto another entry
						// rebuilds the hint.
						if (ind2!=n1)
						{
							int ww=listView1.Width;
							int hh=listView1.Height;
							int xp,yp;
							// The hint flips to the left of the pointer when X is within 260
							// pixels of the right edge, and above it when Y is within 75 of the
							// bottom; for example, width 600 and X 400 fail 400 < 340, so xp =
							// 145.
							if (mk.X<ww-260) xp=mk.X+5; else xp=mk.X-255;
							if (mk.Y>hh-75) yp=mk.Y-75; else yp=mk.Y+5;
							k.Location=new Point(xp,yp);
							// Shown before it is parented: under Mono a hidden child of the list
							// is stacked beneath the list's own rows and never seen.
							k.Visible=true;
							k.Parent=listView1;
							// Attributes are read by position: 2 is the text shown as namN, 5 the
							// value matched as ico, and 3 and 4 are the amounts Sum and Doh.
							XmlNode x0=doc.DocumentElement.ChildNodes[0].ChildNodes[NGod].ChildNodes[NMes].ChildNodes[NAkt].ChildNodes[ind2];
							namz=x0.Attributes[2].Value;
							ico=x0.Attributes[5].Value;
							double Sum=double.Parse(x0.Attributes[3].Value,CultureInfo.InvariantCulture);
							double Doh=double.Parse(x0.Attributes[4].Value,CultureInfo.InvariantCulture);
							x0=null;
							// With porog 1 the hint is switched to its graph mode (graf 1) and
							// receives the monthly series that Ballon computes.
							if (porog==1) 
							{
								k.graf=1;
								t=new Thread(new ThreadStart(Ballon));
								t.Name="ballons";
								t.Start();
								// The sum is waited for, so no two workers share namz, ico and M.
								t.Join();
							}
							else k.graf=0;
							k.namN=namz;
							k.m=NMes;
							// Both branches give otk = Doh/Sum*100; for example, Sum 200 and Doh
							// 50 give 50/2 = 25, and Sum 100 and Doh 150 give 50/1+100 = 150.
							double otk=0;
							if (Sum>=Doh)
							{
								double Razn2=Sum/100;
								otk=Doh/Razn2;
							}
							else 
							{
								double Razn2=Sum/100;
								double Razn1=Doh-Sum;
								otk=Razn1/Razn2+100;
							}
							int ss;
							// A zero or negative Sum shows 0 instead of the division result, and
							// the cast truncates, so 24.9 becomes 24.
							if (Sum>0) ss=(int)otk; else ss=0;
							k.st0N=myL[126].ToString();
							k.st1N=myL[127].ToString();
							k.dlN=ss;
							// proil is Doh as a percent of the section total, DohReal for section
							// 0 and RashReal for section 1; for example, DohReal 4000 gives ne 40,
							// and Doh 1000 then gives 25.
							double ne=0;
							if (NAkt==0) ne=DohReal/100;
							if (NAkt==1) ne=RashReal/100;
							double proil=0;
							if (Doh>0) proil=Doh/ne; else proil=0;
							k.dlN2=(int)proil;
							k.st2N=myL[128].ToString();
							k.Invalidate();
							// Disabling the timer before setting the interval restarts the
							// countdown, so the hint stays up for vrem seconds after the last
							// move.
							timer1.Enabled=false;
							timer1.Interval=vrem*1000;
							timer1.Enabled=true;
							n1=ind2;
							mov=1;
						}
						else 
						{
							// Same entry as before: the hint only follows the pointer and its
							// timer is restarted, with no refill.
							if (ind2==n1)
							{
								int ww=listView1.Width;
								int hh=listView1.Height;
								int xp,yp;
								if (mk.X<ww-260) xp=mk.X+5; else xp=mk.X-255;
								if (mk.Y>hh-75) yp=mk.Y-75; else yp=mk.Y+5;
								k.Location=new Point(xp,yp);
								timer1.Enabled=false;
								timer1.Interval=vrem*1000;
								timer1.Enabled=true;
								mov=1;
							}
						}
					}
					else
					{
						// A row tagged "+" hides the hint and drops its strings.
						n1=-5;
						k.Visible=false;
						t=null; 
						GC.Collect();
						GC.WaitForPendingFinalizers();
						GC.Collect();
						k.Parent=null;
						k.nam=null;
						k.st0=null;
						k.st1=null;
						k.st2=null;
					}
					index0=null;
				}
				else
				{
					n1=-5;
					k.Visible=false;
					t=null; 
					GC.Collect();
					GC.WaitForPendingFinalizers();
					GC.Collect();
					k.Parent=null;
					k.nam=null;
					k.st0=null;
					k.st1=null;
					k.st2=null;
				}
				y=null;
			}
			else
			{
				// No row under the pointer, or hints are off: the hint is hidden and the timer
				// stopped, so it does not fire later.
				n1=-5;
				k.Visible=false;
				k.Parent=null;
				k.nam=null;
				k.st0=null;
				k.st1=null;
				k.st2=null;
				timer1.Enabled=false;
				GC.Collect();
				GC.WaitForPendingFinalizers();
				GC.Collect();
			}
		}
		void ListView1MouseMove(object sender, MouseEventArgs e)
		{
			mk.X=e.X;
			mk.Y=e.Y;
			MouseMoveList();
		}
		/// <summary>
		/// Handles moves over the hint itself. Its local coordinates are shifted by k.Left and
		/// k.Top into list coordinates, which matches because k is parented to listView1 while
		/// shown, so the hint keeps tracking when the pointer slides onto it.
		/// </summary>
		void MouseMoveList2 (object sender, MouseEventArgs e)
		{
			mk.X=e.X+k.Left;
			mk.Y=e.Y+k.Top;
			MouseMoveList();
		}
		/// <summary>
		/// Fires vrem seconds after the last move that showed or moved the hint, hides it and
		/// disables itself, so it fires once per showing.
		/// </summary>
		void Timer1Tick(object sender, System.EventArgs e)
		{
			k.Visible=false;
			k.Parent=null;
			k.nam=null;
			k.st0=null;
			k.st1=null;
			k.st2=null;
			timer1.Enabled=false;
			GC.Collect();
			GC.WaitForPendingFinalizers();
			GC.Collect();
		}
		/// <summary>
		/// Totals attribute 4 per value of attribute 5 over all twelve months of year NGod, with
		/// section 0 going into dani/gru and section 1 into danr/grur. Each pair is parallel lists
		/// in first-seen order; for example, groups 3, 5, 3 with amounts 10, 20, 5 give gru [3, 5]
		/// and dani [15, 20].
		/// </summary>
		public void StatZapGroupYear(object sender, System.EventArgs e)
		{
			int n=NGod;
			if (n!=-1)
			{
				XmlNode God=doc.DocumentElement.ChildNodes[0].ChildNodes[NGod];
				string titG=God.Attributes[0].Value;
				ArrayList dani=new ArrayList();
				ArrayList gru=new ArrayList();
				ArrayList danr=new ArrayList();
				ArrayList grur=new ArrayList();
				for (int i=0;i<12;i++)
				{
					int m1=God.ChildNodes[i].ChildNodes[0].ChildNodes.Count;
					for (int j=0;j<m1;j++)
					{
						int gr=int.Parse(God.ChildNodes[i].ChildNodes[0].ChildNodes[j].Attributes[5].Value);
						double su=double.Parse(God.ChildNodes[i].ChildNodes[0].ChildNodes[j].Attributes[4].Value,CultureInfo.InvariantCulture);
						int hh=-1;
						int gn=gru.Count;
						// A linear search finds the group's slot, and -1 means the group is new
						// and gets appended.
						for (int g=0;g<gn;g++)
						{
							int mm=(int)gru[g];
							if (mm==gr) {hh=g; break;}
						}
						if (hh<0) { dani.Add(su); gru.Add(gr); }
						else dani[(int)hh]=(double)dani[(int)hh]+su;
					}
					m1=God.ChildNodes[i].ChildNodes[1].ChildNodes.Count;
					for (int j=0;j<m1;j++)
					{
						int gr=int.Parse(God.ChildNodes[i].ChildNodes[1].ChildNodes[j].Attributes[5].Value);
						double su=double.Parse(God.ChildNodes[i].ChildNodes[1].ChildNodes[j].Attributes[4].Value,CultureInfo.InvariantCulture);
						int hh=-1;
						int gn=grur.Count;
						for (int g=0;g<gn;g++)
						{
							int mm=(int)grur[g];
							if (mm==gr) {hh=g; break;}
						}
						if (hh>=0) danr[(int)hh]=(double)danr[(int)hh]+su;
						else { danr.Add(su); grur.Add(gr); }
					}
				}
				StatZapGroupYearF f=new StatZapGroupYearF();
				int n2=gru.Count;
				// Each group number is used as an icon index, into imageList1 here and imageList2
				// below, falling back to icon 0 when out of range, so icons line up with the
				// totals by position.
				for (int i=0;i<n2;i++)
				{
					int mm=(int)gru[i];
					if (mm>=imageList1.Images.Count) mm=0;
					f.plus_ris.Images.Add(imageList1.Images[mm]);
				}
				n2=grur.Count;
				for (int i=0;i<n2;i++)
				{
					int mm=(int)grur[i];
					if (mm>=imageList2.Images.Count) mm=0;
					f.minus_ris.Images.Add(imageList2.Images[mm]);
				}
				f.a1=dani;
				f.a2=danr;
				f.t1=titG;
				f.t2=myL[179].ToString();
				if (f.ShowDialog()==DialogResult.OK)
				{
					f.Dispose();
					f=null;
					GC.Collect();
					GC.WaitForPendingFinalizers();
					GC.Collect();
				}
				God=null;
			}
		}
		/// <summary>
		/// Passes the two per-month totals stored on each month node, attributes 0 and 1, for all
		/// twelve months of the year, together with the month names myL[16] to myL[27].
		/// </summary>
		public void StatMesYear(object sender, System.EventArgs e)
		{
			int n=NGod;
			if (n!=-1)
			{
				XmlNode God=doc.DocumentElement.ChildNodes[0].ChildNodes[NGod];
				string titG=God.Attributes[0].Value;
				ArrayList p=new ArrayList();
				// The lists are filled with placeholders so the indexed assignments below have
				// slots; all twelve slots are overwritten.
				for (int i=0;i<12;i++) p.Add("0");
				ArrayList p2=new ArrayList();
				for (int i=0;i<12;i++) p2.Add("0");
				for (int i=0;i<12;i++)
				{
					double pp=double.Parse(God.ChildNodes[i].Attributes[0].Value,CultureInfo.InvariantCulture);
					double pp2=double.Parse(God.ChildNodes[i].Attributes[1].Value,CultureInfo.InvariantCulture);
					p[i]=pp;
					p2[i]=pp2;
				}
				StatMesYearF f=new StatMesYearF();
				f.plusa=p;
				f.minusa=p2;
				p=null;
				p2=null;
				ArrayList mes=new ArrayList();
				for (int i=16;i<=27;i++) mes.Add(myL[i]);
				f.mes=mes;
				mes=null;
				f.sumka=myL[44].ToString();
				f.zap=myL[178].ToString();
				f.t1=myL[90].ToString();
				f.t2=myL[91].ToString();
				f.t3=myL[89].ToString();
				f.tit=titG;
				if (f.ShowDialog()==DialogResult.OK)
				{
					f.Dispose();
					f=null;
					GC.Collect();
					GC.WaitForPendingFinalizers();
					GC.Collect();
				}
				God=null;
			}
		}
		/// <summary>
		/// Sums, per month of the year, the entries in the active section that share the selected
		/// entry's group.
		/// </summary>
		public void StatGroupMesYear(object sender, System.EventArgs e)
		{
			// This local k is the section index and hides the hint field k inside this method.
			int k=NAkt;
			int er=0;
			int n0=listView1.Items.Count;
			if (n0>0)
			{
				int c0=listView1.SelectedItems.Count;
				if (c0==1)
				{
					string index0=listView1.SelectedItems[0].Tag.ToString();
					int ind2=-1;
					if (index0!="+") ind2=int.Parse(index0); 
					if(ind2>=0)
					{
						XmlNode x0=doc.DocumentElement.ChildNodes[0].ChildNodes[NGod].ChildNodes[NMes].ChildNodes[NAkt].ChildNodes[ind2];
						string gr=x0.Attributes[5].Value;
						x0=null;
						ArrayList p=new ArrayList();
						// Each p[i] starts as the string "0" and becomes a running double total
						// once month i has a match; months with no match stay "0".
						for (int i=0;i<12;i++) p.Add("0");
						XmlNode God=doc.DocumentElement.ChildNodes[0].ChildNodes[NGod];
						for (int i=0;i<12;i++)
						{
							XmlNode Mes=God.ChildNodes[i].ChildNodes[k];
							int n2=Mes.ChildNodes.Count;
							for (int j=0;j<n2;j++)
							{
								string gr2=Mes.ChildNodes[j].Attributes[5].Value;
								if (gr2==gr)
								{
									double s1=double.Parse(p[i].ToString(),CultureInfo.InvariantCulture);
									double s2=double.Parse(Mes.ChildNodes[j].Attributes[4].Value.ToString(),CultureInfo.InvariantCulture);	
									double ss=s1+s2;
									p[i]=ss;
								}
							}
						}
						God=null;

						StatGroupMesYearF f=new StatGroupMesYearF();
						f.ch=p;
						p=null;
						ArrayList mes=new ArrayList();
						for (int i=16;i<=27;i++) mes.Add(myL[i]);
						f.mes=mes;
						f.activ=k;
						// The group value is also the icon index, into imageList1 for section 0
						// and imageList2 for section 1, each falling back to icon 0 when out of
						// range.
						int pp=int.Parse(gr);
						if (pp>=imageList1.Images.Count) pp=0;
						Image im=imageList1.Images[pp];
						if (k==1) 
						{
							if (pp>=imageList2.Images.Count) pp=0;
							im=imageList2.Images[pp];
						}
						f.pictureBox1.Image=im;
						// The dialog title is whatever text status bar panel 4 shows.
						f.tit=statusBar1.Panels[4].Text;
						f.zap=myL[82].ToString();
						f.sumka=myL[44].ToString();
						if (f.ShowDialog()==DialogResult.OK)
						{
							f.Dispose();
							f=null;
							GC.Collect();
							GC.WaitForPendingFinalizers();
							GC.Collect();
						}
					}
					else er=1;
				}
				else er=1;
			}
			else er=1;
			// Reached when the list is empty, when not exactly one row is selected, or when the
			// selected row is tagged "+".
			if(er==1)
			{
				string m1=myL[182].ToString();
				string m2=myL[181].ToString();
				MessageBox.Show(m1,m2,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}
		/// <summary>
		/// Works like StatGroupMesYear but for one entry. A Yes answer matches entries by
		/// attributes 2 and 5; No also requires attribute 8 to match, so No gives equal or smaller
		/// monthly totals.
		/// </summary>
		public void StatZapMesYear(object sender, System.EventArgs e)
		{
			int k=NAkt;
			int er=0;
			int n0=listView1.Items.Count;
			if (n0>0)
			{
				int c0=listView1.SelectedItems.Count;
				if (c0==1)
				{
					string index0=listView1.SelectedItems[0].Tag.ToString();
					int ind2=-1;
					if (index0!="+") ind2=int.Parse(index0); 
					if(ind2>=0)
					{
						int var=0;
						DialogResult btn;
						string qq=myL[184].ToString();
						string caz=myL[86].ToString();
						// The question is asked before any XML is read, and its answer picks both
						// the match rule and the label suffix.
						btn=MessageBox.Show(qq,caz,MessageBoxButtons.YesNo,MessageBoxIcon.Question); 
						if (btn==DialogResult.Yes) var=1; 
						XmlNode x0=doc.DocumentElement.ChildNodes[0].ChildNodes[NGod].ChildNodes[NMes].ChildNodes[NAkt].ChildNodes[ind2];
						string na=x0.Attributes[2].Value;
						string gr=x0.Attributes[5].Value;
						string ko=x0.Attributes[8].Value;
						x0=null;
						ArrayList p=new ArrayList();
						for (int i=0;i<12;i++) p.Add("0");
						XmlNode God=doc.DocumentElement.ChildNodes[0].ChildNodes[NGod];
						for (int i=0;i<12;i++)
						{
							XmlNode Mes=God.ChildNodes[i].ChildNodes[k];
							int n2=Mes.ChildNodes.Count;
							for (int j=0;j<n2;j++)
							{
								string na2=Mes.ChildNodes[j].Attributes[2].Value;
								string gr2=Mes.ChildNodes[j].Attributes[5].Value;
								string ko2=Mes.ChildNodes[j].Attributes[8].Value;
								if (var==1)
								{
									if (na2==na && gr2==gr)
									{
										double s1=double.Parse(p[i].ToString(),CultureInfo.InvariantCulture);
										double s2=double.Parse(Mes.ChildNodes[j].Attributes[4].Value.ToString(),CultureInfo.InvariantCulture);	
										double ss=s1+s2;
										p[i]=ss;
									}
								}
								else if (var==0)
								{
									if (na2==na && gr2==gr && ko2==ko)
									{
										double s1=double.Parse(p[i].ToString(),CultureInfo.InvariantCulture);
										double s2=double.Parse(Mes.ChildNodes[j].Attributes[4].Value.ToString(),CultureInfo.InvariantCulture);	
										double ss=s1+s2;
										p[i]=ss;
									}
								}
							}
							Mes=null;
						}
						God=null;

						StatZapMesYearF f=new StatZapMesYearF();
						f.ch=p;
						ArrayList mes=new ArrayList();
						for (int i=16;i<=27;i++) mes.Add(myL[i]);
						f.mes=mes;
						mes=null;
						f.activ=k;
						f.tit=statusBar1.Panels[4].Text+" / "+na;
						string qqq="";
						if (var==1) qqq=myL[185].ToString(); else qqq=myL[186].ToString();
						f.zap=myL[82].ToString()+" - "+qqq;
						f.sumka=myL[44].ToString();
						if (f.ShowDialog()==DialogResult.OK)
						{
							f.Dispose();
							f=null;
							GC.Collect();
							GC.WaitForPendingFinalizers();
							GC.Collect();
						}
						p=null;
					}
					else er=1;
				}
				else er=1;
			}
			else er=1;
			if(er==1)
			{
				string m1=myL[182].ToString();
				string m2=myL[181].ToString();
				MessageBox.Show(m1,m2,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}
		/// <summary>
		/// Opens the dialog on the file filebase rather than on the loaded document; when it
		/// returns OK, doc is reloaded from that file so later reads see the file as the dialog
		/// left it.
		/// </summary>
		public void RedValutZap(object sender, System.EventArgs e)
		{
			RedValutZapF f=new RedValutZapF();
			f.fileN=filebase;
			f.actionN=1;
			f.Text=myL[156].ToString();
			f.dbN=myL[157].ToString();
			f.pb=myL[158].ToString();
			f.nz=myL[159].ToString();
			f.szN=myL[160].ToString();
			f.a1N=myL[161].ToString();
			f.a2N=myL[162].ToString();
			f.ibN=myL[163].ToString();
			f.nz2=myL[164].ToString();
			f.pb2=myL[165].ToString();
			f.pb3=myL[166].ToString();
			if (f.ShowDialog()==DialogResult.OK)
			{
				doc.Load(filebase);
				GC.Collect();
				GC.WaitForPendingFinalizers();
				GC.Collect();
			}
			f.Dispose();
			f=null;
		}
		/// <summary>
		/// For each month of year NGod, sums attribute 4 of the entries in section NAkt whose
		/// attribute 2 equals namz and whose attribute 5 equals ico. The twelve totals go to M,
		/// which is handed to the hint. M[i] is reset per month, so a month with no match shows 0.
		/// </summary>
		public void Ballon()
		{
			XmlNode God2=doc.DocumentElement.ChildNodes[0].ChildNodes[NGod];
			for (int i=0;i<12;i++)
			{
				M[i]=0;
				int n10=God2.ChildNodes[i].ChildNodes[NAkt].ChildNodes.Count;
				for (int j=0;j<n10;j++)
				{
					string fioo=God2.ChildNodes[i].ChildNodes[NAkt].ChildNodes[j].Attributes[2].Value;
					double su=double.Parse(God2.ChildNodes[i].ChildNodes[NAkt].ChildNodes[j].Attributes[4].Value,CultureInfo.InvariantCulture);
					string icoo=God2.ChildNodes[i].ChildNodes[NAkt].ChildNodes[j].Attributes[5].Value;
					if (icoo==ico && fioo==namz) M[i]=M[i]+su;
					fioo=null;
					icoo=null;
				}
			}
			God2=null;
			k.N=M;
			k.Invalidate();
			GC.Collect();
			GC.WaitForPendingFinalizers();
			GC.Collect();
		}

		/// <summary>
		/// Items 3 and 5 of the second top-level menu need exactly one selected entry row, while
		/// item 6 only needs a non-empty list; disabling all three first resets them on every
		/// opening.
		/// </summary>
		private void EditMenuSelect(object sender, System.EventArgs e)
		{
			mainMenu1.MenuItems[1].MenuItems[3].Enabled=false;
			mainMenu1.MenuItems[1].MenuItems[5].Enabled=false;
			mainMenu1.MenuItems[1].MenuItems[6].Enabled=false;
			int n0=listView1.Items.Count;
			if (n0>0)
			{
				mainMenu1.MenuItems[1].MenuItems[6].Enabled=true;
				int c0=listView1.SelectedItems.Count;
				if (c0==1)
				{
					string index0=listView1.SelectedItems[0].Tag.ToString();
					int ind2=-1;
					if (index0!="+") ind2=int.Parse(index0);
					if (ind2>=0)
					{
						mainMenu1.MenuItems[1].MenuItems[3].Enabled=true;
						mainMenu1.MenuItems[1].MenuItems[5].Enabled=true;
					}
				}
			}
		}

		/// <summary>
		/// Applies the same rule to the context menu: items 7 and 10 need rows, and items 3, 4, 6
		/// and 9 need exactly one selected entry row.
		/// </summary>
		void ContextMenu1Popup(object sender, System.EventArgs e)
		{
			contextMenu1.MenuItems[3].Enabled=false;
			contextMenu1.MenuItems[4].Enabled=false;
			contextMenu1.MenuItems[6].Enabled=false;
			contextMenu1.MenuItems[9].Enabled=false;
			contextMenu1.MenuItems[7].Enabled=false;
			contextMenu1.MenuItems[10].Enabled=false;
			int n0=listView1.Items.Count;
			if (n0>0)
			{
				contextMenu1.MenuItems[7].Enabled=true;
				contextMenu1.MenuItems[10].Enabled=true;
				int c0=listView1.SelectedItems.Count;
				if (c0==1)
				{
					string index0=listView1.SelectedItems[0].Tag.ToString();
					int ind2=-1;
					if (index0!="+") ind2=int.Parse(index0);
					if (ind2>=0)
					{
						contextMenu1.MenuItems[3].Enabled=true;
						contextMenu1.MenuItems[4].Enabled=true;
						contextMenu1.MenuItems[6].Enabled=true;
						contextMenu1.MenuItems[9].Enabled=true;
					}
				}
			}
		}
	}
}

/// <summary>
/// A menu item that carries one integer through GodI.
/// </summary>
public class MenIt : MenuItem
{
	private int God;

	public int GodI 
	{
		get
		{
			return God;
		}
		set
		{
			God=value;
		}
	}
}

/// <summary>
/// A menu item that carries one string through LngI.
/// </summary>
public class MenLng : MenuItem
{
	private string Lng;

	public string LngI 
	{
		get
		{
			return Lng;
		}
		set
		{
			Lng=value;
		}
	}
}
