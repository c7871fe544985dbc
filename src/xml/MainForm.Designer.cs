using System;
using System.Drawing;
using System.Windows.Forms;

namespace xml
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Creates the controls of the main window. The top of the client area (to y 72) and the
		/// year line 47 px above its bottom are left free for MainFormPaint; the list's height
		/// allows for the menu that MainForm() fills, which Mono takes from the client area.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.tabPage5 = new System.Windows.Forms.TabPage();
			this.tabPage6 = new System.Windows.Forms.TabPage();
			this.tabPage7 = new System.Windows.Forms.TabPage();
			this.tabPage8 = new System.Windows.Forms.TabPage();
			this.tabPage9 = new System.Windows.Forms.TabPage();
			this.tabPage10 = new System.Windows.Forms.TabPage();
			this.tabPage11 = new System.Windows.Forms.TabPage();
			this.tabPage12 = new System.Windows.Forms.TabPage();
			this.button1 = new System.Windows.Forms.Button();
			this.listView1 = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.statusBar1 = new System.Windows.Forms.StatusBar();
			this.statusBarPanel1 = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanel2 = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanel3 = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanel4 = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanel5 = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanel6 = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanel7 = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanel8 = new System.Windows.Forms.StatusBarPanel();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.imageList2 = new System.Windows.Forms.ImageList(this.components);
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// contextMenu1
			// 
			this.contextMenu1.Popup += new System.EventHandler(this.ContextMenu1Popup);
			// 
			// tabControl1
			// 
			this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.tabControl1.Controls.AddRange(new System.Windows.Forms.Control[] {this.tabPage1, this.tabPage2, this.tabPage3, this.tabPage4, this.tabPage5, this.tabPage6, this.tabPage7, this.tabPage8, this.tabPage9, this.tabPage10, this.tabPage11, this.tabPage12});
			this.tabControl1.Location = new System.Drawing.Point(2, 76);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(686, 24);
			this.tabControl1.TabIndex = 0;
			this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.TabControl1SelectedIndexChanged);
			// 
			// button1
			// 
			this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.button1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button1.Location = new System.Drawing.Point(692, 76);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(104, 22);
			this.button1.TabIndex = 1;
			this.button1.Click += new System.EventHandler(this.Button1Click);
			// 
			// listView1
			// 
			this.columnHeader1.Text = "";
			this.listView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {this.columnHeader1, this.columnHeader2, this.columnHeader3, this.columnHeader4, this.columnHeader5, this.columnHeader6});
			this.listView1.ContextMenu = this.contextMenu1;
			this.listView1.FullRowSelect = true;
			this.listView1.HideSelection = false;
			this.listView1.Location = new System.Drawing.Point(2, 102);
			this.listView1.MultiSelect = false;
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(794, 386);
			this.listView1.TabIndex = 2;
			this.listView1.View = System.Windows.Forms.View.Details;
			this.listView1.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.ColumnClick);
			this.listView1.DoubleClick += new System.EventHandler(this.ListView1DoubleClick);
			this.listView1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ListView1KeyUp);
			this.listView1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ListView1MouseMove);
			this.listView1.Resize += new System.EventHandler(this.ListView1Resize);
			// 
			// statusBar1
			// 
			this.statusBar1.Name = "statusBar1";
			this.statusBar1.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {this.statusBarPanel1, this.statusBarPanel2, this.statusBarPanel3, this.statusBarPanel4, this.statusBarPanel5, this.statusBarPanel6, this.statusBarPanel7, this.statusBarPanel8});
			this.statusBar1.ShowPanels = true;
			this.statusBar1.Size = new System.Drawing.Size(800, 22);
			this.statusBar1.TabIndex = 3;
			this.statusBarPanel1.Width = 50;
			this.statusBarPanel2.Width = 50;
			this.statusBarPanel3.Width = 50;
			this.statusBarPanel4.Width = 50;
			this.statusBarPanel5.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.statusBarPanel6.Width = 110;
			this.statusBarPanel7.Width = 110;
			this.statusBarPanel8.Width = 110;
			// 
			// timer1
			// 
			this.timer1.Tick += new System.EventHandler(this.Timer1Tick);
			// 
			// imageList1, imageList2, pictureBox1: flat placeholder images, one colour each
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageList2.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			for (int i = 0; i < 20; i++)
			{
				this.imageList1.Images.Add(Placeholder(16, Color.FromArgb(i * 12, 100 + i * 7, 60)));
				this.imageList2.Images.Add(Placeholder(16, Color.FromArgb(100 + i * 7, i * 12, 60)));
			}
			this.pictureBox1.Image = Placeholder(48, Color.DarkSeaGreen);
			this.pictureBox1.Size = new System.Drawing.Size(48, 48);
			// 
			// k
			// 
			this.k.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MouseMoveList2);
			// 
			// MainForm
			// 
			this.Menu = this.mainMenu1;
			this.ClientSize = new System.Drawing.Size(800, 560);
			this.Controls.Add(this.listView1);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.statusBar1);
			this.Name = "MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Load += new System.EventHandler(this.MainFormLoad);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.MainFormPaint);
			this.Resize += new System.EventHandler(this.MainFormResize);
			this.ResumeLayout(false);
		}

		private static Image Placeholder(int size, Color color)
		{
			Bitmap b = new Bitmap(size, size);
			using (Graphics g = Graphics.FromImage(b))
			{
				g.Clear(color);
			}
			return b;
		}
	}
}
