/*
 * Handles the main form's help and settings actions: opening fixed web addresses and the help
 * file, showing the about and registration dialogs, loading interface text from a language file,
 * running settings dialogs, and toggling list sort order. Most methods share the string table myL,
 * which Lang fills from a file and every other method reads by fixed index, so Lang must run
 * before them. The folder LLlo2 holds the language, help and registration files. The XML document
 * doc is saved to filebase and reloaded from it after a settings dialog closes with OK. Several
 * methods drop their dialog reference and then force two garbage collections.
 */
#region Using directives

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Net.Mail;
using System.Globalization;
using System.Runtime;
using System.Threading;
using System.Diagnostics;

using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;


#endregion

namespace xml
{
	/// <summary>
	/// Description of MainForm.
	/// </summary>
	public partial class MainForm : Form {
		
		/// <summary>
		/// Each of these four handlers passes a fixed web address to Process.Start, which opens it
		/// with the system's default handler; nothing catches a failure to launch.
		/// </summary>
		void Sites(object obj, EventArgs e) {
			System.Diagnostics.Process.Start("http://www.homebudget.example/");
		}
		void softkey(object obj, EventArgs e) {
			System.Diagnostics.Process.Start("http://www.softkey.ru/catalog/program.php?ID=22576");
		}
		void allsoft(object obj, EventArgs e) {
			System.Diagnostics.Process.Start("http://allsoft.ru/abasket_add_direct.php?id=112987&price_group_id=209405");
		}
		void emetrix(object obj, EventArgs e) {
			System.Diagnostics.Process.Start("http://secure.emetrix.com/order/product.asp?pid=96623545");
		}
	
		/// <summary>
		/// Shows the about dialog modally, taking its title from myL[199], its picture from
		/// pictureBox1 and its version text from vers and vers2.
		/// </summary>
		public void Oprog(object obj, EventArgs ea) {
			OprogF td  = new OprogF();
			
			td.Text = myL[199].ToString();
			td.pik1.Image = pictureBox1.Image;
			// 1
			td.l1.Text = "УЧЁТ ДОМАШНИХ ФИНАНСОВ (UDF)";
			// 2
			td.l2.Text = "версия: " + vers + vers2 + "";
			// 3
			td.l3.Text = cop;
			// 4
			td.tb.Text =
			"Перевод: \n"+
			"английский: Иванова Мария\n"+
			"немецкий: нет\n"+
			"французский: нет\n"+
			"украинский: нет\n"+
			"белорусский: нет\n"+
			" \n"+
			"Благодарности:\n"+
			"жене Марии- за понимание и поддержку \n"+
			"Петрову Николаю- за возможность хорошо отдохнуть и умеренный пессимизм :) \n"+
			" \n"+
			"Использованные программы:\n"+
			"SharpDevelop 1.1  http://www.sharpdevelop.net/ \n"+
			"SnIco Edit          http://www.snidesoft.com/ \n"+
			"PSPad               http://www.pspad.com/ \n"+
			"Inkscape           http://www.inkscape.org/ \n"+
			"GIMP                 http://www.gimp.org/ \n"+
			" \n"+
			"Website: http://www.homebudget.example/\n"+
			"E-mail:    info@homebudget.example\n" +
			"\n";
			
			
			// A form shown with ShowDialog is not disposed when it closes, so it is disposed
			// explicitly once the call returns.
			td.ShowDialog();
			td.Dispose();
			// удаляем ссылку на объйект
			td = null;
			// Вызываем сборщик мусора
			GC.Collect();
			// The second Collect reclaims objects whose finalizers ran during
			// WaitForPendingFinalizers.
			GC.WaitForPendingFinalizers();
			GC.Collect();
		}
		
