/*
 * Edits, deletes and clears entries of an XML document shown in listView1, saving the document to
 * filebase and rebuilding the list with ListVid after each change. Entries are reached through the
 * year, month and account indices NGod, NMes and NAkt under the first child of the document
 * element. The month node keeps a running total per account in attribute 0 (account 0) or
 * attribute 1 (account 1), and every change adjusts that total. Editing shows a ZapRedForm dialog
 * filled from the entry, writes back only the changed fields and appends a history element to the
 * entry.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;

namespace xml
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Edits the selected entry. It only runs with a non-empty list, exactly one selected row,
		/// and a row tag other than "+". A numeric tag is the entry's child index under the current
		/// account node.
		/// </summary>
		private void ZapRedaktor()
		{
			//*Редактировать запись

			int ng = this.NGod;
			int nm = this.NMes;
			int na = this.NAkt;
			int counllist = listView1.Items.Count;
			if(counllist>0)
			{
				int countselect = listView1.SelectedItems.Count;
				if(countselect==1)
				{
					// A tag of "+" marks a row that is not an entry, so indexzap stays -1 and
					// nothing happens; any other tag must be an integer, or Int32.Parse throws.
					string tagindex = listView1.SelectedItems[0].Tag.ToString();
					int indexzap = -1;
					if(tagindex!="+")
					{
						indexzap = Int32.Parse(tagindex);
					}
					if(indexzap>=0)
					{
						// node is the account node whose children are the entries; node1 is its
						// parent month node, which holds the account totals.
						XmlNode node = doc.DocumentElement.ChildNodes[0].ChildNodes[ng].ChildNodes[nm].ChildNodes[na];
						XmlNode node1 = doc.DocumentElement.ChildNodes[0].ChildNodes[ng].ChildNodes[nm];

						ZapRedForm zap = new ZapRedForm();
						ArrayList myTT = new ArrayList();
						// The fifteen strings at myL indices 47 through 61 become the dialog's myT
						// list.
						for(int a3 = 47;a3<=61;a3++)
						{
							myTT.Add(myL[a3].ToString());
						}
						zap.myT = myTT;
						zap.bolsh = myL[214].ToString();
						string statusR = node.ChildNodes[indexzap].Attributes[0].Value;
						string dayR = node.ChildNodes[indexzap].Attributes[1].Value;
						string nameR = node.ChildNodes[indexzap].Attributes[2].Value;
						string number1R = node.ChildNodes[indexzap].Attributes[3].Value;
						string number2R = node.ChildNodes[indexzap].Attributes[4].Value;
						zap.statusR = statusR;
						zap.dayR = dayR;
						zap.nameR = nameR;
						// Stored numbers use invariant culture, but ToString() here formats them
						// in the current culture, so "1234.5" shows as "1234,5" under a
						// comma-decimal culture.
						double dou1 = double.Parse(number1R,CultureInfo.InvariantCulture);
						string n1kon = (dou1).ToString();
						double dou2 = double.Parse(number2R,CultureInfo.InvariantCulture);
						string n2kon = (dou2).ToString();

						zap.number1R = n1kon;
						zap.number2R = n2kon;
						// The currency list starts with myL[82], followed by one "(rate) name"
						// item per child of the document element's third child, so dialog index 0
						// means no currency and index k maps to child k-1.
						ArrayList myV = new ArrayList();
						myV.Add(myL[82].ToString());
						XmlNode node2 = doc.DocumentElement.ChildNodes[2];
						if(node2.HasChildNodes)
						{
							int count2 = node2.ChildNodes.Count;
							int e2 = 0;
							for(;e2<count2;e2++)
							{
								string kon1 = "(" + node2.ChildNodes[e2].Attributes[1].Value + ") "
									+ node2.ChildNodes[e2].Attributes[0].Value;
								myV.Add(kon1);
							}//valuta
						}
						zap.valS = myV;
						myV = null;
						if(zap.ShowDialog()==DialogResult.OK)
						{
							// The timestamp is year-month-day hour:minute with no zero padding, so
							// minute 7 is written as "7", not "07".
							DateTime dt = DateTime.Now; 
							int day = dt.Day; 
							int mes = dt.Month; 
							int god = dt.Year; 
							int chas = dt.Hour; 
							int min = dt.Minute;
							string datavnes = god.ToString() + "-" + mes.ToString() + "-" + day.ToString()
								+ " " + chas.ToString()+ ":" + min.ToString();


							XmlNode nodeH = doc.DocumentElement.ChildNodes[0].ChildNodes[ng].ChildNodes[nm].ChildNodes[na].ChildNodes[indexzap];
							// All eight attributes are created in a fixed order (d, den, stat,
							// nam, akt, n1, n2, delt) so the code below can fill them by index 1
							// to 7; a field left empty was not changed.
							XmlElement nodeZ = doc.CreateElement("histoty");
							nodeZ.SetAttribute("d",datavnes);
							nodeZ.SetAttribute("den","");
							nodeZ.SetAttribute("stat","");
							nodeZ.SetAttribute("nam","");
							nodeZ.SetAttribute("akt","");
							nodeZ.SetAttribute("n1","");
							nodeZ.SetAttribute("n2","");
							nodeZ.SetAttribute("delt","");
							string Sakt = "";
							// Only accounts 0 and 1 have a total; for any other NAkt, Sakt stays
							// empty and double.Parse throws.
							if(NAkt==0)
							{
								Sakt = node1.Attributes[0].Value;
							}
							if(NAkt==1)
							{
								Sakt = node1.Attributes[1].Value;
							}
							double mySakt = double.Parse(Sakt,CultureInfo.InvariantCulture);
							// Each dialog value is compared with the value read before the dialog
							// opened, and only a difference is written to the entry and recorded
							// in the history element.
							if(zap.statusNew.ToString() != statusR)
							{
								node.ChildNodes[indexzap].Attributes[0].Value = zap.statusNew.ToString();
								nodeZ.Attributes[2].Value = zap.statusNew.ToString();
							}
							if(zap.dataNew.ToString() != dayR)
							{
								node.ChildNodes[indexzap].Attributes[1].Value = zap.dataNew.ToString();
								nodeZ.Attributes[1].Value = zap.dataNew.ToString();

							}
							if(zap.textNew != nameR)
							{
								node.ChildNodes[indexzap].Attributes[2].Value = zap.textNew;
								nodeZ.Attributes[3].Value = zap.textNew;
							}
							double zapnumber1 = double.Parse(number1R,CultureInfo.InvariantCulture);
							if(zap.summaNew != zapnumber1)
							{
								// The "n" format adds group separators and two decimals, so 1234.5
								// is stored as "1,234.50".
								node.ChildNodes[indexzap].Attributes[3].Value = zap.summaNew.ToString("n",CultureInfo.InvariantCulture);
								nodeZ.Attributes[5].Value = zap.summaNew.ToString("n",CultureInfo.InvariantCulture);
							}
							// In mode 0 the new value replaces attribute 4 and the month total
							// shifts by the difference: total 500, old 120, new 150 gives 500 -
							// 120 + 150 = 530.
							if(zap.regimNew==0)
							{
								if(zap.izmenenNew.ToString() != number2R)
								{
									 node.ChildNodes[indexzap].Attributes[4].Value = zap.izmenenNew.ToString("n",CultureInfo.InvariantCulture);
									nodeZ.Attributes[6].Value = zap.izmenenNew.ToString("n",CultureInfo.InvariantCulture);
									if(NAkt==0)
									{
										double dNumberOld = double.Parse(number2R,CultureInfo.InvariantCulture);
										double dObsh = double.Parse(node1.Attributes[0].Value.ToString(),CultureInfo.InvariantCulture);
										double rOst = dObsh - dNumberOld;
										double dNumberNew = rOst + zap.izmenenNew;
										node1.Attributes[0].Value = dNumberNew.ToString(CultureInfo.InvariantCulture);
									}
									if(NAkt==1)
									{
										double dNumberOld = double.Parse(number2R,CultureInfo.InvariantCulture);
										double dObsh = double.Parse(node1.Attributes[1].Value.ToString(),CultureInfo.InvariantCulture);
										double rOst = dObsh - dNumberOld;
										double dNumberNew = rOst + zap.izmenenNew;
										node1.Attributes[1].Value = dNumberNew.ToString(CultureInfo.InvariantCulture);
									}		
								}
							}
							// In mode 1 the amount plusminusNew is converted by the chosen
							// currency rate and then added to or subtracted from both the entry
							// value and the month total; valutaNew 0 keeps the rate at 1.
							if(zap.regimNew == 1)
							{
								double dNumberOld = double.Parse(number2R,CultureInfo.InvariantCulture);
								double valutOrg = 1.00;
								string valutOrgName = "";
								if(zap.valutaNew==0)
								{
									valutOrg = 1.00;
								}
								else
								{
									valutOrg = double.Parse(doc.DocumentElement.ChildNodes[2].ChildNodes[zap.valutaNew - 1].Attributes[1].Value,CultureInfo.InvariantCulture);
									valutOrgName = doc.DocumentElement.ChildNodes[2].ChildNodes[zap.valutaNew -1].Attributes[0].Value;
								}
								// Adding: with old value 100, amount 20 and rate 3, the entry
								// becomes 160 and the total rises by 60; delt records
								// "20*3(name)=60", or only "20" when the rate is 1.
								if(zap.plusNew==1)
								{
									nodeZ.Attributes[4].Value="+";
									if(valutOrg==1.00)
									{
										nodeZ.Attributes[7].Value = zap.plusminusNew.ToString(CultureInfo.InvariantCulture);
									}
									else
									{
										double sumPrice = zap.plusminusNew*valutOrg;
										nodeZ.Attributes[7].Value = zap.plusminusNew.ToString(CultureInfo.InvariantCulture)
											+"*" + valutOrg.ToString()+"(" + valutOrgName + ")="+ sumPrice.ToString();

									}
									double sumaOst = dNumberOld + zap.plusminusNew*valutOrg;
									node.ChildNodes[indexzap].Attributes[4].Value = sumaOst.ToString("n",CultureInfo.InvariantCulture);

									mySakt = mySakt + zap.plusminusNew*valutOrg;
									if(NAkt==0)
									{
										node1.Attributes[0].Value = mySakt.ToString("n",CultureInfo.InvariantCulture);
									}
									if(NAkt==1)
									{
										node1.Attributes[1].Value = mySakt.ToString("n",CultureInfo.InvariantCulture);
									}
								}
								// Subtracting: the entry is clamped to 0 when the result is zero
								// or below, and the total is clamped when negative, so old value
								// 50, amount 20 and rate 3 gives 0, not -10.
								if(zap.plusNew==0)
								{
									nodeZ.Attributes[4].Value="-";
									if(valutOrg==1.00)
									{
										nodeZ.Attributes[7].Value = zap.plusminusNew.ToString();
									}
									else
									{
										double sumPrice = zap.plusminusNew*valutOrg;
										nodeZ.Attributes[7].Value = zap.plusminusNew.ToString()
											+"*" + valutOrg.ToString()+"(" + valutOrgName + ")="+ sumPrice.ToString();
									}
									double sumaOst = dNumberOld - zap.plusminusNew*valutOrg;
									if(sumaOst<=0)
									{
										sumaOst = 0.00;
									}
									node.ChildNodes[indexzap].Attributes[4].Value = sumaOst.ToString("n",CultureInfo.InvariantCulture);

									mySakt = mySakt - (zap.plusminusNew*valutOrg);
									if(mySakt<0)
									{
										mySakt = 0.00;
									}
									if(NAkt==0)
									{
										node1.Attributes[0].Value = mySakt.ToString("n",CultureInfo.InvariantCulture);
									}
									if(NAkt==1)
									{
										node1.Attributes[1].Value = mySakt.ToString("n",CultureInfo.InvariantCulture);
									}
								}
							}
							// The history element is appended even when no field changed, so every
							// confirmed dialog leaves a record.
							nodeH.AppendChild(nodeZ);
							// After the save, ListVid rebuilds the rows, which clears the
							// selection; the loop below reselects the row whose tag matches the
							// edited index and scrolls it into view.
							doc.Save(filebase);
							//*Обновляем список записей
							ListVid();
							int e1 = 0;
							for(;e1<listView1.Items.Count;e1++)
							{
								if(listView1.Items[e1].Tag.ToString()==tagindex)
								{
									listView1.Focus();
									listView1.Items[e1].Selected=true;
									listView1.Items[e1].Focused=true;
									listView1.EnsureVisible(e1);
									break;
								}
							}
						}
						// The dialog is disposed whether it returned OK or not.
						zap.Dispose();
						zap = null;
						myTT = null;
						node2 = null;

					}
				}
			}

		}

		/// <summary>
		/// Menu or button handler that forwards to ZapRedaktor.
		/// </summary>
		void ZapRed(object obj,System.EventArgs ea)
		{
			ZapRedaktor();
		}


		/// <summary>
		/// Deletes the selected entry after confirmation, using the same selection rules as editing.
		/// </summary>
		private void ZapDelete()
		{
			//*Удаляем запись
			int ng = this.NGod;
			int nm = this.NMes;
			int na = this.NAkt;
			int counllist = listView1.Items.Count;
			if(counllist>0)
			{
				int countselect = listView1.SelectedItems.Count;
				if(countselect==1)
				{
					string tagindex = listView1.SelectedItems[0].Tag.ToString();
					int indexzap = -1;
					if(tagindex!="+")
					{
						indexzap = Int32.Parse(tagindex);
					}
					if(indexzap>=0)
					{
						DialogResult result1;
						// The confirmation caption and text come from myL[175] and myL[176];
						// nothing changes unless the user answers Yes.
						string caption1 = myL[175].ToString();
						string textmessage = myL[176].ToString();
						result1 = MessageBox.Show(textmessage,caption1,MessageBoxButtons.YesNo,MessageBoxIcon.Question);
						if(result1==DialogResult.Yes)
						{
							XmlNode node = doc.DocumentElement.ChildNodes[0].ChildNodes[ng].ChildNodes[nm].ChildNodes[na];
							XmlNode node1 = doc.DocumentElement.ChildNodes[0].ChildNodes[ng].ChildNodes[nm];
							//*Вычисляем сумму остатка
							double obshost = 0.00;
							// The entry's attribute 4 is subtracted from the account's month
							// total, which is clamped at 0: a total of 80 minus an entry of 100 is
							// stored as "0.00".
							double sumchild = double.Parse(node.ChildNodes[indexzap].Attributes[4].Value,CultureInfo.InvariantCulture);
							if(NAkt==0)
							{
								obshost = double.Parse(node1.Attributes[0].Value,CultureInfo.InvariantCulture);
								obshost = obshost-sumchild;
								if(obshost<0)
								{
									obshost = 0.00;
								}
								node1.Attributes[0].Value = obshost.ToString("n",CultureInfo.InvariantCulture);
							}
							if(NAkt==1)
							{
								obshost = double.Parse(node1.Attributes[1].Value,CultureInfo.InvariantCulture);
								obshost = obshost-sumchild;
								if(obshost<0)
								{
									obshost = 0.00;
								}
								node1.Attributes[1].Value = obshost.ToString("n",CultureInfo.InvariantCulture);
							}
							//*Вычисляем сумму остатка
							node.RemoveChild(node.ChildNodes[indexzap]);
							// The entry has already been removed, so this save writes both the new
							// total and the removal together.
							doc.Save(filebase);
							//*Обновляем список записей
							ListVid();
							node = null;
							node1 = null;
						}
					}
				}
			}
		}

		/// <summary>
		/// Handler that forwards to ZapDelete.
		/// </summary>
		void ZapDell(object obj,System.EventArgs ea)
		{
			ZapDelete();
		}


		/// <summary>
		/// Clears every entry of the current account in the current month; NGod &gt; -1 means a
		/// year is selected, but nm and na are not checked here.
		/// </summary>
		private void ZapDellAll(object obj,System.EventArgs ea)
		{
			//*Удаляем все записи в текущем месяце
			if(this.NGod>-1)
			{
				int ng = this.NGod;
				int nm = this.NMes;
				int na = this.NAkt;

				DialogResult result1;
				string caption1 = myL[78].ToString();
				string textmessage = myL[79].ToString();
				string textmessage2 = myL[80].ToString();
				result1 = MessageBox.Show(textmessage,caption1,MessageBoxButtons.YesNo,MessageBoxIcon.Question);
				if(result1==DialogResult.Yes)
				{
					XmlNode node = doc.DocumentElement.ChildNodes[0].ChildNodes[ng].ChildNodes[nm].ChildNodes[na];
					XmlNode node1 = doc.DocumentElement.ChildNodes[0].ChildNodes[ng].ChildNodes[nm];
					// XmlElement.RemoveAll also removes the account node's attributes, not only
					// its entry children.
					node.RemoveAll();
					// The total is reset to "0" for account 0 or 1; any other NAkt leaves both
					// totals unchanged.
					if(NAkt==0)
					{
						node1.Attributes[0].Value = "0";
					}
					if(NAkt==1)
					{
						node1.Attributes[1].Value = "0";
					}
					doc.Save(filebase);
					//*Обновляем список записей
					ListVid();
					// The information message (myL[80]) is shown only after the save and the list
					// rebuild have finished.
					MessageBox.Show(textmessage2,caption1,MessageBoxButtons.OK,MessageBoxIcon.Information);
					this.Invalidate();
				}
			}
		}

		/// <summary>
		/// Columns 1, 2, 4, 5 and 6 get fixed widths of 20, 50, 80, 80 and 80, and column 3 takes
		/// what remains: a list 800 pixels wide gives 800 - 22 - 50 - 250 - 12 = 466.
		/// </summary>
		private void TabRes()
		{
			//*Таблица
			int w1 = listView1.Width;
			columnHeader1.Width = 20;
			int columnHeader2Width = 50;
			columnHeader2.Width = 50;
			int ostaloswidth = w1 - 22 - columnHeader2Width;
			int wdiv3 = ostaloswidth-250-12;
			columnHeader3.Width = wdiv3;
			columnHeader4.Width = 80;
			columnHeader5.Width = 80;
			columnHeader6.Width = 80;



		}

		/// <summary>
		/// Recomputes the column widths whenever the list is resized.
		/// </summary>
		void ListView1Resize(object sender, System.EventArgs e)
		{
			//*Таблица
			TabRes();
		}

		/// <summary>
		/// Double-clicking a row opens the same editor as the edit command, with the same selection
		/// rules.
		/// </summary>
		void ListView1DoubleClick(object sender, System.EventArgs e)
		{
			ZapRedaktor();
		}

		void ListView1KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
		}

	}
}
