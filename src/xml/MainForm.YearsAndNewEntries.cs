/*
 * Keeps a yearly income and expense record in an XML file and sets up the main window at startup.
 * On load the form builds the data-file path beside the executable and runs a key-file check that
 * sets the caption and decides whether a splash dialog is shown. It then reads the language file
 * name, loads the language strings, builds the year menu and selects the current year. Years are
 * children of the root's first child, each with twelve month elements holding plus and minus
 * lists, and the shared indices NGod, NMes and NAkt point into that tree. Adding or deleting a
 * year saves the file and rebuilds the year submenu through MenuYears, while new entries go into
 * the selected month list and the list view is redrawn through ListVid.
 */
#region Using directives

using System;
using System.Drawing;
using System.Globalization;
using System.Collections;
using System.Xml;
using System.Windows.Forms;
using System.IO;
using System.Reflection;

#endregion

namespace xml
{
	/// <summary>
	/// Description of MainForm.
	/// </summary>
	public partial class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Adds one menu item per year under mainMenu1's menuMN submenu and reads four numeric
		/// settings from the adjustment element. It relies on myL already being loaded for the
		/// message it shows when the file is missing.
		/// </summary>
		public void MenuYears()
		{
			// With no data file, a skeleton is written first. It holds the current year with
			// twelve empty months, empty myaction plus and minus lists, an empty currency element,
			// two adj elements and a langf element naming the language file.
			if (File.Exists(filebase)==false)
			{
				XmlDocument doc=new XmlDocument();
				DateTime dt = DateTime.Now;
				string godd=dt.Year.ToString();
				string text1="<?xml version=\"1.0\" encoding=\"utf-8\"?>"+
						"<pr>"+
						"  <baze>"+
						"    <year name=\""+godd+"\" komment=\"\">"+
						"      <m1 plus=\"0\" minus=\"0\">"+
						"        <plus>"+
						"        </plus>"+
						"        <minus></minus>"+
						"      </m1>"+
						"      <m2 plus=\"0\" minus=\"0\">"+
						"        <plus>"+
						"        </plus>"+
						"        <minus></minus>"+
						"      </m2>"+
						"      <m3 plus=\"0\" minus=\"0\">"+
						"        <plus></plus>"+
						"        <minus></minus>"+
						"      </m3>"+
						"      <m4 plus=\"0\" minus=\"0\">"+
						"        <plus></plus>"+
						"        <minus></minus>"+
						"      </m4>"+
						"      <m5 plus=\"0\" minus=\"0\">"+
						"        <plus>"+
						"        </plus>"+
						"        <minus></minus>"+
						"      </m5>"+
						"      <m6 plus=\"0\" minus=\"0\">"+
						"        <plus>"+
						"        </plus>"+
						"        <minus>"+
						"        </minus>"+
						"      </m6>"+
						"      <m7 plus=\"0\" minus=\"0\">"+
						"        <plus>"+
						"        </plus>"+
						"        <minus>"+
						"        </minus>"+
						"      </m7>"+
						"      <m8 plus=\"0\" minus=\"0\">"+
						"        <plus>"+
						"        </plus>"+
						"        <minus>"+
						"        </minus>"+
						"      </m8>"+
						"      <m9 plus=\"0\" minus=\"0\">"+
						"        <plus>"+
						"        </plus>"+
						"        <minus />"+
						"      </m9>"+
						"      <m10 plus=\"0\" minus=\"0\">"+
						"        <plus>"+
						"        </plus>"+
						"        <minus />"+
						"      </m10>"+
						"      <m11 plus=\"0\" minus=\"0\">"+
						"        <plus>"+
						"        </plus>"+
						"        <minus />"+
						"      </m11>"+
						"      <m12 plus=\"0\" minus=\"0\">"+
						"        <plus>"+
						"        </plus>"+
						"        <minus />"+
						"      </m12>"+
						"    </year>"+
						"  </baze>"+
						"  <myaction>"+
						"    <plus></plus>"+
						"    <minus></minus>"+
						"  </myaction>"+
						"  <currency></currency>"+
						"  <adjustment>"+
						"    <adj value=\"1\" />"+
						"    <adj value=\"1\" dop=\"1\" dop2=\"1\" />"+
						"  </adjustment>"+
						"  <langf file=\"ru.lng\" />"+
						"</pr>";

				doc.LoadXml(text1);
				doc.Save(filebase);
				string err=myL[201].ToString();
				MessageBox.Show(err,"!",MessageBoxButtons.OK,MessageBoxIcon.Error);
				doc=null;
			}


			doc.Load(filebase);
			XmlNode node;
			XmlNode nodeA;
			nodeA=doc.DocumentElement;
			// Root children are taken by position: in the skeleton order 0 is baze, 1 myaction, 2
			// currency, 3 adjustment and 4 langf.
			XmlNode node3 = nodeA.ChildNodes[3];
			// Attributes are also read by position. mesauto comes from the first adj's value, and
			// podsk, porog and vrem come from the second adj's value, dop and dop2. A non-numeric
			// value makes int.Parse throw.
			mesauto=int.Parse(node3.ChildNodes[0].Attributes[0].Value);
			podsk=int.Parse(node3.ChildNodes[1].Attributes[0].Value);
			porog=int.Parse(node3.ChildNodes[1].Attributes[1].Value);
			vrem=int.Parse(node3.ChildNodes[1].Attributes[2].Value);
			node3=null;
			node=doc.DocumentElement.ChildNodes[0];
			if (node.HasChildNodes)
			{
				int n=node.ChildNodes.Count;
				int nl=node.ChildNodes.Count;
				int[] tabM = new int[nl];
				int[] tabI = new int[nl];
				for(int i=0; i<n; i++)
				{
					// The first attribute of a year element is its name, the year number. It must
					// parse as an integer.
					int g=int.Parse(node.ChildNodes[i].Attributes[0].Value);
					tabM[i]=g;
					tabI[i]=i;
				}
				// Array.Sort with a key array sorts the years in ascending order and moves each
				// original document index along with its year. For example, names 2024, 2022, 2023
				// at positions 0, 1, 2 give tabM 2022, 2023, 2024 and tabI 1, 2, 0.
				Array.Sort(tabM,tabI);
				for(int i=0; i<nl; i++)
				{
					string textt=tabM[i].ToString();
					EventHandler menuYear=new EventHandler(MenuYear);
					MenIt mi=new MenIt();
					mi.Text=textt;
					mi.Click+=menuYear;
					// GodI holds the year's position inside baze, not its place in the sorted
					// menu.
					mi.GodI = tabI[i];
					// Items are only appended here, so callers that rebuild the menu clear this
					// submenu first.
					mainMenu1.MenuItems[menuMN].MenuItems.Add(mi); // пунки меню с годами
					textt=null;
				}
				tabM=null;
				tabI=null;
			}
			node=null;

			GC.Collect();
			GC.WaitForPendingFinalizers();
			GC.Collect();
		}
		void MainFormLoad(object sender, EventArgs e)
		{
			// filebase is built from the directory of the running assembly plus filebase0, so the
			// data file is always looked up beside the executable.
			string path = Assembly.GetExecutingAssembly().Location;
			LLlo2 = Path.GetDirectoryName(path);
			filebase = LLlo2+"\\"+filebase0;

			// ccc ends as 1 only when the key file exists and its decoded code matches. Otherwise
			// it stays 0 and the splash dialog appears.
			int ccc=0;
			string num="11410346115121115";
			string num2="82101103105115116101114101100";
			int n=0;
			string filelc="";
			string filelc2="";
			// Turns a string of decimal digits into characters. A chunk starting with '1' is three
			// digits long and any other chunk is two, and each chunk is taken as a character code.
			// For example, "6566" splits into 65 and 66 and gives "AB". Setting i to the cursor n
			// ends the loop once the cursor reaches the end of the string.
			for (int i = 0; i < num.Length; i++)
			{
				int nn=2;
				string b=num.Substring(n,1);
				if (b=="1")
				{
					nn=3;
				}
				string ch=num.Substring(n,nn);
				filelc2=filelc2+ch;
				int chi=int.Parse(ch);
				char s1=(char) 0;
				s1=(char) chi;
				filelc=filelc+s1.ToString();
				n=n+nn;
				i=n;
			}
			rkn=filelc;

			int n000=0;
			string klv="";
			string klv2="";
			// Same chunked digit-to-character conversion as above, applied to num2. Its result,
			// klv, later goes into vers2.
			for (int i = 0; i < num2.Length; i++)
			{
				int nn=2;
				string b=num2.Substring(n000,1);
				if (b=="1")
				{
					nn=3;
				}
				string ch=num2.Substring(n000,nn);
				klv2=klv2+ch;
				int chi=int.Parse(ch);
				char s1=(char) 0;
				s1=(char) chi;
				klv=klv+s1.ToString();
				n000=n000+nn;
				i=n000;
			}
			rkn2=klv;

			// The key file sits beside the executable. Its first line is the expected code and its
			// second is an encoded value. mycode[1] needs at least two lines and is read outside
			// the try block.
			if(File.Exists(LLlo2+"\\"+filelc)==true)
			{
				ccc=1;
				ArrayList mycode = new ArrayList();
				mycode.Clear();
				StreamReader sr = File.OpenText(LLlo2+"\\"+filelc);
				string input;
				while ((input=sr.ReadLine())!=null)
				{
					mycode.Add(input);
				}
				sr.Close();
				string cod1=mycode[0].ToString().Trim();
				string cod2=mycode[1].ToString().Trim();
				try
				{
					string cod3=cod2;
					string cdf="";
					// cod4 holds 62 consecutive codes starting at 65, or at 12 when the encoded
					// line is shorter than three characters.
					int cod162=65;
					if (cod3.Length<3)
					{
						cod162=12;
					}
					int[] cod4=new int[62];
					for(int i1 = 0; i1 < 62; i1++)
					{
						cod4[i1]=cod162+i1;
					}
					string cod44="";
					int cod5=0;
					// Each character, minus a shift that cycles 0, 5, …, 30, is looked up in cod4,
					// and its index is appended as decimal text. For example, 'C' (67) with shift
					// 0 gives index 2, and 'L' (76) with shift 5 gives 71, which is index 6. A
					// value outside the table appends "-1".
					for(int i = 0; i < cod3.Length; i++)
					{
						char p1 = cod3[i];
						int q1=(int) p1-cod5;
						int p2 = Array.IndexOf(cod4, q1);
						cod44=cod44+p2.ToString();
						cod5=cod5+5;
						if (cod5==35)
						{
							cod5=0;
						}
					}
					cdf=cod44;
					// The first digit d marks a header of 2d+1 digits. Only the digits at
					// positions 2, 4, …, 2d are kept, followed by the rest of the string. For
					// example, "2190765" with d=2 has header "21907", which yields "97", and the
					// result is "9765".
					int cod6=int.Parse(cdf.Substring(0,1));
					string cod7=cdf.Substring(0,cod6+cod6+1);
					string cod8="";
					for(int i2 = 2; i2 < cod7.Length; i2=i2+2)
					{
						cod8=cod8+cod7.Substring(i2,1);
					}
					string cod9=cdf.Substring(cod6+cod6+1,cdf.Length-cod6-cod6-1);
					cdf=cod8+cod9;
					int n002=0;
					string fil1="";
					int n003=0;
					string klv3="";
					// Chunks are split as in the earlier loops, but each code is raised by an
					// offset that cycles 0 to 13. For example, "6566" gives 65+0 and 66+1, which
					// is "AC".
					for (int i2 = 0; i2 < cdf.Length; i2++)
					{
						int nn=2;
						string b2=cdf.Substring(n002,1);
						if (b2=="1")
						{
							nn=3;
						}
						string ch=cdf.Substring(n002,nn);
						klv3=klv3+ch;
						int chi=int.Parse(ch);
						chi=chi+n003;
						char s1=(char) 0;
						s1=(char) chi;
						fil1=fil1+s1.ToString();
						n002=n002+nn;
						i2=n002;
						n003++;
						if (n003==14)	{n003=0;}
					}

					// On a match, vers2 becomes the klv text plus the code, and item 1 of
					// top-level menu 5 is disabled. Any exception during decoding leaves ccc at 0.
					if (cod1==fil1)
					{
						ccc=1;
						vers2=" "+klv+" "+cod1;
						mainMenu1.MenuItems[((5))].MenuItems[(1)].Enabled=false;
					}
					else
					{
						ccc=0;
					}
				}
				catch
				{
					ccc=0;
				}
			}
			Text=vers+vers2;
			if(ccc==0)
			{
				// The splash dialog is modal, so loading continues only after it closes. It reuses
				// pictureBox1's image.
				Flash flashForm = new Flash();
				flashForm.Text=vers+vers2;
				flashForm.Label1.Text=vers+vers2;
				flashForm.Label2.Text=cop;
				flashForm.pik1.Image=pictureBox1.Image;
				flashForm.ShowDialog();
			}

			if(File.Exists(filebase)==true)
			{
				doc.Load(filebase);
				XmlNode nodeA;
				nodeA=doc.DocumentElement;
				// The langf element's first attribute names the language file. It is accepted only
				// if that file exists beside the executable; otherwise langFD keeps its earlier
				// value.
				string filelang=nodeA.ChildNodes[4].Attributes[0].Value;
				if(File.Exists(LLlo2+"\\"+filelang)==true)
				{
					langFD=filelang;
				}
				nodeA=null;
			}
			// Language strings must load before MenuYears, which reads myL.
			Lang();
			VLang();
			MenuYears();
			DateTime curdat2=DateTime.Now;
			// doc now holds the file loaded by MenuYears. The scan keeps the last year whose name
			// equals the current year.
			XmlNode node=doc.DocumentElement.ChildNodes[0];
			string godd="";
			string godd2=curdat2.Year.ToString();
			if(node.HasChildNodes)
			{
				int ny=node.ChildNodes.Count;
				for(int i=0; i<ny; i++)
				{
					godd= node.ChildNodes[i].Attributes[0].Value;
					if (godd==godd2)
					{
						// When the current year is found, NMes becomes the current month
						// (zero-based) if mesauto is 1, and the first month otherwise. NAkt 0
						// selects the plus list. If no year matches, NGod keeps its previous
						// value.
						NGod=i;
						if (mesauto==1)
						NMes=curdat2.Month-1;
						else
						NMes=0;
						NAkt=0;
					}
				}
			}
			
			node=null;
			godd=null;
			godd2=null;
			// TabRes always runs, but the list is filled only when a year is selected.
			TabRes();
			if(NGod!=-1)
			{
				ListVid();
			}
		}
		void ZapSpisClear()
		{
			listView1.Items.Clear();
		}
		/// <summary>
		/// Passes the year names to the DelYear dialog in document order, so the index it returns,
		/// myYearDel, can be used directly on baze.
		/// </summary>
		void DelYear(object obj,EventArgs ea) 
		{
			XmlNode node;
			XmlNode nodea=doc.DocumentElement;
			node=nodea.ChildNodes[0];
			ArrayList tabT = new ArrayList();

			ArrayList tabY = new ArrayList();
			if(node.HasChildNodes)
			{
				tabT.Add(myL[67].ToString());
				tabT.Add(myL[68].ToString());
				int n=node.ChildNodes.Count;
				for(int i=0; i<n; i++)
				{
					string name=node.ChildNodes[i].Attributes["name"].Value;
					string koment=node.ChildNodes[i].Attributes["komment"].Value;
					string recordY=name;
					tabY.Add(recordY);
				}
			}
			DelYear myDY = new DelYear();
			myDY.myY=tabY;
			myDY.myT=tabT;
			myDY.myYearN=NGod;
			if (myDY.ShowDialog()==DialogResult.OK)
			{
				int nn=myDY.myYearDel;
				// Removing a year that comes before the selected one shifts the selection down.
				// For example, with NGod 2, deleting index 0 sets NGod to 1 so it still points to
				// the same year.
				if (nn!=NGod)
				{
					string capt=myL[74].ToString();
					string txt1=myL[75].ToString();// текс
					string txt=myL[76].ToString();// текс
					DialogResult result1 = MessageBox.Show(txt1,capt,MessageBoxButtons.YesNo,MessageBoxIcon.Question);
					if(result1==DialogResult.Yes)
					{
						node.RemoveChild(node.ChildNodes[nn]);
						if (nn<NGod) NGod--;
						doc.Save(filebase);
						mainMenu1.MenuItems[menuMN].MenuItems.Clear();
						MenuYears();
						MessageBox.Show(txt,capt,MessageBoxButtons.OK,MessageBoxIcon.Information);
					}
				}
				else
				{
					string capt=myL[70].ToString();
					string txt1=myL[71].ToString();// текс
					string txt=myL[72].ToString();// текс
					DialogResult result1 = MessageBox.Show(txt1,capt,MessageBoxButtons.YesNo,MessageBoxIcon.Error);
					if(result1==DialogResult.Yes)
					{
						// When the selected year is deleted, the status panels, the running totals
						// and the list are cleared, and NGod becomes -1 so later methods that
						// check NGod do nothing.
						node.RemoveChild(node.ChildNodes[nn]);
						doc.Save(filebase);
						mainMenu1.MenuItems[menuMN].MenuItems.Clear();
						MenuYears();
						statusBar1.Panels[0].Text="";
						statusBar1.Panels[1].Text="";
						statusBar1.Panels[2].Text="";
						statusBar1.Panels[3].Text="";
						statusBar1.Panels[4].Text="";
						NGod=-1;
						DohPlan=0;
						DohReal=0;
						RashPlan=0;
						RashReal=0;
						DohRealYear=0;
						RashRealYear=0;
						listView1.Items.Clear();
						MessageBox.Show(txt,capt,MessageBoxButtons.OK,MessageBoxIcon.Information);
					}
				}
			}
			nodea=null;
			myDY=null;
			tabT=null;
			tabY=null;
			Invalidate();
		}
		/// <summary>
		/// Picks a name for a new year and appends an empty year with that name. When NewYearAuto
		/// is 0, the current year Y is chosen if it is absent, then Y+1 if it is absent, and
		/// otherwise nothing. For example, with only Y present, Y+1 is created.
		/// </summary>
		void NewGod()
		{
			XmlNode node;
			XmlNode nodea=doc.DocumentElement;
			node=nodea.ChildNodes[0];
			int nod=node.ChildNodes.Count;
			string pg1="";
			DateTime curdat = DateTime.Now;
			if (NewYearAuto==0)
			{
				if (nod==0)
				{
					pg1=curdat.Year.ToString();
				}
				else
				{
					string goo="0";
					int curyear=int.Parse(curdat.Year.ToString());
					int nnyear=curyear+1;
					int srv1=1;
					int srv2=1;
					for(int i=0; i<nod; i++)
					{
						goo=node.ChildNodes[i].Attributes[0].Value;
						if (goo==curyear.ToString())
						{
							srv1=0;
						}
						if (goo==nnyear.ToString())
						{
							srv2=0;
						}
					}

					if (srv1==1)
					{
						pg1=curdat.Year.ToString();
					}
					else if(srv2==1)
					{
						pg1=nnyear.ToString();
					}
					else
					{
						pg1="";
					}
				}
			}
			else
			{
				// With automatic naming off, NewYearName is taken as it stands, with no comparison
				// against existing year names.
				pg1=NewYearName;
			}
			node=null;

			// An empty name means no year element is created and message 124 is shown instead.
			if(pg1!="")
			{
				string okm="";
				XmlNode nodeopp=doc.DocumentElement.ChildNodes[0];

				// The new year has the same shape as the skeleton: twelve months m1 to m12, each
				// with zero plus and minus totals and empty plus and minus children. This keeps
				// month and list lookup by position valid.
				XmlElement optionopp = doc.CreateElement("year");
				string zgod=pg1;
				optionopp.SetAttribute("name",zgod);
				optionopp.SetAttribute("komment",okm);

				XmlElement optionoa1 = doc.CreateElement("m1");
				optionoa1.SetAttribute("plus","0");
				optionoa1.SetAttribute("minus","0");
				XmlElement optionoa2 = doc.CreateElement("m2");
				optionoa2.SetAttribute("plus","0");
				optionoa2.SetAttribute("minus","0");
				XmlElement optionoa3 = doc.CreateElement("m3");
				optionoa3.SetAttribute("plus","0");
				optionoa3.SetAttribute("minus","0");
				XmlElement optionoa4 = doc.CreateElement("m4");
				optionoa4.SetAttribute("plus","0");
				optionoa4.SetAttribute("minus","0");
				XmlElement optionoa5 = doc.CreateElement("m5");
				optionoa5.SetAttribute("plus","0");
				optionoa5.SetAttribute("minus","0");
				XmlElement optionoa6 = doc.CreateElement("m6");
				optionoa6.SetAttribute("plus","0");
				optionoa6.SetAttribute("minus","0");
				XmlElement optionoa7 = doc.CreateElement("m7");
				optionoa7.SetAttribute("plus","0");
				optionoa7.SetAttribute("minus","0");
				XmlElement optionoa8 = doc.CreateElement("m8");
				optionoa8.SetAttribute("plus","0");
				optionoa8.SetAttribute("minus","0");
				XmlElement optionoa9 = doc.CreateElement("m9");
				optionoa9.SetAttribute("plus","0");
				optionoa9.SetAttribute("minus","0");
				XmlElement optionoaa = doc.CreateElement("m10");
				optionoaa.SetAttribute("plus","0");
				optionoaa.SetAttribute("minus","0");
				XmlElement optionoab = doc.CreateElement("m11");
				optionoab.SetAttribute("plus","0");
				optionoab.SetAttribute("minus","0");
				XmlElement optionoac = doc.CreateElement("m12");
				optionoac.SetAttribute("plus","0");
				optionoac.SetAttribute("minus","0");

				XmlElement optionob1 = doc.CreateElement("plus");
				XmlElement optionob2 = doc.CreateElement("minus");
				XmlElement optionob3 = doc.CreateElement("plus");
				XmlElement optionob4 = doc.CreateElement("minus");
				XmlElement optionob5 = doc.CreateElement("plus");
				XmlElement optionob6 = doc.CreateElement("minus");
				XmlElement optionob7 = doc.CreateElement("plus");
				XmlElement optionob8 = doc.CreateElement("minus");
				XmlElement optionob9 = doc.CreateElement("plus");
				XmlElement optionoba = doc.CreateElement("minus");
				XmlElement optionobb = doc.CreateElement("plus");
				XmlElement optionobc = doc.CreateElement("minus");
				XmlElement optionobd = doc.CreateElement("plus");
				XmlElement optionobe = doc.CreateElement("minus");
				XmlElement optionobf = doc.CreateElement("plus");
				XmlElement optionobg = doc.CreateElement("minus");
				XmlElement optionobh = doc.CreateElement("plus");
				XmlElement optionobi = doc.CreateElement("minus");
				XmlElement optionobj = doc.CreateElement("plus");
				XmlElement optionobk = doc.CreateElement("minus");
				XmlElement optionobl = doc.CreateElement("plus");
				XmlElement optionobm = doc.CreateElement("minus");
				XmlElement optionobn = doc.CreateElement("plus");
				XmlElement optionobo = doc.CreateElement("minus");

				// The year is appended at the end of baze; MenuYears sorts it for display.
				nodeopp.AppendChild(optionopp);
				optionopp.AppendChild(optionoa1);
				optionoa1.AppendChild(optionob1);
				optionoa1.AppendChild(optionob2);
				optionopp.AppendChild(optionoa2);
				optionoa2.AppendChild(optionob3);
				optionoa2.AppendChild(optionob4);
				optionopp.AppendChild(optionoa3);
				optionoa3.AppendChild(optionob5);
				optionoa3.AppendChild(optionob6);
				optionopp.AppendChild(optionoa4);
				optionoa4.AppendChild(optionob7);
				optionoa4.AppendChild(optionob8);
				optionopp.AppendChild(optionoa5);
				optionoa5.AppendChild(optionob9);
				optionoa5.AppendChild(optionoba);
				optionopp.AppendChild(optionoa6);
				optionoa6.AppendChild(optionobb);
				optionoa6.AppendChild(optionobc);
				optionopp.AppendChild(optionoa7);
				optionoa7.AppendChild(optionobd);
				optionoa7.AppendChild(optionobe);
				optionopp.AppendChild(optionoa8);
				optionoa8.AppendChild(optionobf);
				optionoa8.AppendChild(optionobg);
				optionopp.AppendChild(optionoa9);
				optionoa9.AppendChild(optionobh);
				optionoa9.AppendChild(optionobi);
				optionopp.AppendChild(optionoaa);
				optionoaa.AppendChild(optionobj);
				optionoaa.AppendChild(optionobk);
				optionopp.AppendChild(optionoab);
				optionoab.AppendChild(optionobl);
				optionoab.AppendChild(optionobm);
				optionopp.AppendChild(optionoac);
				optionoac.AppendChild(optionobn);
				optionoac.AppendChild(optionobo);

				// Because the year is appended at the end, earlier indices, including NGod, do not
				// move. Only the submenu is rebuilt.
				doc.Save(filebase);
				mainMenu1.MenuItems[menuMN].MenuItems.Clear();
				MenuYears();
				nodeopp=null;
				MessageBox.Show(myL[123].ToString()+pg1,myL[63].ToString(),MessageBoxButtons.OK,MessageBoxIcon.Information); // Создан новый год
			}
			else
			{
				MessageBox.Show(myL[124].ToString(),myL[63].ToString(),MessageBoxButtons.OK,MessageBoxIcon.Information); // Новый год не создан
			}
		}
		void NewYear(object obj,EventArgs ea) 
		{
			NewGod();
		}
		/// <summary>
		/// Opens ZapNewForm to add one entry to the selected month's list, where NAkt 0 means plus
		/// and 1 means minus. It returns at once when no year is selected.
		/// </summary>
		void ZapNowaya()
		{
			if (NGod==-1) return;
			int goda=NGod;
			int mesa=NMes;
			int akta=NAkt;
			XmlNode nodea=doc.DocumentElement.ChildNodes[0].ChildNodes[goda].ChildNodes[mesa].ChildNodes[akta];
			int nodan = nodea.ChildNodes.Count;
			int pg664=0;
			// When the list already has eight or more entries and vers2a equals vers2, only a
			// message is shown and no dialog opens.
			if (nodan>=8&&vers2a==vers2)
			{
				pg664=0;
				MessageBox.Show(vers2a,vers2a,MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
			else
			{
				pg664=1;
			}
			nodea=null;
			if (NGod>-1 && pg664==1)
			{
				ZapNewForm myZNF = new ZapNewForm();
				myZNF.fileN=filebase;
				// The icon set matches the list: imageList1 for plus and imageList2 for any other
				// NAkt. A caption is set only for NAkt 0 or 1.
				if (NAkt==0)
				{
					for(int ii=imageList1.Images.Count, i=0;i<ii;i++)
					{
						myZNF.ImageN.Images.Add(imageList1.Images[i]);
					}
				}
				else
				{
					for(int ii=imageList2.Images.Count, i=0;i<ii;i++)
					{
						myZNF.ImageN.Images.Add(imageList2.Images[i]);
					}
				}
				myZNF.actionN=NAkt;
				if (NAkt==0)
				{
					myZNF.Text=myL[37].ToString();
				}
				if (NAkt==1)
				{
					myZNF.Text=myL[38].ToString();
				}
				myZNF.tex1N=myL[39].ToString();
				myZNF.tex2N=myL[40].ToString();
				myZNF.tex3N=myL[41].ToString();
				myZNF.tex4N=myL[42].ToString();
				myZNF.tex5N=myL[43].ToString();
				myZNF.tex6N=myL[44].ToString();
				myZNF.tex7N=myL[45].ToString();
				myZNF.useN=myL[133].ToString();
				myZNF.bolsh=myL[214].ToString();
				if (myZNF.ShowDialog()==DialogResult.OK)
				{
					int iNew=myZNF.iconN;
					string textNew=myZNF.textNew.ToString();
					textNew=textNew.Trim();
					// A name that is empty after trimming saves nothing and shows a fixed message.
					if(textNew!="")
					{
						int denNew=myZNF.denNew;
						string denNew2=denNew.ToString();
						string sumNew=myZNF.Sum.ToString();
						// The amount is parsed with the current culture and stored in invariant
						// "n" format with two decimals. For example, 1234.5 is stored as
						// "1,234.50". number2 always starts as "0.00".
						double sumNew2=double.Parse(sumNew);
						string sumNew3=sumNew2.ToString("n",CultureInfo.InvariantCulture);
						int goda2=NGod;
						int mesa2=NMes;
						int akta2=NAkt;
						XmlNode nodea2=doc.DocumentElement.ChildNodes[0].ChildNodes[goda2].ChildNodes[mesa2].ChildNodes[akta2];
						// The child count is taken before appending, so it equals the new entry's
						// index. That index is used afterwards to find and select the matching
						// list item.
						int nodan2 = nodea2.ChildNodes.Count;

						XmlElement optionm8 = doc.CreateElement("action");
						optionm8.SetAttribute("status","1");
						optionm8.SetAttribute("day",denNew2);
						optionm8.SetAttribute("name",textNew);
						optionm8.SetAttribute("number1",sumNew3);
						double sumNew7=0;
						string sumNew8="0";
						sumNew7=double.Parse(sumNew8);
						string sumNew9 = sumNew7.ToString("n", CultureInfo.InvariantCulture);
						optionm8.SetAttribute("number2",sumNew9);
						optionm8.SetAttribute("ico",iNew.ToString());
						optionm8.SetAttribute("motion","");
						optionm8.SetAttribute("motionyear","");
						DateTime dtr = DateTime.Now;
						string ret="";
						// The id joins year, month, day, hour, minute, second and millisecond with
						// no padding or separators. Because of that, month 1 day 12 and month 11
						// day 2 produce the same leading digits.
						string[] ide3 = {dtr.Year.ToString(),dtr.Month.ToString(),dtr.Day.ToString(),dtr.Hour.ToString(),dtr.Minute.ToString(),dtr.Second.ToString(),dtr.Millisecond.ToString()};
						ret=String.Concat(ide3);
						optionm8.SetAttribute("id",ret);

						nodea2.AppendChild(optionm8);
						// When the option is checked, the name, amount and icon are also saved as
						// a template in the myaction list of the same kind, with stand set to "0".
						if (myZNF.checkNew==true)
						{
							XmlNode nodeadd=doc.DocumentElement.ChildNodes[1].ChildNodes[NAkt];
							XmlElement optionadd1 = doc.CreateElement("action");
							optionadd1.SetAttribute("name",textNew);
							optionadd1.SetAttribute("number",sumNew3);
							optionadd1.SetAttribute("ico",iNew.ToString());
							optionadd1.SetAttribute("stand","0");
							nodeadd.AppendChild(optionadd1);
							nodeadd=null;
							optionadd1=null;
						}

						doc.Save(filebase);
						ListVid();
						// After ListVid rebuilds the list, the item whose Tag text equals the
						// saved index is selected, focused and scrolled into view.
						for(int ii=0;ii<listView1.Items.Count; ii++)
						{
							string ss=listView1.Items[ii].Tag.ToString();
							if (ss==nodan2.ToString())
							{
								listView1.Focus();
								listView1.Items[ii].Selected = true;
								listView1.Items[ii].Focused = true;
								listView1.EnsureVisible(ii);
								break;
							}
						}
						optionm8=null;
						nodea2=null;
					}
					else
					{
						string txt="Запись не создана!\nНе введено название!";
						MessageBox.Show(txt,"",MessageBoxButtons.OK,MessageBoxIcon.Information);
					}
				}
				myZNF=null;
			}
		}
		/// <summary>
		/// Copies every template in the matching myaction list whose stand is "1" into the selected
		/// month. A template that matches an existing entry's name, amount and icon is added only
		/// if the user answers Yes. z counts how many entries were added.
		/// </summary>
		void ZapPakNew(object obj,EventArgs ea)
		{
			if (NGod==-1) return;
			int goda=NGod;
			int mesa=NMes;
			int akta=NAkt;
			XmlNode nodea=doc.DocumentElement.ChildNodes[0].ChildNodes[goda].ChildNodes[mesa].ChildNodes[akta];
			XmlNode nodea2=doc.DocumentElement.ChildNodes[1].ChildNodes[akta];
			int mystand=nodea2.ChildNodes.Count;
			DateTime dtr = DateTime.Now;
			int z=0;
			for(int i=0; i<mystand; i++)
			{
				// Template attributes are read by position in the order written by ZapNowaya: 0
				// name, 1 number, 2 ico, 3 stand. For entries, 2 is name, 3 is number1 and 5 is
				// ico.
				string ote=nodea2.ChildNodes[i].Attributes[3].Value.Trim();
				if (ote=="1")
				{
					string i1=nodea2.ChildNodes[i].Attributes[2].Value.Trim();
					string n2=nodea2.ChildNodes[i].Attributes[1].Value.Trim();
					string n1=nodea2.ChildNodes[i].Attributes[0].Value.Trim();
					int sr=0;
					for(int i2=0; i2<nodea.ChildNodes.Count; i2++)
					{
						string i9=nodea.ChildNodes[i2].Attributes[5].Value.Trim();
						string n9=nodea.ChildNodes[i2].Attributes[3].Value.Trim();
						string n0=nodea.ChildNodes[i2].Attributes[2].Value.Trim();
						if (i9==i1 && n9==n2 && n0==n1)
						{
							string capt=myL[189].ToString();
							string txt=n0+" ("+n9+")\n"+myL[190].ToString()+"\n"+myL[191].ToString(); // Повторяющийся рассход
							DialogResult result1;

							result1=MessageBox.Show(txt,capt,MessageBoxButtons.YesNo,MessageBoxIcon.Question);
							if(result1==DialogResult.Yes)
							{
								sr=0;
							}
							else
							{
								sr=1;
							}
							break;
						}
					}
					if (sr==0)
					{
						XmlElement optionm8 = doc.CreateElement("action");
						optionm8.SetAttribute("status","1");
						optionm8.SetAttribute("day",dtr.Day.ToString());
						optionm8.SetAttribute("name",n1);
						// The template amount is stored in "n" format, such as "1,234.50". The
						// invariant parse with default styles accepts the thousands separator.
						double sumNew7=double.Parse(n2,CultureInfo.InvariantCulture);
						string sumNew9=sumNew7.ToString("n", CultureInfo.InvariantCulture);
						optionm8.SetAttribute("number1",sumNew9);
						double sumNew8=0;
						optionm8.SetAttribute("number2",sumNew8.ToString("n", CultureInfo.InvariantCulture));
						optionm8.SetAttribute("ico",i1);
						optionm8.SetAttribute("motion","");
						optionm8.SetAttribute("motionyear","");
						// Adding the template index to the seconds keeps ids different within one
						// batch. The value can pass 59; for example, second 58 with i 3 gives 61.
						int i33=dtr.Second+i;
						string[] ide3 = {dtr.Year.ToString(),dtr.Month.ToString(),dtr.Day.ToString(),dtr.Hour.ToString(),dtr.Minute.ToString(),i33.ToString(),dtr.Millisecond.ToString()};
						string ret=String.Concat(ide3);
						optionm8.SetAttribute("id",ret);
						nodea.AppendChild(optionm8);
						optionm8=null;
						z=z+1;
					}
					// The file is saved once for each template with stand "1", whether or not an
					// entry was added for it.
					doc.Save(filebase);
				}
			}
			nodea2=null;
			nodea=null;
			GC.Collect();
			GC.WaitForPendingFinalizers();
			GC.Collect();
			ListVid();
			MessageBox.Show(myL[192].ToString()+"\n"+myL[193].ToString()+" "+z.ToString()+" "+myL[194].ToString(),myL[189].ToString(),MessageBoxButtons.OK,MessageBoxIcon.Information);
		}
		void ZapNew(object obj,EventArgs ea)
		{
			ZapNowaya();
		}
	}
}