	/// <summary>
	/// Shows the registration dialog, prefilled from the file rkn in LLlo2, whose first line is the
	/// name and second the serial. On OK with a changed entry, it rewrites that file, derives a
	/// string from the stored serial and treats the user as registered only if that string equals
	/// the stored name.
	/// </summary>
	public void Registr(object obj, EventArgs ea) {
			Reg td  = new Reg();
			
			td.Text = myL[198].ToString();
			td.pik1.Image = pictureBox1.Image;
			td.l0.AutoSize = true;
			td.l0.Text = vers + vers2;
			
			string name = "";
			string detail = "";
			
			// The registration file must hold at least two lines, because np[0] and np[1] are read
			// without a count check.
			if (File.Exists(LLlo2 + "\\" + rkn)) {
			
				System.Collections.ArrayList np = new System.Collections.ArrayList();
				np.Clear();
				using (StreamReader sr = File.OpenText(LLlo2 + "\\" + rkn)) {
					string s = "";
					while ((s = sr.ReadLine()) != null) {
						// вывод считанных строк
						np.Add(s);
					}
					sr.Close();
				}
				{
					
					string master = np[0].ToString().Trim();
					string seria = np[1].ToString().Trim();

					// name and detail keep the prefilled values, so that after OK only an edited
					// entry causes the file to be rewritten; both stay empty when no file exists.
					td.t1.Text = master; name = master;
					td.t2.Text = seria; detail = seria;
				}
			
			}
			
			
			
			
			
			if (td.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
				Thread.Sleep(1000);
				string name1 = td.t1.Text.Trim();
				string detail1 = td.t2.Text.Trim();
					
				if (name1 != name || detail1 != detail) {
					
					if (File.Exists(LLlo2 + "\\" + rkn)) File.Delete(LLlo2 + "\\" + rkn);
					
					if (!File.Exists(LLlo2 + "\\" + rkn)) {
					
						// CreateText writes name1 and detail1 as two lines, and the file is marked
						// Hidden while the writer is still open.
						using (StreamWriter sw = File.CreateText(LLlo2 + "\\" + rkn)) {
								sw.WriteLine(name1);
								sw.WriteLine(detail1);
								// атрибут формата
								File.SetAttributes(LLlo2 + "\\" + rkn, FileAttributes.Hidden);
						}
					}
					
					
					// проверка на правильность регистрации
					if (File.Exists(LLlo2 + "\\" + rkn)) {
						// The check reads back what was actually written, trimmed, rather than
						// reusing name1 and detail1.
						System.Collections.ArrayList np = new System.Collections.ArrayList();
						np.Clear();
						using (StreamReader sr = File.OpenText(LLlo2 + "\\" + rkn)) {
							string s = "";
							while ((s = sr.ReadLine()) != null) {
								// вывод считанных строк
								np.Add(s);
							}
							sr.Close();
						}
						{
							
							string master = np[0].ToString().Trim();
							string seria = np[1].ToString().Trim();
							
							
							// Any exception in the derivation below, such as a failed Int32.Parse
							// or an out-of-range Substring, is swallowed, and the registration
							// state stays unchanged.
							try {
								
							
							// проверка на правильность
							// master 
							// по серии высчитываем мастер
							// для проверки, чтобы было одночно содержание
							// расшипровка серии в код мастера
							
							
							string pas = seria;
							string mes = "";
							
							// alfavit holds 62 consecutive integers starting at p; a serial
							// shorter than 3 characters uses the other base.
							int p = 65;
							if (pas.Length < 3) p = 12;
							
							int[] alfavit = new int[62];
							
							int i = 0;
							for (i = 0; i < 62; i++) {
								alfavit[i] = p + i;
							}
							
							
							
							string code = ""; int j = 0;
							
							// Each serial character is shifted down by j, which cycles 0, 5, …, 30
							// and wraps at 35. Its index in alfavit is appended as decimal text,
							// for example 70 with p = 65 gives index 5. A value outside alfavit
							// appends "-1", which later makes parsing throw.
							for (i = 0; i < pas.Length; i++) {
								char ppp = pas[i];
								
								int ppp2 = ppp - j;
								
								int nn = Array.IndexOf(alfavit, ppp2);
								
								code += nn.ToString();
								
								j += 5;
								
								if (j == 35) j = 0;
							}
							
							mes = code;
							
							
							// The first digit ss sets a prefix of 2ss+1 digits, of which only the
							// digits at indexes 2, 4, …, 2ss are kept. For example, with mes =
							// "3917283…", text1 is "3917283", textt1 is "123", and text2 is
							// everything after it.
							int ss = Int32.Parse(mes.Substring(0,1));
			
			            
			            string text1 = mes.Substring(0,ss+ss+1);
			            string textt1 = "";
			            	for (i = 2; i < text1.Length; i = i+2) {
			            	textt1 += text1.Substring(i,1);
			            }
			            
			            
			            string text2 = mes.Substring(ss+ss+1,mes.Length-ss-ss-1);
			            
			            mes = textt1 + text2;
			            
		 			
			
						// Splits mes into chunks of 3 digits when the chunk starts with '1' and 2
						// digits otherwise, adds jj (cycling 0..13) and casts the result to a
						// char. For example, "72101" gives 72+0 and then 101+1. Because p becomes
						// k+1 before the test, a single trailing digit is dropped.
						int k = 0;
		 				string mastr = "";
		 				int jj = 0;
		 				string ssss = "";
			        	for (p = 0; p < mes.Length; p++) {
			                int polo = 2;
			                string tt = mes.Substring(k,1);
			                if (tt == "1") polo = 3;
						    string mm = mes.Substring(k,polo);
						    ssss = ssss + mm;
						   
						    int qq = Int32.Parse(mm);
						    qq = qq + jj;
						    char uu = new char();
						    uu = (char)qq;
						    
						    mastr = mastr + uu.ToString();
						    
				            k = k + polo;
				            p = k;
				            
				            jj++;
				            
				            if (jj == 14) jj = 0;
					    }
			            
			            
			            
			            	
					 
			
						
						// Registration succeeds only on an exact, case-sensitive match between the
						// decoded string and the stored first line.
						if (master == mastr) {
						
						// The suffix in vers2 then appears in the window title and in the about
						// dialog's version line.
						vers2 = " " + rkn2 + " " + master;
						
						((MenuItem)mainMenu1.MenuItems[5]).MenuItems[1].Enabled = false;
						MessageBox.Show("Thank You for registration!", "Thank you!", MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
					
							}
							catch { }
						
						}	
					}
					
					// The title is refreshed whenever the entry changed, whether or not the check
					// succeeded.
					this.Text = vers + vers2;
				}
			}
			
			
			// удаляем ссылку на объйект
			td = null;
			// Вызываем сборщик мусора
			GC.Collect();
			GC.WaitForPendingFinalizers();
			GC.Collect();
		}
		
		/// <summary>
		/// Opens help.chm in LLlo2 through its shell association; any failure is ignored.
		/// </summary>
		public void Help(object obj, EventArgs ea) {
			try {
				Process.Start(LLlo2 + "\\help.chm");
			} catch { }
		}
		
		/// <summary>
		/// Adds one item per *.lng file in LLlo2 to the language submenu, under main menu 4 at
		/// position 4. Each item is captioned with the file's second line, stores the file name in
		/// LngI and is handled by MenuLang. Existing items are not cleared, so every call appends.
		/// </summary>
		public void VLang() {
		
		 		
			DirectoryInfo info = new DirectoryInfo(LLlo2);
			// An exception stops the remaining files and shows a message box; items already added
			// are kept.
			try {
		 		FileInfo[] files = info.GetFiles("*.lng");
		 
		 		foreach(FileInfo fi in files) {
		 			
		 			string cou = "";
		 			using (StreamReader sr = new StreamReader(LLlo2 + "\\" + fi.Name)) {
		 					// считывает строки по одной до тех пор, пока не будет достигнут конец файла
							int ii = 0;
							// The first pass moves ii to 1, and the second pass breaks with cou
							// holding line two; a one-line file leaves cou null.
							while ((cou = sr.ReadLine()) != null) {
								// вывод считанных строк
								if (ii == 1) break;
								ii++;
							}
							
							sr.Close();
					}
		 			
		 			EventHandler Tlang = new EventHandler(MenuLang);
		 			MenLng x = new MenLng();
		 			x.Text = cou;
		 			x.Click += Tlang;
		 			x.LngI = fi.Name;
		 			mainMenu1.MenuItems[4].MenuItems[4].MenuItems.Add(x);
		 			x = null;
				}
		 		
			    }
		 			
		 			catch { MessageBox.Show("ops", "tttt", MessageBoxButtons.OK, MessageBoxIcon.Information); }
		 			// удаляем ссылку на объйект
			info = null;
			// Вызываем сборщик мусора
			GC.Collect();
			GC.WaitForPendingFinalizers();
			GC.Collect();
		}
		
		/// <summary>
		/// Loads langFD from LLlo2 into myL, where each line contributes its text before the first
		/// '/', or the whole line if it has no '/'. This makes each myL index the file's zero-based
		/// line number, and the file must have at least 213 lines for the indexes used here. The
		/// text is then applied to the menus, context menu, column headers, tabs and button1.
		/// </summary>
		public void Lang() {
					string filen = LLlo2 + "\\" + langFD;
					
					// Clearing first restarts the indexes at 0 when switching languages.
					myL.Clear();
		 			
					using (StreamReader sr = File.OpenText(filen)) {
						string s = "";
						while ((s = sr.ReadLine()) != null) {
							// вывод считанных строк
							string[] m = s.Split('/');
							myL.Add(m[0]);
							
						}
						sr.Close();
					}
					
		
					// первый набор для главного меню - Главное
					mainMenu1.MenuItems[0].Text = myL[3].ToString();
					mainMenu1.MenuItems[0].MenuItems[0].Text = myL[7].ToString();
					
					mainMenu1.MenuItems[1].Text = myL[8].ToString();
					
					mainMenu1.MenuItems[1].MenuItems[0].Text = myL[9].ToString();
					
					mainMenu1.MenuItems[1].MenuItems[1].Text = myL[187].ToString();

					mainMenu1.MenuItems[1].MenuItems[3].Text = myL[10].ToString();
					
					// Новый номер
					mainMenu1.MenuItems[1].MenuItems[5].Text = myL[11].ToString();
					
					mainMenu1.MenuItems[1].MenuItems[6].Text = myL[12].ToString();
					
					mainMenu1.MenuItems[1].MenuItems[8].Text = myL[13].ToString();
					
					mainMenu1.MenuItems[1].MenuItems[9].Text = myL[14].ToString();
					
					// This menu's position comes from menuMN rather than a fixed index.
					mainMenu1.MenuItems[menuMN].Text = myL[15].ToString();
					
					mainMenu1.MenuItems[3].Text = myL[84].ToString();
					mainMenu1.MenuItems[3].MenuItems[0].Text = myL[86].ToString();
					mainMenu1.MenuItems[3].MenuItems[1].Text = myL[87].ToString();
					
					mainMenu1.MenuItems[3].MenuItems[2].Text = myL[178].ToString();
					
					mainMenu1.MenuItems[3].MenuItems[3].Text = myL[179].ToString();
					
					mainMenu1.MenuItems[4].Text = myL[85].ToString();
					mainMenu1.MenuItems[4].MenuItems[0].Text = myL[45].ToString();
					
					mainMenu1.MenuItems[4].MenuItems[1].Text = myL[155].ToString();
					
					mainMenu1.MenuItems[4].MenuItems[2].Text = myL[168].ToString();
					
					mainMenu1.MenuItems[4].MenuItems[4].Text = myL[212].ToString();
					
					// справка
					mainMenu1.MenuItems[5].Text = myL[196].ToString();
					
					mainMenu1.MenuItems[5].MenuItems[0].Text = myL[197].ToString();
					mainMenu1.MenuItems[5].MenuItems[1].Text = myL[198].ToString();
					mainMenu1.MenuItems[5].MenuItems[2].Text = myL[199].ToString();
					
					
					// правая клавиша мыши
					this.contextMenu1.MenuItems[0].Text = myL[9].ToString();
					this.contextMenu1.MenuItems[1].Text = myL[187].ToString();
					this.contextMenu1.MenuItems[3].Text = myL[10].ToString();
					this.contextMenu1.MenuItems[4].Text = myL[93].ToString();
					this.contextMenu1.MenuItems[6].Text = myL[104].ToString();
					this.contextMenu1.MenuItems[7].Text = myL[114].ToString();
					this.contextMenu1.MenuItems[9].Text = myL[11].ToString();
					this.contextMenu1.MenuItems[10].Text = myL[12].ToString();
					this.contextMenu1.MenuItems[12].Text = myL[13].ToString();
					this.contextMenu1.MenuItems[13].Text = myL[14].ToString();
					
					
					
					
					
					// Заголовки
					this.columnHeader2.Text = myL[31].ToString();
					this.columnHeader3.Text = myL[32].ToString();
					this.columnHeader4.Text = myL[33].ToString();
					this.columnHeader5.Text = myL[34].ToString();
					this.columnHeader6.Text = myL[35].ToString();
					
					// вкладки
					tabPage1.Text = myL[16].ToString();
					tabPage2.Text = myL[17].ToString();
					tabPage3.Text = myL[18].ToString();
					tabPage4.Text = myL[19].ToString();
					tabPage5.Text = myL[20].ToString();
					tabPage6.Text = myL[21].ToString();
					tabPage7.Text = myL[22].ToString();
					tabPage8.Text = myL[23].ToString();
					tabPage9.Text = myL[24].ToString();
					tabPage10.Text = myL[25].ToString();
					tabPage11.Text = myL[26].ToString();
					tabPage12.Text = myL[27].ToString();
					
					button1.Text = myL[28].ToString();
					
			
					
					// Смена раскладки
					string curr = myL[0].ToString();
					curr = curr.Trim();
					
					if (curr == "ru") {
					InputLanguage.CurrentInputLanguage = InputLanguage.FromCulture(new CultureInfo("ru-RU"));
					}
					if (curr == "eng") {
					InputLanguage.CurrentInputLanguage = InputLanguage.FromCulture(new CultureInfo("en-US"));
					}
					
					////// Запись в файл правки
					if (doc.ChildNodes.Count > 1) {
						XmlNode element21 = doc.DocumentElement;
							element21.ChildNodes[4].Attributes[0].Value = langFD.Trim();
						doc.Save(filebase);
						
			
						
						element21 = null;
					}
		}
			
		
		/// <summary>
		/// Saves doc to filebase before closing; if the save throws, the form is not closed.
		/// </summary>
		public void FCloze(object obj, EventArgs ea) {
			this.doc.Save(this.filebase);
			
			// Вызываем сборщик мусора
			GC.Collect();
			GC.WaitForPendingFinalizers();
			GC.Collect();
			
			this.Close();
		}
		
		/// <summary>
		/// Opens the general settings dialog with the path filebase and captions myL[168..174]. On
		/// OK, doc is reloaded from that file and four integers are parsed from the root's fourth
		/// child: mesauto from the first attribute of its first child, and podsk, porog and vrem
		/// from the first three attributes of its second child.
		/// </summary>
		public void RedObsh(object obj, EventArgs ea) {
			RedObshF win  = new RedObshF();
			win.fileN = filebase;
			win.actionN = 1;
			win.Text = myL[168].ToString();
			win.t1 = myL[169].ToString();
			win.t2 = myL[170].ToString();
			win.t3 = myL[171].ToString();
			win.t4 = myL[172].ToString();
			win.t5 = myL[173].ToString();
			win.t6 = myL[174].ToString();
			
			if (win.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
				doc.Load(filebase);
					
				var element11 = doc.DocumentElement;
					
				var lastElement = element11.ChildNodes[3];
				
				mesauto = Int32.Parse(lastElement.ChildNodes[0].Attributes[0].Value);
				podsk = Int32.Parse(lastElement.ChildNodes[1].Attributes[0].Value);
				porog = Int32.Parse(lastElement.ChildNodes[1].Attributes[1].Value);
				vrem = Int32.Parse(lastElement.ChildNodes[1].Attributes[2].Value);
		
				
				element11 = null;
				lastElement = null;
			
			}
			win.Dispose();
			// удаляем ссылку на объйект
			win = null;
			// Вызываем сборщик мусора
			GC.Collect();
			GC.WaitForPendingFinalizers();
			GC.Collect();
		}
		
		/// <summary>
		/// Opens the standard-entry editor with captions myL[135..153] in order, plus myL[28],
		/// myL[29] and myL[214], and with copies of imageList1 and imageList2. On OK, doc is
		/// reloaded from filebase.
		/// </summary>
		public void RedStandZap(object obj, EventArgs ea) {
			RedStandZapF win  = new RedStandZapF();
			win.fileN = filebase;
			win.actionN = 1;
			win.t0N = myL[28].ToString();
			win.t1N = myL[29].ToString();
			
			win.Text = myL[135].ToString();
			win.TextN.Add(myL[136]);
			win.TextN.Add(myL[137]);
			win.TextN.Add(myL[138]);
			win.TextN.Add(myL[139]);
            win.TextN.Add(myL[140]);
            win.TextN.Add(myL[141]);
            win.TextN.Add(myL[142]);
            win.TextN.Add(myL[143]);
            win.TextN.Add(myL[144]);
            win.TextN.Add(myL[145]);
            win.TextN.Add(myL[146]);
            win.TextN.Add(myL[147]);
            win.TextN.Add(myL[148]);
            win.TextN.Add(myL[149]);
            win.TextN.Add(myL[150]);
            win.TextN.Add(myL[151]);
            win.TextN.Add(myL[152]);
            win.TextN.Add(myL[153]);
            win.bolsh = myL[214].ToString();
			
			// i holds the image count and j runs from 0 to i-1.
			for (int i = imageList1.Images.Count, j = 0; j < i; j++) {
				win.ImageN.Images.Add(imageList1.Images[j]);
			}
			
			for (int i = imageList2.Images.Count, j = 0; j < i; j++) {
					win.ImageN2.Images.Add(imageList2.Images[j]);
				}
			
			if (win.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
				doc.Load(filebase);
			}
			win.Dispose();
			// удаляем ссылку на объйект
			win = null;
			// Вызываем сборщик мусора
			GC.Collect();
			GC.WaitForPendingFinalizers();
			GC.Collect();
		}
		
		/// <summary>
		/// Acts only when NGod &gt; -1. For columns 0, 1, 3, 4 and 5, it records the column in
		/// Kolonka, zeroes the other sort flags, flips the clicked column's flag between 0 and 1
		/// and calls ListVid. For example, clicking column 3 twice sets Sort3 to 1 and then back to
		/// 0. Clicks on other columns are ignored.
		/// </summary>
		void ColumnClick(object sender, ColumnClickEventArgs e) {
			if (NGod > -1) {
				if (e.Column == 0) {
					Kolonka = 0;
					Sort1 = 0; Sort3 = 0; Sort4 = 0; Sort5 = 0;
					if (Sort0 == 1) {
						Sort0 = 0;
						ListVid();
					} else {
						Sort0 = 1;
						ListVid();
					}
				}
				if (e.Column == 1) {
					Kolonka = 1;
					Sort3 = 0; Sort4 = 0; Sort5 = 0;
					Sort0 = 0;
					if (Sort1 == 1) {
						Sort1 = 0;
						ListVid();
					} else {
						Sort1 = 1;
						ListVid();
					}
				}
				if (e.Column == 3) {
					Kolonka = 3;
					Sort1 = 0; Sort4 = 0; Sort5 = 0;
					Sort0 = 0;
					if (Sort3 == 1) {
						Sort3 = 0;
						ListVid();
					} else {
						Sort3 = 1;
						ListVid();
					}
				}
				if (e.Column == 4) {
					Kolonka = 4;
					Sort3 = 0; Sort1 = 0; Sort5 = 0;
					Sort0 = 0;
					if (Sort4 == 1) {
						Sort4 = 0;
						ListVid();
					} else {
						Sort4 = 1;
						ListVid();
					}
				}
				if (e.Column == 5) {
					Kolonka = 5;
					Sort3 = 0; Sort4 = 0; Sort1 = 0;
					Sort0 = 0;
					if (Sort5 == 1) {
						Sort5 = 0;
						ListVid();
					} else {
						Sort5 = 1;
						ListVid();
					}
				}
			}
		}
		
		}
}
