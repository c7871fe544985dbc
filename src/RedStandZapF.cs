/*
 * Shows a dialog for maintaining the records in an XML file. The records sit under two sibling
 * nodes inside the document element's second child, one per tab. The caller sets fileN and then
 * actionN, which loads the file. It also supplies the two image lists, the tab captions and the
 * Texts list of UI strings, which must have at least 18 entries. On load the list view is filled
 * by Vis. Checking an item, saving from the editor group or deleting writes straight back to the
 * file. The shared fields s (current tab) and Redakt (record being edited, or -1) decide which XML
 * node each handler touches.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using System.Globalization;
using System.Xml;
//--------------------
public class RedStandZapF : Form
{
  private Button b1 = new Button();
  private Button b2 = new Button();
  private Button b2s = new Button();
  private Button b3 = new Button();
  private Button b4 = new Button();
  private Button b5 = new Button();
  /// <summary>
  /// Icon index of the record in the editor; it is set together with risindex and reset to 0
  /// whenever the editor closes.
  /// </summary>
  private int icon = 0;
  /// <summary>
  /// Image index chosen in the editor; it is written to the record's third attribute on save and
  /// used by risstat to find the picture to highlight.
  /// </summary>
  private int risindex = 0;
  /// <summary>
  /// One-shot flag: when it is 1, the next risstat call scrolls the picture panel to the
  /// highlighted picture and then clears it.
  /// </summary>
  private int scroll = 0;
  /// <summary>
  /// Text put between the field caption and the maximum in Proverka's warning.
  /// </summary>
  public string bolsh = "";
  /// <summary>
  /// Upper limit for a sum; it is also used as the NumericUpDown maximum.
  /// </summary>
  private Double maxce = 21000000;
  private Label Label1 = new Label();
  private Label Label2 = new Label();
  private Label Label3 = new Label();
  private NumericUpDown ud = new NumericUpDown();
  private ListView lv = new ListView();
  private ColumnHeader columnHeader1 = new ColumnHeader();
  private ColumnHeader columnHeader2 = new ColumnHeader();
  private ColumnHeader columnHeader3 = new ColumnHeader();
  private TabControl tabControl1 = new TabControl();
  private TabPage tabPage1 = new TabPage();
  private TabPage tabPage2 = new TabPage();
  /// <summary>
  /// Loaded only by the actionN setter; every save writes the whole document back to file.
  /// </summary>
  private XmlDocument doc2 = new XmlDocument();
  public String file;
  /// <summary>
  /// Second child of the document element; its children 0 and 1 hold the record lists for the first
  /// and second tab.
  /// </summary>
  private XmlNode root;
  public int act;
  public string t0;
  public string t1;
  public string fileN
  {
    get { return file; }
    set { file = value; }
  }
  public int actionN
  {
    get { return act; }
    set
    {
      act = value;
      // file must already be set through fileN, or Load has no path to read.
      doc2.Load(file);
      root = doc2.DocumentElement.ChildNodes[1];
    }
  }
  public ImageList ImageN
  {
    get { return imageList1; }
    set { imageList1 = value; }
  }
  public ImageList ImageN2
  {
    get { return imageList2; }
    set { imageList2 = value; }
  }
  public ArrayList TextN
  {
    get { return Texts; }
    set { Texts = value; }
  }
  public string t0N
  {
    get { return t0; }
    set { t0 = value; }
  }
  public string t1N
  {
    get { return t1; }
    set { t1 = value; }
  }
  private Panel panel1 = new Panel();
  private GroupBox groupBox1 = new GroupBox();
  private GroupBox groupBox2 = new GroupBox();
  private GroupBox groupBox3 = new GroupBox();
  private PictureBox pictureBox1 = new PictureBox();
  private TextBox text1 = new TextBox();
  private ImageList imageList1 = new ImageList();
  private ImageList imageList2 = new ImageList();
  private ArrayList Texts = new ArrayList();
  /// <summary>
  /// Index of the record open in the editor within the current tab's node, or -1 when nothing is
  /// being edited, which makes SavZap append instead of overwrite.
  /// </summary>
  public int Redakt = -1;
  public int NZap = -1;
  /// <summary>
  /// Current tab, taken from the selected TabPage's Tag (0 or 1); it picks both the XML child node
  /// and the image list.
  /// </summary>
  public int s = 0;
  /// <summary>
  /// Set to 1 while Vis fills the list, so Check does not write to the file during that fill.
  /// </summary>
  public int check = 0;
  public RedStandZapF()
    {
        this.StartPosition = FormStartPosition.CenterParent;
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.AutoScaleBaseSize = new Size(5, 13);
        this.ClientSize = new Size(540, 450);
        this.ControlBox = false;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.ShowInTaskbar = false;
        this.Text = "000";
        this.Load += new EventHandler(NewLoad);
        this.Closed += new EventHandler(Close);

        //--Размещаем Grid
        groupBox1.Location = new Point(10, 10);
        groupBox1.Size = new Size(520, 180);
        groupBox1.Text = "zapisi";
        groupBox1.Parent = this;
        groupBox1.FlatStyle = FlatStyle.System;

        lv.BackColor = System.Drawing.Color.White;
        // Columns are icon, name and sum; the name column width is lv.Width-142 = 512-142 = 370.
        lv.Columns.AddRange(new ColumnHeader[] { columnHeader1, columnHeader2, columnHeader3});
        lv.Parent = groupBox1;
        lv.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
        lv.FullRowSelect = true;
        lv.GridLines = true;
        lv.Location = new System.Drawing.Point(2, 36);
        lv.MultiSelect = false;
        lv.Name = "lV1";
        lv.Size =  new System.Drawing.Size(512, 140);
        columnHeader1.Width = 40;
        columnHeader2.Width =  lv.Width-142;
        columnHeader3.Width = 80;
        lv.CheckBoxes = true;
        lv.View =  System.Windows.Forms.View.Details;
        lv.SmallImageList = imageList1;
        lv.TabIndex = 0;

        // Checkbox changes are written to the file right away by Check.
        lv.ItemCheck += new ItemCheckEventHandler(Check);
        
        tabControl1.Location = new Point(2, 16);
        tabControl1.Size = new Size(503, 30);
        tabControl1.Parent = groupBox1;
        tabControl1.ImageList = imageList1;
        // The Tag values 0 and 1 are read back as s when the tab changes.
        tabPage1.Tag = 0;
        tabControl1.Controls.Add(tabPage1);
        tabPage2.Tag = 1;
        tabControl1.Controls.Add(tabPage2);
        tabControl1.SelectedIndexChanged += new EventHandler(TabControl1SelectedIndexChanged);
        
        b3.Parent = this;
        b3.Text = "udalit videlennuyu zapis";
        b3.Location = new Point(10, 194);
        // The three record buttons split the 540-pixel width into thirds of 180: b3 at x=10 with
        // width 165, b4 at 185 with width 170, b5 at 365 with width 165.
        b3.Size = new Size(this.ClientSize.Width/3-15, 24);
        b3.FlatStyle = FlatStyle.System;
        b3.Click += new EventHandler(DelZap);

        b4.Parent = this;
        b4.Text = "redaktirovat videlennuyu zapis";
        b4.Location = new Point(this.ClientSize.Width/3+5, 194);
        b4.Size = new Size(this.ClientSize.Width/3-10, 24);
        b4.FlatStyle = FlatStyle.System;
        b4.Click += new EventHandler(RedZap);

        b5.Parent = this;
        b5.Text = "novaya zapis";
        b5.Location = new Point(this.ClientSize.Width /3*2 +5, 194);
        b5.Size = new Size(this.ClientSize.Width /3-15, 24);
        b5.FlatStyle = FlatStyle.System;
        b5.Click += new EventHandler(NewZap);
        
        Label1.Parent = this;
        Label1.Location = new Point(10, 230);
        Label1.AutoSize = true;
        Label1.Size = new Size(this.ClientSize.Width-20, 40);
        Label1.Text = "pomechennie zapisi vkliuchayutsia v standartniy paket";
        //--Группа редактора
        groupBox2.Location = new Point(10, 250);
        groupBox2.Size = new Size(520, 160);
        groupBox2.Text = "redaktor";
        groupBox2.Parent = this;
        groupBox2.FlatStyle = FlatStyle.System;
        // The editor stays disabled until NewZap or RedZap opens it; Ris only builds the picture
        // choices while it is enabled.
        groupBox2.Enabled = false;

        panel1.Location = new Point(52, 16);
        panel1.Size = new Size(460, 53);
        panel1.Parent = groupBox2;
        panel1.AutoScroll = true;
        panel1.BorderStyle = BorderStyle.Fixed3D;

        pictureBox1.Location = new Point(15, 30);
        pictureBox1.Size = new Size(22, 22);
        pictureBox1.BackColor = System.Drawing.SystemColors.Control;
        pictureBox1.Parent = groupBox2;
        pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;
        pictureBox1.BorderStyle = BorderStyle.FixedSingle;
          
        Label2.Parent = groupBox2;
        Label2.Location = new Point(52, 80);
        Label2.AutoSize = true;
        Label2.Size = new Size(40, 18);
        Label2.Text = "nazvanie";

        text1.Parent = groupBox2;
        text1.Location = new Point(52, 98);
        text1.Size = new Size(350, 24);
        // Capped at 150 characters here, and SavZap also requires at least 3.
        text1.MaxLength = 150;
        text1.Name = "t1";
        text1.Text = "";
   	  
        ud.Parent = groupBox2;
        ud.DecimalPlaces = 2;
        ud.ImeMode = ImeMode.NoControl;
        ud.Location = new Point(410, 98);
        ud.Maximum = (decimal)maxce;
        ud.Name = "UpDown1";
        ud.Size = new Size(100, 24);
        ud.TabIndex = 2;
        ud.ThousandsSeparator = true;

        Label3.Parent = groupBox2;
        Label3.Location = new Point(410, 80);
        Label3.AutoSize = true;
        Label3.Size = new Size(40, 18);
        Label3.Text = "summa";

        b2.Parent = groupBox2;
        // Caption is set per mode: Texts[13] for a new record and Texts[10] for an edit.
        b2.Text = "";
        b2.Location = new Point(groupBox2.ClientSize.Width / 2 - 205, groupBox2.ClientSize.Height - 30);
        b2.Size = new Size(200, 24);
        b2.FlatStyle = FlatStyle.System;
        b2.Click += new EventHandler(SavZap);

        b2s.Parent = groupBox2;
        b2s.Text = "";
        b2s.Location = new Point(groupBox2.ClientSize.Width/2 +5, groupBox2.ClientSize.Height - 30);
	      b2s.Size = new Size(200, 24);
        b2s.FlatStyle = FlatStyle.System;
        b2s.Click += new EventHandler(Otmen);

        b1.Parent = this;
        b1.Text = "OK";
        b1.Location = new Point(this.ClientSize.Width / 2-30, this.ClientSize.Height - 30);
        b1.Size = new Size(60, 24);
        b1.FlatStyle = FlatStyle.System;
        b1.DialogResult = DialogResult.OK;

	}//Конец конструктора***************************
//----------------------------------------------------------------------------
//Проверка суммы
public void Proverka()
{
  if (ud.Text.Trim() == "")
  {
  // An empty box is treated as zero so the parse below does not fail on an empty string.
  ud.Text = "0";
  }
  Double k = Double.Parse(ud.Text);
  // Over-limit values are reported and clamped back to maxce, with focus returned to the box.
  if (k > maxce)
  {
   MessageBox.Show("\""+Label3.Text+"\" "+bolsh+" "+maxce.ToString("n") + " !", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
   ud.Text = maxce.ToString();
   ud.Focus();
  }
}
//----------------------------------------------------------------------------

//******************************************************************************
//Новый
public void NewZap(Object obj, System.EventArgs e)
{
  // Delete and edit are disabled while a new record is typed; Otmen or SavZap turns them back on.
  b3.Enabled = false;
  b4.Enabled = false;
  groupBox2.Enabled = true;
   pictureBox1.BackColor = System.Drawing.Color.White;
   b2.Text = Texts[13].ToString();

   // Called after the editor group is enabled, because Ris builds the picture choices only when it
   // is enabled.
   Ris();
}
//******************************************************************************
//Отменить 
public void Otmen(Object obj, System.EventArgs e)
{
    // When an edit is cancelled, the list selection goes back to the record that was being edited.
    if(Redakt!=-1)
    { 
        for (int i=0;i<lv.Items.Count;i++)
        {
          if (lv.Items[i].Tag.ToString() == Redakt.ToString())
          {
            lv.Focus();
            lv.Items[i].Selected = true;
            lv.Items[i].Focused = true;
            lv.EnsureVisible(i);
            break;
          }
        }
    }
      // Resets the editor to its closed state and clears Redakt so the next save counts as new.
      pictureBox1.Image = null;

      pictureBox1.BackColor = System.Drawing.SystemColors.Control;
      groupBox2.Enabled = false;
      panel1.Controls.Clear();
      text1.Text = "";
      ud.Value = 0;
      b2.Text = "";

      b3.Enabled=true;
      b4.Enabled=true;
      b5.Enabled=true;
      Redakt = -1;
      icon = 0;
      risindex = 0;
}
//Сохранить
public void SavZap(Object obj, System.EventArgs e)
{
      Proverka();
      string t = text1.Text;
      // Names shorter than 3 characters are refused with the Texts[16]/Texts[17] error box and
      // nothing is saved.
      int l = t.Length;
      if (l >= 3)
      {
        
        if(Redakt!=-1)
        {
          // Edit mode overwrites the name, sum and icon attributes by position (0, 1, 2); the
          // "stand" flag at position 3 is left unchanged.
          XmlNode t1 = doc2.DocumentElement.ChildNodes[1].ChildNodes[s];
          t1.ChildNodes[Redakt].Attributes[0].Value=text1.Text;
          // The sum is stored with invariant "n" formatting, e.g. 1234.5 becomes "1,234.50", which
          // RedZap and Vis parse back with the invariant culture.
          t1.ChildNodes[Redakt].Attributes[1].Value=decimal.Parse(ud.Text).ToString("n",CultureInfo.InvariantCulture);
          t1.ChildNodes[Redakt].Attributes[2].Value=risindex.ToString();
          doc2.Save(file);
          // Vis rebuilds the list from the saved document, and then the loop below finds and
          // reselects the edited row by its Tag.
          Vis();
          t1=null;
          for (int i=0;i<lv.Items.Count;i++)
          {
            if (lv.Items[i].Tag.ToString() == Redakt.ToString())
            {
              lv.Focus();
              lv.Items[i].Selected = true;
              lv.Items[i].Focused = true;
              lv.EnsureVisible(i);
              break;
            }
          }

    
      pictureBox1.Image = null;
      pictureBox1.BackColor = System.Drawing.SystemColors.Control;
      groupBox2.Enabled = false;
      panel1.Controls.Clear();
      text1.Text = "";
      ud.Value = 0;
      b2.Text = "";

      b3.Enabled=true;
      b4.Enabled=true;
      b5.Enabled=true;
      
      Redakt = -1;
      icon = 0;
      risindex = 0;
        }
        else
        {
          XmlNode t1 = doc2.DocumentElement.ChildNodes[1].ChildNodes[s];
          // The child count before appending equals the new record's index: with 5 records, d=5
          // and the new element becomes child 5, which is the Tag searched for after Vis.
          int d = t1.ChildNodes.Count;
          string name = text1.Text;
          string summ = decimal.Parse(ud.Text).ToString("n",CultureInfo.InvariantCulture);
          string icoo = risindex.ToString();

          XmlElement xel1 = doc2.CreateElement("action");
          xel1.SetAttribute("name", name);
          xel1.SetAttribute("number", summ);
          xel1.SetAttribute("ico", icoo);
          // New records start with "stand" 0, so they appear unchecked.
          xel1.SetAttribute("stand", "0");
          t1.AppendChild(xel1);

          doc2.Save(file);
          Vis();
          t1=null;
          name=null;
          summ=null;
          icoo=null;
          for (int i=0;i<lv.Items.Count;i++)
          {
            if (lv.Items[i].Tag.ToString() == d.ToString())
            {
              lv.Focus();
              lv.Items[i].Selected = true;
              lv.Items[i].Focused = true;
              lv.EnsureVisible(i);
              break;
            }
          }

      pictureBox1.Image = null;
      pictureBox1.BackColor = System.Drawing.SystemColors.Control;
      groupBox2.Enabled = false;
      panel1.Controls.Clear();
      text1.Text = "";
      ud.Value = 0;
      b2.Text = "";

      b3.Enabled=true;
      b4.Enabled=true;
      b5.Enabled=true;

      Redakt = -1;
      icon = 0;
      risindex = 0;
        }
      }
      else 
      {
      string vvv=Texts[16].ToString();
      string v1=Texts[17].ToString();
      MessageBox.Show(vvv,v1,MessageBoxButtons.OK,MessageBoxIcon.Error);

      }
}
//Редактировать
public void RedZap(Object obj, System.EventArgs e)
{
  // Does nothing unless exactly one row is selected; the row's Tag is the record's index among the
  // current tab's child nodes.
  int l = lv.Items.Count; 
  if (l > 0)
  {
    int k = lv.SelectedItems.Count;
    if (k == 1)
    {
      string ww = lv.SelectedItems[0].Tag.ToString();
      int id=-1;
      id = int.Parse(ww);
      if(id>=0)
      {
      XmlNode p = doc2.DocumentElement.ChildNodes[1].ChildNodes[s];
      groupBox2.Enabled = true;
      pictureBox1.BackColor = System.Drawing.Color.White;
      b2.Text = Texts[10].ToString();

      // Ris builds the pictures before risstat, because risstat looks for the one matching
      // risindex among the panel's controls.
      Ris();
      
      int ic = int.Parse(p.ChildNodes[id].Attributes[2].Value);
      decimal sm = decimal.Parse(p.ChildNodes[id].Attributes[1].Value,CultureInfo.InvariantCulture);
      string na = p.ChildNodes[id].Attributes[0].Value;

      icon = ic;
      risindex = ic;
      // Asks risstat to scroll the picture panel so the record's current icon is visible.
      scroll = 1;
      risstat();
      if  (s == 0)
      {
          // An icon index past the end of the image list falls back to image 0 for the preview.
          if (ic >= imageList1.Images.Count) { ic = 0; }
          pictureBox1.Image =  imageList1.Images[ic];
      }
      if (s == 1)
      {
          if (ic >= imageList2.Images.Count) { ic = 0; }
          pictureBox1.Image = imageList2.Images[ic];
      }
      text1.Text = na;
      ud.Value = sm;

      // Only the edit button stays enabled, so delete and new are blocked until the edit is saved
      // or cancelled.
      b3.Enabled=false;
      b5.Enabled=false;

      Redakt = id;
      for (int i=0;i<lv.Items.Count;i++)
      {
        if (lv.Items[i].Tag.ToString() == Redakt.ToString())
        {
          lv.Focus();
          lv.Items[i].Selected = true;
          lv.Items[i].Focused = true;
          lv.EnsureVisible(i);
          break;
        }
      }
      p=null;
      GC.Collect();
      GC.WaitForPendingFinalizers();
      GC.Collect();
      }
    }
  }
}
//Удалить
public void DelZap(Object obj, System.EventArgs e)
{
 // Deleting is ignored while a record is open in the editor.
 if (Redakt == -1)
 {
    int l = lv.Items.Count; 
    if (l > 0)
    {
      int k = lv.SelectedItems.Count;
      if (k == 1)
      {
      string ww = lv.SelectedItems[0].Tag.ToString();
      int id=-1;
      id = int.Parse(ww);
      if(id>=0)
      {
      // The editor is cleared before the confirmation is shown, whichever answer is given.
      pictureBox1.Image = null;

      pictureBox1.BackColor = System.Drawing.SystemColors.Control;
      groupBox2.Enabled = false;
      panel1.Controls.Clear();
      b2.Text = "";
      text1.Text = "";
      ud.Value = 0;
      Redakt = -1;

      DialogResult dr;
      string v = Texts[4].ToString();
      string v1 = Texts[5].ToString();
      // Texts[5] is the message and Texts[4] the caption.
      dr = MessageBox.Show(v1, v, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
      if (dr == DialogResult.Yes)
      {
      XmlNode p = doc2.DocumentElement.ChildNodes[1].ChildNodes[s];
      // Removing a child shifts the indexes of later records, and Vis then re-tags every row with
      // its new index.
      p.RemoveChild(p.ChildNodes[id]);
      doc2.Save(file);
      p=null;
      
      Vis();
      }
      else
      {
        // On "No" the same row is selected again.
        for (int i=0;i<lv.Items.Count;i++)
        {
          if (lv.Items[i].Tag.ToString() == id.ToString())
          {
            lv.Focus();
            lv.Items[i].Selected = true;
            lv.Items[i].Focused = true;
            lv.EnsureVisible(i);
            break;
          }
      }
      }
      }
    }
  }
 }
}
//**********************************************************************************
// Редактируем Чек-Боксы
public void Check(Object obj, ItemCheckEventArgs e)
{
// ItemCheck fires before the checkbox changes, so Checked still holds the old state: an unchecked
// item is becoming checked and gets "1" in the "stand" attribute.
if (check == 0)  //проверка на первоначальное заполнение грида
{
  // Tag holds the boxed int index set by Vis, so it can be cast directly here.
  int indx = (int)lv.Items[e.Index].Tag;
  if (lv.Items[e.Index].Checked != true)
  {
  root.ChildNodes[s].ChildNodes[indx].Attributes[3].Value = "1";
  }
  else
  {
  root.ChildNodes[s].ChildNodes[indx].Attributes[3].Value = "0";
  }
  doc2.Save(file);
}
}
//**********************************************************************************
// Изменение закладок
public void TabControl1SelectedIndexChanged(Object obj, System.EventArgs e)
 {
  // Switching tabs cancels any open edit and reloads the list from the other child node and image
  // list.
  s = (int)(tabControl1.SelectedTab.Tag);
   pictureBox1.Image = null;

  pictureBox1.BackColor = System.Drawing.SystemColors.Control;
  groupBox2.Enabled = false;
  panel1.Controls.Clear();
  text1.Text = "";
  ud.Value = 0;
  b2.Text = "";

  b3.Enabled=true;
  b4.Enabled=true;
  b5.Enabled=true;
  Redakt = -1;
  icon = 0;
  risindex = 0;

  Vis();
 }
//************************************************************************
  
//----------------------------------------------------------------------------     
// Сделать видимыми
private void Vis()   // запись в грид
{
if (root.HasChildNodes)
 {
  // Each row gets Tag = child index, the sum as text and an icon index; the row is checked when
  // the fourth attribute is 1.
  int d = root.ChildNodes[s].ChildNodes.Count;
  lv.Items.Clear();
  check = 1;
  //выбрали вкладку
  int bb = 0;
  if (s == 0)
  {
        lv.SmallImageList = imageList1;
        bb = imageList1.Images.Count;
  }
  if (s == 1)
  {
        lv.SmallImageList = imageList2;
        bb = imageList2.Images.Count;
  }

  for (int i = 0; i < d; i++)   //запись
  {
	int v = int.Parse(root.ChildNodes[s].ChildNodes[i].Attributes[2].Value);
   int vv = int.Parse(root.ChildNodes[s].ChildNodes[i].Attributes[3].Value);
   // Icon indexes not covered by the current image list are shown as image 0; for example ico 7
   // with a 5-image list shows image 0.
   if (v >= bb) { v = 0;}
   ListViewItem lvi = new ListViewItem("", v);
   lvi.Tag = i;
   if (vv == 1)
     {
     lvi.Checked = true; 
     }
    lv.Items.Add(lvi);
    lvi.SubItems.Add(root.ChildNodes[s].ChildNodes[i].Attributes[0].Value);
    // Sums are reparsed and reformatted with invariant "n" formatting, so a stored "1234.5" is
    // shown as "1,234.50".
    Double n = Double.Parse(root.ChildNodes[s].ChildNodes[i].Attributes[1].Value,CultureInfo.InvariantCulture);
    lvi.SubItems.Add(n.ToString("n",CultureInfo.InvariantCulture));
  lvi=null;
  }
 check=0;
 }
 // Rebuilds the picture choices too, which only takes effect while the editor is open.
 Ris();
}
//*******************************************************************************
// Соответствие языку
 public void NewLoad(Object obj, System.EventArgs e)
{
  // Texts must already be filled here, since every caption is read from it by fixed index.
  groupBox1.Text = Texts[0].ToString();
  b3.Text = Texts[1].ToString();
  b4.Text = Texts[2].ToString();
  b5.Text = Texts[3].ToString();
  columnHeader1.Text = Texts[6].ToString();
  columnHeader2.Text = Texts[7].ToString();
  columnHeader3.Text = Texts[8].ToString();
  Label1.Text = Texts[9].ToString();
  groupBox2.Text = Texts[11].ToString();
  b2s.Text = Texts[12].ToString();
  Label2.Text = Texts[14].ToString();
  Label3.Text = Texts[15].ToString();
  tabPage1.Text = t0;
  tabPage2.Text = t1;

  Vis();
}
//***************************************************** 
//закрытие
public void Close(Object obj, System.EventArgs e)
  {
   // Drops the loaded document and node when the form closes; the form cannot read or save the
   // file after this.
   doc2 = null;
   root = null;
   GC.Collect();
   GC.WaitForPendingFinalizers();
   GC.Collect();
  }
// Создать картинки
private void Ris()
{
 if (groupBox2.Enabled == true)
  {
   panel1.Controls.Clear();
   // Picture count comes from the current tab's image list; the loop starts at 1, so image 0 is
   // never offered as a choice.
   int k = imageList1.Images.Count;
   if (s == 1)
   {
        k = imageList2.Images.Count;
   }
   int l = 10;
   int q = 0;
   int q1 = 0;
   for (int i = 1; i < k; i++)
    {
     // Thirteen pictures per row (q1 from 0 to 12), 26 pixels between rows; the 14th picture
     // (i=14) starts the second row at y=26.
     if (q1 > 12) {q1 = 0; q = q + 26;} // q - это y
     Pict p1 = new Pict();  
     EventHandler clickHandler = new EventHandler(PictClick);
     p1.nomN = i;
     System.Drawing.Image k1 = imageList1.Images[i];
      if (s == 1)
      {
      k1 = imageList2.Images[i];
      }
     p1.Image = k1;
     // risstat finds the highlighted picture by this "pict" + index name.
     p1.Name = "pict"+i.ToString();
     p1.Parent = panel1;
     p1.SizeMode = PictureBoxSizeMode.CenterImage;
     // Columns are 31 pixels apart starting at x=10, so the 13th column sits at 10+31*12 = 382,
     // and its 24-pixel picture ends at 406, inside the 460-wide panel.
     p1.Location = new Point(l+24*q1+q1*7, q);
     p1.Size = new Size(24, 24);
     p1.TabIndex = 14;
     p1.TabStop = false;
     p1.Click+=clickHandler;
     p1.Cursor = System.Windows.Forms.Cursors.Hand;
     p1 = null;
     q1++;
    }

  pictureBox1.BackColor = System.Drawing.Color.White;
  }
  else
  {
   pictureBox1.BackColor = System.Drawing.SystemColors.Control;
  }
}
//----------------  Выбор картинки
private void PictClick(Object sender, System.EventArgs e)
      {
       // nomN was set by Ris to the picture's image index, so it is used both as the preview image
       // and as the icon saved with the record.
       Pict p = (Pict)sender;
      if  (s == 0)
      {
          pictureBox1.Image =  imageList1.Images[p.nomN];

      }
      if (s == 1)
      {
          pictureBox1.Image = imageList2.Images[p.nomN];
      }
       icon = p.nomN;
       risindex = p.nomN;
       risstat();
       p = null;
      }
//------------------ Выделение выбранной картинки
private void risstat()
 {
  // Highlights the picture whose name matches risindex in gold with a border and resets the rest;
  // when risindex is 0 or past the list, no picture matches.
  string t = "pict" + risindex.ToString();
  int c = panel1.Controls.Count;
  for (int i = 0; i < c; i++)
   {
    string u = panel1.Controls[i].Name;
    Pict g = (Pict)panel1.Controls[i];
    if (u == t)
     {
      panel1.Controls[i].BackColor = System.Drawing.Color.Gold;
      g.BorderStyle = BorderStyle.FixedSingle;    
      // AutoScrollPosition.Y is negative while scrolled, so subtracting it turns Top into the
      // picture's offset within the whole scrolled area, which is then set as the new scroll
      // position.
      int top = g.Top - panel1.AutoScrollPosition.Y;
      if (scroll == 1)
       {
        System.Drawing.Point pt = new Point(0, top);
        panel1.AutoScrollPosition = pt;
        scroll=0;
       }
     }
    else 
     {
      g.BorderStyle = BorderStyle.None;
      panel1.Controls[i].BackColor = System.Drawing.SystemColors.Control;
     }
    g = null;
   }
 }

}// Конец класса RedStandZapF
