/*
 * Builds the application's main window. After the designer-generated layout is loaded, the
 * constructor adds a main menu and a list context menu in code, wiring each entry to a handler of
 * this class. Items are reached by position, such as MenuItems[1] or MenuItems[6].MenuItems[2], so
 * the order of the Add calls decides where each entry ends up. The public fields hold shared state
 * that those handlers read and change, including an XmlDocument, selection indices that start at
 * -1, sort flags and running income and expense totals.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Xml;


namespace xml
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.TabPage tabPage10;
		private System.Windows.Forms.TabPage tabPage11;
		private System.Windows.Forms.TabPage tabPage12;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.StatusBar statusBar1;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ImageList imageList2;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.TabPage tabPage5;
		private System.Windows.Forms.TabPage tabPage4;
		private System.Windows.Forms.TabPage tabPage7;
		private System.Windows.Forms.TabPage tabPage6;
		private System.Windows.Forms.TabPage tabPage9;
		private System.Windows.Forms.TabPage tabPage8;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.StatusBarPanel statusBarPanel7;
		private System.Windows.Forms.StatusBarPanel statusBarPanel4;
		private System.Windows.Forms.StatusBarPanel statusBarPanel5;
		private System.Windows.Forms.StatusBarPanel statusBarPanel2;
		private System.Windows.Forms.StatusBarPanel statusBarPanel3;
		private System.Windows.Forms.StatusBarPanel statusBarPanel6;
		private System.Windows.Forms.StatusBarPanel statusBarPanel1;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.StatusBarPanel statusBarPanel8;
		public string ico;
		public string namz;
		/// <summary>
		/// Only one XmlDocument exists per form, and it is created empty here. It is public, so any
		/// code holding the form can read or replace what it loads.
		/// </summary>
		public XmlDocument doc=new XmlDocument();
		public int NGod=-1;
		public int NMes=-1;
		public int NAkt=-1;
		public int menuMN=2;
		public ArrayList myL=new ArrayList();
		public int Kolonka=1;
		public int Sort0=0;
		public int Sort1=0;
		public int Sort3=0;
		public int Sort4=0;
		public int Sort5=0;
		public int strS=-1;
		public int PerMes=0;
		public int HistPerMes=1;
		public int HistPerMesKol=0;
		public int HistNePerMesKol=0;
		public int HistPerRanMesKol=0;
		public int HistPerNewYear=-1;
		public int NewYearAuto=0;
		public string NewYearName="";
		public double DohPlan=0;
		public double DohReal=0;
		public double RashPlan=0;
		public double RashReal=0;
		public double DohRealYear=0;
		public double RashRealYear=0;
		public double[] M=new double[12];
		Thread t;
		Svod k=new Svod();
		private System.Drawing.Point mk = new System.Drawing.Point();
		public int n1 = -5;
		public int mov = 0;
		public string filebase = "";
		public string filebase0 = "base.xml";
		public string langFD = "ru.lng";
		public string vers = "Home accounting (UDF) 1.2 (23.11.2006) ";
		public string vers2 = "UNREGISTERED VERSION";
		public string vers2a = "UNREGISTERED VERSION";
		public string cop = "Copyright © 2006 John Doe";
		public string rkn = System.String.Empty;
		public string rkn2 = System.String.Empty;
		public string LLlo2 = System.String.Empty;
		public int vrem = 3;
		public int mesauto = 1;
		public int podsk = 1;
		public int porog = 300;
		/// <summary>
		/// InitializeComponent must run first, because it creates mainMenu1 and contextMenu1;
		/// without it, every menu call below would hit a null field.
		/// </summary>
		public MainForm()
		{
			//
			// Required for Windows Form Designer support
			//

			InitializeComponent();
			// Top-level menus are addressed later only by index, so they must be added in this
			// order: 0 and 1 here, 2 at "god", 3 at "graf", then 4, 5 and 6.
			this.mainMenu1.MenuItems.Add("Файл");
			MenuItem item0 = new MenuItem("vihod", new EventHandler(FCloze), Shortcut.CtrlQ);
			this.mainMenu1.MenuItems[0].MenuItems.Add(0,item0);
			this.mainMenu1.MenuItems.Add("Редактировать");
			// Select fires when the user highlights or opens this top-level menu, so
			// EditMenuSelect can adjust its entries before they are shown.
			this.mainMenu1.MenuItems[1].Select += new EventHandler(EditMenuSelect);
			// Each explicit index equals the item's final position. Entry 0 is item1 and entry 1
			// is item12, the separator is appended as 2, item2 goes in at 3, the next separator is
			// appended as 4, and item3 and item4 go in at 5 and 6. Adding an entry earlier in this
			// block would shift every index after it.
			MenuItem item1=new MenuItem("nowz",new EventHandler(this.ZapNew), Shortcut.Ins);
			this.mainMenu1.MenuItems[1].MenuItems.Add(0,item1);
			MenuItem item12 = new MenuItem("paket", new EventHandler(this.ZapPakNew), Shortcut.CtrlIns);
			this.mainMenu1.MenuItems[1].MenuItems.Add(1, item12);
			MenuItem mi13=new MenuItem("-");
			this.mainMenu1.MenuItems[1].MenuItems.Add(mi13);
			MenuItem item2 = new MenuItem("redakt", new EventHandler(this.ZapRed), Shortcut.CtrlR);
			this.mainMenu1.MenuItems[1].MenuItems.Add(3,item2);
			MenuItem mi2=new MenuItem("-");
			this.mainMenu1.MenuItems[1].MenuItems.Add(mi2);
			MenuItem item3 = new MenuItem("delnot", new EventHandler(this.ZapDell), Shortcut.Del);
			this.mainMenu1.MenuItems[1].MenuItems.Add(5, item3);
			MenuItem item4 = new MenuItem("delmon",new EventHandler(ZapDellAll), Shortcut.CtrlDel);
			this.mainMenu1.MenuItems[1].MenuItems.Add(6, item4);
			
			// Separators and the two year entries carry no index, so Add appends them after the
			// highest entry so far.
			MenuItem mi4=new MenuItem("-");
			this.mainMenu1.MenuItems[1].MenuItems.Add(mi4);
			this.mainMenu1.MenuItems[1].MenuItems.Add(new MenuItem("Добавить год",new EventHandler(NewYear)));
			this.mainMenu1.MenuItems[1].MenuItems.Add(new MenuItem("Удалить год",new EventHandler(DelYear)));
			// Top-level menu 2 gets no entries in this constructor.
			this.mainMenu1.MenuItems.Add("god");

			// This becomes top-level menu 3. Its four entries have empty text here and are placed
			// by explicit index 0 to 3, with F5 to F8 as shortcuts.
			this.mainMenu1.MenuItems.Add("graf");
			MenuItem item5 = new MenuItem("",new EventHandler(StatZapMesYear), Shortcut.F5);
			this.mainMenu1.MenuItems[3].MenuItems.Add(0,item5);
			MenuItem item6 = new MenuItem("",new EventHandler(this.StatGroupMesYear), Shortcut.F6);
			this.mainMenu1.MenuItems[3].MenuItems.Add(1,item6);
			MenuItem item7 = new MenuItem("",new EventHandler(this.StatMesYear), Shortcut.F7);
			this.mainMenu1.MenuItems[3].MenuItems.Add(2,item7);
			MenuItem item8 = new MenuItem("",new EventHandler(this.StatZapGroupYear), Shortcut.F8);
			this.mainMenu1.MenuItems[3].MenuItems.Add(3,item8);
			this.mainMenu1.MenuItems.Add("");

			this.mainMenu1.MenuItems[4].MenuItems.Add("",new EventHandler(RedStandZap));
			this.mainMenu1.MenuItems[4].MenuItems.Add("",new EventHandler(RedValutZap));
			this.mainMenu1.MenuItems[4].MenuItems.Add("",new EventHandler(RedObsh));
			MenuItem mi20=new MenuItem("-");
			this.mainMenu1.MenuItems[4].MenuItems.Add(mi20);
			// This last entry of menu 4 has neither text nor a handler, so clicking it does
			// nothing unless other code adds a handler.
			this.mainMenu1.MenuItems[4].MenuItems.Add("");
			// This is top-level menu 5, whose three entries are placed at indices 0, 1 and 2.
			this.mainMenu1.MenuItems.Add("");
			
			MenuItem item9 = new MenuItem("",new EventHandler(Help), Shortcut.F1);
			this.mainMenu1.MenuItems[5].MenuItems.Add(0,item9);
			this.mainMenu1.MenuItems[5].MenuItems.Add("",new EventHandler(Registr));
			MenuItem item11 = new MenuItem("", new EventHandler(Oprog) ,Shortcut.F3);
			this.mainMenu1.MenuItems[5].MenuItems.Add(2,item11);
			// This is top-level menu 6. Its submenu at index 2 must be "Purchase", which is true
			// only because the separator before it takes index 1.
			this.mainMenu1.MenuItems.Add("Home accounting (UDF)");
			this.mainMenu1.MenuItems[6].MenuItems.Add("Home accounting (UDF) WebSite", new EventHandler(Sites));
			this.mainMenu1.MenuItems[6].MenuItems.Add("-");
			this.mainMenu1.MenuItems[6].MenuItems.Add( "Purchase");
			this.mainMenu1.MenuItems[6].MenuItems[2].MenuItems.Add(new MenuItem("Softkey (ru)",new EventHandler(softkey)));

			this.mainMenu1.MenuItems[6].MenuItems[2].MenuItems.Add(new MenuItem("Allsoft (ru)",new EventHandler(this.allsoft)));
			this.mainMenu1.MenuItems[6].MenuItems[2].MenuItems.Add("-");
			this.mainMenu1.MenuItems[6].MenuItems[2].MenuItems.Add(new MenuItem("Emetrix (en)",new EventHandler(this.emetrix)));
			
			// The context menu reuses the same handlers and shortcuts as the edit menu for new,
			// batch, edit and delete, so either route runs the same code. Only this first entry
			// gets fixed text, while the others keep short placeholder captions.
			MenuItem item13 = new MenuItem("Новая запись",new EventHandler(this.ZapNew), Shortcut.Ins);
			this.contextMenu1.MenuItems.Add(0,item13);
			MenuItem item14 = new MenuItem("paket", new EventHandler(this.ZapPakNew), Shortcut.CtrlIns);
			this.contextMenu1.MenuItems.Add(1, item14);
			MenuItem mi15=new MenuItem("-");
			this.contextMenu1.MenuItems.Add(mi15);
			MenuItem item15 = new MenuItem("redakt", new EventHandler(this.ZapRed), Shortcut.CtrlR); 
			this.contextMenu1.MenuItems.Add(3,item15);
			// ZapHistory, ZapPer and ZapPerMes are wired only in the context menu, not in the main
			// menu.
			MenuItem item16=new MenuItem("hist", new EventHandler(ZapHistory), Shortcut.CtrlH);
			this.contextMenu1.MenuItems.Add(4,item16);
			MenuItem mi16=new MenuItem("-");
			this.contextMenu1.MenuItems.Add(mi16);
			// The explicit indices keep the same scheme as the edit menu. The separator appended
			// at 5 puts item17 at 6 and item18 at 7, and the separator at 8 puts item19 at 9 and
			// item20 at 10.
			MenuItem item17 = new MenuItem("pernot", new EventHandler(this.ZapPer), Shortcut.CtrlN);
			this.contextMenu1.MenuItems.Add(6,item17);
			MenuItem item18 = new MenuItem("permon",new EventHandler(ZapPerMes), Shortcut.CtrlM);
			this.contextMenu1.MenuItems.Add(7,item18);
			MenuItem mi17=new MenuItem("-");
			this.contextMenu1.MenuItems.Add(mi17);
			MenuItem item19 = new MenuItem("delnot", new EventHandler(this.ZapDell), Shortcut.Del);
			this.contextMenu1.MenuItems.Add(9, item19);
			MenuItem item20 = new MenuItem("delmon",new EventHandler(ZapDellAll), Shortcut.CtrlDel);
			this.contextMenu1.MenuItems.Add(10,item20);
			MenuItem mi21=new MenuItem("-");
			this.contextMenu1.MenuItems.Add(mi21);
			// These are the same NewYear and DelYear handlers as the edit menu entries, appended
			// after the last separator.
			this.contextMenu1.MenuItems.Add("Добавить год",new EventHandler(NewYear));
			this.contextMenu1.MenuItems.Add("Удалить год",new EventHandler(DelYear));
		}

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		public static void Main(string[] args) 
		{
			// STAThread is needed because Windows Forms requires a single-threaded apartment for
			// its dialogs and clipboard. Application.Run starts the message loop and returns only
			// when this form closes.
			Application.Run(new MainForm());
		}
	}
}
