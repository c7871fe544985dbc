/*
 * Runs a modal entry dialog that collects a day of month, a description, a check box flag, an
 * amount and an icon index, and can copy the description, amount and icon from records read from
 * an XML file. The caller sets the caption strings, ImageN and fileN, then sets actionN, which
 * loads the file and fills the list through Zapoln; ZapNewLoad applies the captions when the form
 * loads. Tabs built from the icon indexes found in the records filter the list, and
 * double-clicking a row copies its values into the inputs. A Kalk panel can write its result into
 * the amount. OK goes through Proverka, which enforces the amount limit before returning
 * DialogResult.OK, and the caller reads the results back through textNew, denNew, Sum, checkNew
 * and iconN.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Collections;
using System.Windows.Forms;

public class ZapNewForm : Form 
{
/// <summary>
/// Holds the file loaded by the actionN setter. Zapoln and LVDClick both read records at
/// DocumentElement.ChildNodes[1].ChildNodes[act], so the file's shape decides what the list shows.
/// </summary>
XmlDocument doc2 = new XmlDocument();
TextBox t1 = new TextBox();
NumericUpDown ud = new NumericUpDown();
NumericUpDown ud0 = new NumericUpDown();
ImageList imageList1 = new ImageList();
Button b0 = new Button();
/// <summary>
/// Index of the record group under the root's second child; it selects which group Zapoln lists and
/// LVDClick reads.
/// </summary>
int act;
/// <summary>
/// Caption strings set by the caller and applied to the label, group boxes, button and check box in
/// ZapNewLoad.
/// </summary>
string tex1, tex2, tex3, tex4, tex5, tex6, tex7;
string file;
/// <summary>
/// Image index of the chosen icon, returned through iconN; PictClick and LVDClick set it.
/// </summary>
int icon = 0;
ListView lv = new ListView();
ColumnHeader columnHeader1 = new ColumnHeader();
ColumnHeader columnHeader2 = new ColumnHeader();
ColumnHeader columnHeader3 = new ColumnHeader();
GroupBox groupBox0 = new GroupBox();
GroupBox groupBox1 = new GroupBox();
GroupBox groupBox2 = new GroupBox();
GroupBox groupBox3 = new GroupBox();
Panel panel1 = new Panel();
GroupBox groupBox4 = new GroupBox();
PictureBox pictureBox1 = new PictureBox();
Label la = new Label(); 
/// <summary>
/// Text placed between the amount caption and the limit in the warning that Proverka shows.
/// </summary>
public string bolsh = "";
TabControl tabControl1 = new TabControl();
TabPage tabPage1 = new TabPage();
CheckBox checkBox1 = new CheckBox();
Button kalkul = new Button();
Kalk kal = new Kalk();
/// <summary>
/// Caption of the first tab, which shows every record.
/// </summary>
public string use;
/// <summary>
/// Upper limit for the amount. It serves both as the spin box Maximum and as the check in Proverka.
/// </summary>
double maxce = 21000000;
/// <summary>
/// Image index of the picture that risstat highlights.
/// </summary>
int risindex = 0;
/// <summary>
/// Set to 1 when risstat should also scroll the picker to the highlighted picture; risstat resets
/// it to 0.
/// </summary>
int scroll = 0;

/// <summary>
/// Image index the list is filtered on. A value of -1 shows every record and matches the first
/// tab's Tag.
/// </summary>
int Filt = -1;
/// <summary>
/// Stays 0 until Zapoln has built the category tabs once. After that, later calls only refill the
/// list, so tabs are not added again.
/// </summary>
int ZFilt = 0;

/// <summary>
/// Builds every control at fixed coordinates. Captions stay empty here and are filled in ZapNewLoad
/// from the tex fields, so the caller can set them after construction.
/// </summary>
public ZapNewForm() {
     this.StartPosition = FormStartPosition.CenterParent;
     this.FormBorderStyle = FormBorderStyle.FixedDialog;
     this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
     this.Font = new System.Drawing.Font("Tahoma", 8);
     this.ClientSize = new System.Drawing.Size(545, 375);
     this.ControlBox = false;
     this.MaximizeBox = false;
     this.MinimizeBox = false;
     this.ShowInTaskbar = false;
     this.Load   += new EventHandler(ZapNewLoad);
     this.Closed += new EventHandler(Close);


// The date is read once: the label shows day.month.year without leading zeros, and the day spin
// box starts at today's day.
System.DateTime dt = System.DateTime.Now;
int d = dt.Day;
int m = dt.Month;
int y = dt.Year;

     //==== Дата ====
     this.groupBox0.Location = new System.Drawing.Point(10, 5);
     this.groupBox0.Size = new System.Drawing.Size(525, 30);
     this.groupBox0.Parent = this;
     this.groupBox0.FlatStyle = FlatStyle.System;

     this.la.Parent = this.groupBox0;
     this.la.Location = new System.Drawing.Point(5, 10);
     this.la.Size = new System.Drawing.Size(200, 16);
     this.la.Text = d + "." + m + "." + y;

     //==== День ====
     this.groupBox1.Location = new System.Drawing.Point(10,40);
     this.groupBox1.Size = new System.Drawing.Size(74, 68);
     this.groupBox1.Parent = this;
     this.groupBox1.FlatStyle = FlatStyle.System;

     this.ud0.Parent = this.groupBox1;
     this.ud0.DecimalPlaces = 0;
     this.ud0.ImeMode = System.Windows.Forms.ImeMode.NoControl;
     this.ud0.Location = new System.Drawing.Point(10, 16);
     this.ud0.Maximum = 31;
     this.ud0.Minimum = 1;
     this.ud0.Value = d;
     this.ud0.Size = new System.Drawing.Size(55, 24);
     this.ud0.TabIndex = 1;
     this.ud0.ThousandsSeparator = true;
     
     this.b0.Parent = this.groupBox1;
     this.b0.Location = new System.Drawing.Point(10, 40);
     this.b0.Size = new System.Drawing.Size(55, 20);
     this.b0.FlatStyle = FlatStyle.System;
     this.b0.Click += new EventHandler(Segod);
     

     //==== Описание ====
     this.groupBox2.Location = new System.Drawing.Point(90, 40);
     this.groupBox2.Size = new System.Drawing.Size(320, 68);
     this.groupBox2.Parent = this;
     this.groupBox2.FlatStyle = FlatStyle.System;
     this.groupBox2.TabIndex = 2;


     this.t1.Parent = groupBox2;
     this.t1.Location = new System.Drawing.Point(10,16);
     this.t1.Size = new System.Drawing.Size(300, 24);
     this.t1.MaxLength = 150;
     this.t1.Name = "t1";
     this.t1.Text = "";

     this.checkBox1.Parent = this.groupBox2;
     this.checkBox1.Location = new System.Drawing.Point(10, 40);
     this.checkBox1.Size = new System.Drawing.Size(200, 24);
     this.checkBox1.FlatStyle = FlatStyle.System;

     //==== Сумма ====
     this.groupBox3.Location = new System.Drawing.Point(415, 40);
     this.groupBox3.Size = new System.Drawing.Size(120, 68);
     this.groupBox3.Parent = this;
     this.groupBox3.FlatStyle = FlatStyle.System;

     this.ud.Parent = this.groupBox3;
     this.ud.DecimalPlaces = 2;
     this.ud.ImeMode = System.Windows.Forms.ImeMode.NoControl;
     this.ud.Location = new System.Drawing.Point(10, 16);
     // The amount runs from the default Minimum of 0 up to maxce, with two decimals.
     this.ud.Maximum = (decimal)maxce;
     this.ud.Name = "UpDown1";
     this.ud.Size = new System.Drawing.Size(100, 24);
     this.ud.TabIndex = 2;
     this.ud.ThousandsSeparator = true;

     this.kalkul.Parent = this.groupBox3;
     this.kalkul.Location = new System.Drawing.Point(10,38);
     this.kalkul.Size = new System.Drawing.Size(100, 20);
     this.kalkul.Text = "2+3=?";
     this.kalkul.FlatStyle = FlatStyle.System;
     this.kalkul.Click += new EventHandler(KALClick);

     //==== Изображение ====
     GroupBox group1 = new GroupBox();

     group1.Location = new System.Drawing.Point(90, 110);
     group1.Size = new System.Drawing.Size(444 , 68);
     group1.Parent = this;
     group1.FlatStyle = FlatStyle.System;

     this.panel1.Location = new System.Drawing.Point(2, 10);
     this.panel1.Size = new System.Drawing.Size(431, 53);
     this.panel1.Parent = group1;
     this.panel1.AutoScroll = true;
     this.panel1.BorderStyle = BorderStyle.None;


     GroupBox group2 = new GroupBox();

     group2.Location = new System.Drawing.Point(10,110);
     group2.Size = new System.Drawing.Size(74, 68);
     group2.Parent = this;
     group2.FlatStyle = FlatStyle.System;

     pictureBox1.Location = new System.Drawing.Point(25, 25);
     pictureBox1.Size = new System.Drawing.Size(22, 22);
     pictureBox1.BackColor = System.Drawing.Color.White;
     pictureBox1.Parent = group2;
     pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;
     pictureBox1.BorderStyle = BorderStyle.FixedSingle;


     //==== Категория ====
     this.groupBox4.Location = new System.Drawing.Point(10, 180);
     this.groupBox4.Size = new System.Drawing.Size(525, 160);
     this.groupBox4.Parent = this;
     this.groupBox4.FlatStyle = FlatStyle.System;

     this.lv.BackColor = Color.White;
     this.lv.Columns.AddRange(new ColumnHeader[] {this.columnHeader1, this.columnHeader2, this.columnHeader3});
     this.lv.Parent = this.groupBox4;
     this.lv.Font = new System.Drawing.Font("Tahoma", 12, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
     this.lv.FullRowSelect = true;
     this.lv.GridLines = true;
     this.lv.Location = new System.Drawing.Point(10, 36);
     this.lv.MultiSelect = false;
     this.lv.Name = "lV1";
     this.lv.Size = new System.Drawing.Size(503, 110);
     this.columnHeader1.Width = 20;
     // The description column takes the width the fixed icon and amount columns leave: 503 - 132 =
     // 371, so 20 + 371 + 90 = 481 of the list's 503 pixels.
     this.columnHeader2.Width = lv.Width - 132;
     this.columnHeader3.Width = 90;
     this.lv.TabIndex = 20;
     this.lv.View = System.Windows.Forms.View.Details;
     this.lv.DoubleClick += new EventHandler (LVDClick);
     this.lv.SmallImageList = this.imageList1;
     this.lv.TabIndex = 0;

     this.tabControl1.Location = new System.Drawing.Point(10, 16);
     this.tabControl1.Size = new System.Drawing.Size(503, 30);
     this.tabControl1.Parent = this.groupBox4;
     this.tabControl1.Parent = this.groupBox4;
     this.tabControl1.ImageList = imageList1;

     // A Tag of -1 makes this tab clear the filter. Tabs that Zapoln adds carry an image index
     // instead.
     this.tabPage1.Tag = -1;
     this.tabControl1.Controls.Add(this.tabPage1);
     this.tabControl1.SelectedIndexChanged    += new EventHandler(TabControl1SelectedIndexChanged);


     //==================================================================
     Button b1 = new Button();

     b1.Parent = this;
     b1.Text = "OK";
     b1.Location = new System.Drawing.Point(this.Width/2-62, 345);
     b1.Size = new System.Drawing.Size(60, 24);
     b1.FlatStyle = FlatStyle.System;
     // OK has no DialogResult of its own, so the dialog closes only when Proverka sets one. Cancel
     // closes the dialog directly.
     b1.Click += new EventHandler(Proverka);

     Button b2 = new Button();

     b2.Parent = this;
     b2.Text = "Cancel";
     b2.Location = new System.Drawing.Point(this.Width/2+2, 345);
     b2.Size = new System.Drawing.Size(60, 24);
     b2.FlatStyle = FlatStyle.System;
     b2.DialogResult = DialogResult.Cancel;


     // The calculator sits hidden over the amount area until KALClick shows it. Its OK button
     // routes to Ok, which copies the result into the amount.
     kal.Parent = this;
     kal.Location = new System.Drawing.Point(395,98);
     kal.BringToFront();
     kal.okb.Click += new EventHandler(Ok);
     kal.Visible = false;

}
public string tex1N {
       get { return tex1; }
       set { tex1 = value; }
}
public string tex2N {
       get { return tex2; }
       set { tex2 = value; }
}
public string tex3N {
       get { return tex3; }
       set { tex3 = value; }
}
public string tex4N {
       get { return tex4; }
       set { tex4 = value; }
}
public string tex5N {
       get { return tex5; }
       set { tex5 = value; }
}
public string tex6N {
       get { return tex6; }
       set { tex6 = value; }
}
public string tex7N {
       get { return tex7; }
       set { tex7 = value; }
}
public string useN {
       get { return use; }
       set { use = value; }
}
public bool checkNew {
       get { return this.checkBox1.Checked; }
       set { this.checkBox1.Checked = value; }
}
public string textNew {
       get { return this.t1.Text; }
       set { this.t1.Text = value; }
}
/// <summary>
/// Truncates the typed text to a whole day and clamps it to 1..31; for example, text 45 gives 31
/// and 3.7 gives 3. Empty or non-numeric text makes decimal.Parse throw. The setter goes through
/// Value, which throws outside 1..31.
/// </summary>
public int denNew {
     get {
	  int val = (int) decimal.Parse(ud0.Text);
	  if (val < 1) {
	       val = 1;
	  }
	  if (val > 31) {
	       val = 31;
	  }
	  return val;
     }
     set { ud0.Value = value; }
}
/// <summary>
/// Passes the spin box text exactly as shown, so it may carry the current culture's thousands
/// separators and decimal mark.
/// </summary>
public string Sum {
       get { return this.ud.Text; }
       set { this.ud.Text = value; }
}

/// <summary>
/// Resets the day to today's day of month.
/// </summary>
public void Segod(object obj, System.EventArgs e) {
System.DateTime dt = System.DateTime.Now;
int d = dt.Day;
ud0.Value = d;
}
public string fileN {
       get { return file; }
       set { file = value; }
}
/// <summary>
/// Must be set before the form loads and before actionN, because Ris and Zapoln read it. The list
/// view and tab control keep the list that was assigned to them in the constructor.
/// </summary>
public ImageList ImageN {
       get { return imageList1; }
       set { imageList1 = value; }
}
public int iconN {
       get { return icon; }
       set { icon = value; }
}

/// <summary>
/// The selected tab's Tag is either -1 or an image index. It becomes the filter, and the list is
/// rebuilt from the loaded file.
/// </summary>
public void TabControl1SelectedIndexChanged(object obj, System.EventArgs e) {
Filt = (int) tabControl1.SelectedTab.Tag;
Zapoln();
}
public void Proverka(object obj, System.EventArgs e) {

// An emptied amount counts as zero, so the parse below does not fail.
if (this.ud.Text.Trim() == "") this.ud.Text = "0";

// Parsed with the current culture, matching how the spin box displays the number.
double dud = double.Parse(this.ud.Text);
// The same limit, maxce, is the control's Maximum; a larger value typed as text is
// checked here, reset to the limit, and the dialog stays open.
if (dud > maxce) {
   MessageBox.Show("\"" + this.groupBox3.Text + "\" " + bolsh + " " + maxce.ToString("n") + " !", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
   this.ud.Text = maxce.ToString();
   this.ud.Focus();
   return;
}
   this.DialogResult = DialogResult.OK;
}

/// <summary>
/// Rebuilds the list from the current group. It reads each child's first three attributes by
/// position as name, amount and image index. The amount is parsed and formatted invariantly, so
/// 1234.5 shows as 1,234.50, and an image index beyond the image list falls back to 0. Each item's
/// Tag holds the child's position as text, which LVDClick uses to find the record again. Requires
/// doc2 to be loaded and act to be a valid index.
/// </summary>
public void Zapoln() {

lv.Items.Clear();

XmlNode node1 = doc2.DocumentElement.ChildNodes[1].ChildNodes[act];

if (node1.HasChildNodes == true){

int kol = 0;
ArrayList cat = new ArrayList();

int kolim = imageList1.Images.Count;

for (int i = 0; i < node1.ChildNodes.Count; i++) {

	string item1 = node1.ChildNodes[i].Attributes[0].Value; // имя
	string item2 = node1.ChildNodes[i].Attributes[1].Value; // сумма
	string item3 = node1.ChildNodes[i].Attributes[2].Value; // image

        double item2d = double.Parse(item2, System.Globalization.CultureInfo.InvariantCulture);
        string item2S = item2d.ToString("n", System.Globalization.CultureInfo.InvariantCulture);
        int img = int.Parse(item3);
	if (img >= kolim) img = 0;

        // Only rows whose image index matches the selected tab are listed, unless the filter is
        // -1.
        if (Filt == -1 || img == Filt) {
	ListViewItem item = new ListViewItem("", img);
	item.Tag = ""+i;
	lv.Items.Add(item);
	item.SubItems.Add(item1);
	item.SubItems.Add(item2S);
        }

	// On the first fill, one tab is added per distinct image index, in the order each first
	// appears. The cat list tracks the indexes that already have a tab.
	if (ZFilt == 0){
	int ind = cat.IndexOf(img);
	if (ind == -1) {
	   TabPage tabPage1 = new TabPage();           
	   tabPage1.ImageIndex = img;
	   tabPage1.Tag = img;
	   tabControl1.Controls.Add(tabPage1);
	   cat.Add(img);
	   kol += 1;
	}
	}
}

// Set only when the group has records, so an empty group leaves the tabs to be built on a later
// call.
ZFilt = 1;

} 
}

/// <summary>
/// Setting the group index reloads the file named by fileN and refills the list, so fileN must be
/// set first.
/// </summary>
public int actionN {
       get { return act; }
       set { // для окна Edit
	  act = value;

	  doc2.Load(file);
	  Zapoln();
       }
}

/// <summary>
/// Toggles the calculator. Hiding it this way clears its input and pending operation without
/// touching the amount.
/// </summary>
public void KALClick(object obj, System.EventArgs e) {
if (!kal.Visible) kal.Visible = true;
else {
  kal.my = "";
  kal.tb.Text = "";
  kal.akt = "";
  kal.oper = 0;
  kal.oper1 = "";
  kal.oper2 = "";
  kal.Visible = false;
}
}

/// <summary>
/// Copies the calculator's result text into the amount, then clears and hides the calculator the
/// same way KALClick does.
/// </summary>
public void Ok(object obj, System.EventArgs e) {
this.ud.Text = kal.my;
kal.my = "";
kal.tb.Text = "";
kal.akt = "";
kal.oper = 0;
kal.oper1 = "";
kal.oper2 = "";
kal.Visible = false;
}

/// <summary>
/// Acts only when exactly one row is selected. The row's Tag gives the record's position in the
/// group, and the name, amount and image index are read again from there. Assigning the amount
/// through Value throws if it lies outside 0..maxce. The image index is clamped as in Zapoln, and
/// scroll is set so risstat brings the matching picture into view.
/// </summary>
public void LVDClick(object obj, System.EventArgs e) {
int v = lv.Items.Count;
if (v > 0) {
int SelItem = lv.SelectedItems.Count;
if (SelItem == 1) {

int mv = int.Parse(lv.FocusedItem.Tag.ToString());
if (mv >= 0) {
XmlNode node1 = doc2.DocumentElement.ChildNodes[1].ChildNodes[act];

if (node1.HasChildNodes == true){
         string item1 = node1.ChildNodes[mv].Attributes[0].Value; // имя
         string item2 = node1.ChildNodes[mv].Attributes[1].Value; // сумма
         decimal item2d =  decimal.Parse(item2, System.Globalization.CultureInfo.InvariantCulture); // сумма
 	 int img = int.Parse(node1.ChildNodes[mv].Attributes[2].Value);

	this.t1.Text = item1;
        ud.Value = item2d;
	if (img >= imageList1.Images.Count) img = 0;
	pictureBox1.Image = imageList1.Images[img];
	icon = img;
        risindex = img;
	scroll = 1;
	risstat();
}
}}
}
}
/// <summary>
/// Drops the loaded document when the dialog closes.
/// </summary>
public void Close(object obj, System.EventArgs e) {
doc2 = null;
}
/// <summary>
/// Applies the captions now that the caller has set them. The date label gets tex1 in front, and
/// tex4 and tex6 also head the description and amount columns. It then builds the picture grid and
/// focuses the description.
/// </summary>
public void ZapNewLoad(object obj, System.EventArgs e) {
string a = tex1;
string dat = la.Text;
this.la.Text = a + " " + dat;
this.groupBox1.Text = tex2;
this.b0.Text = tex3;
this.groupBox2.Text = tex4;
this.checkBox1.Text = tex5;
this.groupBox3.Text = tex6;
this.groupBox4.Text = tex7;

this.columnHeader1.Text = "";
this.columnHeader2.Text = tex4;
this.columnHeader3.Text = tex6;

Ris();
this.t1.Select();

this.tabPage1.Text = use;
}

/// <summary>
/// Creates one clickable Pict per image, starting at index 1, so image 0 is never offered but
/// serves as the fallback in Zapoln and LVDClick. Pictures are laid out 13 to a row, 31 pixels
/// apart starting at x = 10, with rows 26 pixels apart; image 14, for example, starts the second
/// row at (10, 26). Each is named pict plus its index, which risstat matches.
/// </summary>
private void Ris() {

int kol = imageList1.Images.Count;

int kolmin = 10;
int tv = 0;
int th = 0;
for (int i = 1; i < kol; i++) {
if (th > 12) {
th = 0;
tv += 26;
}

Pict pict1 = new Pict();
EventHandler clickHandler = new EventHandler(PictClick);
pict1.nomN = i;

Image image1;
image1 = imageList1.Images[i];
pict1.Image = image1;
pict1.Name    = "pict" + i;
pict1.Parent = this.panel1;
pict1.SizeMode = PictureBoxSizeMode.CenterImage;
pict1.Location = new System.Drawing.Point(kolmin + 24*th + th*7, tv);
pict1.Size = new System.Drawing.Size(24, 24);
pict1.TabIndex = 14;
pict1.TabStop = false;
pict1.Click += clickHandler;
pict1.Cursor  = System.Windows.Forms.Cursors.Hand;
pict1 = null;

th = th + 1;	
}
}
 
/// <summary>
/// Makes the clicked picture the chosen icon without scrolling the panel.
/// </summary>
private void PictClick(object sender, System.EventArgs e) {

   Pict pict = (Pict) sender;

   pictureBox1.Image = imageList1.Images[pict.nomN];
   icon = pict.nomN;
   risindex = pict.nomN;
   risstat();

}

/// <summary>
/// Highlights the picture named after risindex in gold with a border and resets every other
/// picture. Every child of panel1 is cast to Pict, so only Ris should add controls there. When
/// scroll is 1, the panel scrolls that picture's row to the top. Top is relative to the scrolled
/// view and AutoScrollPosition.Y is negative, so Top 26 with Y -26 gives a content offset of 52.
/// </summary>
private void risstat() {
int kol = panel1.Controls.Count;
string pictname = "pict" + risindex;

      for (int i = 0; i < kol; i++) {

      string sss = panel1.Controls[i].Name;
      Pict pict = (Pict) panel1.Controls[i];

      if (sss == pictname) {
       panel1.Controls[i].BackColor = Color.Gold;
  	pict.BorderStyle = BorderStyle.FixedSingle;
        int dv = pict.Top - panel1.AutoScrollPosition.Y;
	if (scroll == 1) {
           Point tt = new Point(0, dv);
           panel1.AutoScrollPosition = tt;
	   scroll = 0;
	}
      }

      else {
  	pict.BorderStyle = BorderStyle.None;
	panel1.Controls[i].BackColor = System.Drawing.SystemColors.Control; 
      }

}
}
}

/// <summary>
/// Picture box that stores the image index it shows; PictClick reads it through nomN.
/// </summary>
public class Pict : PictureBox {
private int nom;
    public int nomN {
       get { return nom; }
       set { nom = value; }
    }
}
