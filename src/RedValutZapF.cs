/*
 * Maintains a list of named rates stored under the third child of an XML file's document element.
 * Each entry is a cur element with a name attribute and a course attribute. Setting fileN and then
 * actionN loads the file, and Vis builds one row per entry with an edit button and a delete button
 * that carry the row's index. The lower group appends a new entry, or, once an edit button has
 * stored its index in redakt, overwrites that entry. Every add, edit or delete saves the file at
 * once, reloads it and rebuilds the rows.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Xml;
using System.Data.OleDb;
using System.Globalization;


public class RedValutZapF : Form
{

XmlNode root;
private XmlDocument doc2=new XmlDocument();

/// <summary>
/// a1 is the message text and a2 its caption, shown when the entered name is too short.
/// </summary>
public string a1;
public string a1N
 {get{return a1;}
  set{a1=value;}}

public string a2;
public string a2N
 {get{return a2;}
  set{a2=value;}}

/// <summary>
/// Display strings. sz and nz are the list and input group titles, nz2 is the input title in edit
/// mode, ib and db label the row buttons, pb and pb2 label the save button in add and edit mode,
/// and pb3 labels the clear button.
/// </summary>
public string sz;
public string szN
 {get{return sz;}
  set{sz=value;}}


public string nz;
public string nz2;
public string ib;
public string ibN
 {get{return ib;}
  set{ib=value;}}

 public string db;
public string dbN
 {get{return db;}
  set{db=value;}}

public string pb;
public string pb2;
public string pb3;

/// <summary>
/// A running TabIndex for generated row controls. Vis continues from its current value on each
/// rebuild instead of restarting at zero.
/// </summary>
public int tab=0;
private Button b1=new Button();
private Panel panel1 = new Panel();
private GroupBox groupBox1 = new GroupBox(); 
private GroupBox groupBox2 = new GroupBox(); 

public string file;
public string fileN
 {get{return file;}
  set{file=value;}}

public int act;
/// <summary>
/// The setter loads file, so fileN must be set first. It keeps the document element's third child
/// as root.
/// </summary>
public int actionN
{
get {return act;}
set {
           act=value;
			doc2.Load(file);
	     	root=doc2.DocumentElement.ChildNodes[2];
	     }
}

/// <summary>
/// A value of -1 means the input group adds a new entry. A value of 0 or more is the child index
/// that New overwrites.
/// </summary>
public int redakt=-1;
private TextBox tex1n = new TextBox();
private NumericUpDown udn = new NumericUpDown();
private Button bpl = new Button();
private Button bpl2 = new Button();




public RedValutZapF()
 {

  StartPosition=FormStartPosition.CenterParent;

  FormBorderStyle=FormBorderStyle.FixedDialog;	
  AutoScaleBaseSize = new System.Drawing.Size(5, 13);
  Font = new System.Drawing.Font("Tahoma", 8);
  ClientSize = new System.Drawing.Size(500, 250);
  ControlBox=false;
  MaximizeBox=false;
  MinimizeBox=false;
  ShowInTaskbar=false;
  Text="000";

  Load+=new EventHandler(NewLoad);
  Closed+=new EventHandler(Close);


	groupBox1.Parent =this;
	groupBox1.Location = new Point(10,10);
	groupBox1.Size=new Size(ClientSize.Width-20,ClientSize.Height-105);
	groupBox1.Text="jjj";
    groupBox1.FlatStyle=FlatStyle.System;
	groupBox1.Enabled=true;

      panel1.Location = new Point(5,16);
      panel1.Size=new Size(groupBox1.Width-10,groupBox1.Height-20);
      panel1.Parent=groupBox1;
      panel1.AutoScroll=true;
      panel1.BorderStyle=BorderStyle.None;


	 groupBox2.Parent =this;
	groupBox2.Location = new Point(10,ClientSize.Height-90);
	groupBox2.Size=new Size(ClientSize.Width-20,50);
	// nz is still null at this point, since fields can only be set after construction. Vis applies
	// the real title on load.
	groupBox2.Text=nz;
    groupBox2.FlatStyle=FlatStyle.System;
	groupBox2.Enabled=true;

	tex1n.Parent = groupBox2;
	tex1n.Location = new Point(15,20);
    tex1n.Size = new Size(150,24);
    tex1n.MaxLength=20;
    tex1n.Text="";



	udn.Parent=groupBox2;
    udn.DecimalPlaces=2;
    udn.ImeMode=ImeMode.NoControl;
	udn.Location = new Point(175, 20);
    // The up-down allows up to 1,000,000,000, but New clamps the stored value to 0..1,000,000.
    udn.Maximum=1000000000;
	udn.Name = "UpDnew";
   	udn.Size = new System.Drawing.Size(100, 24);
	udn.TabIndex=2;
    udn.Value = 0;
    udn.ThousandsSeparator=true;


    bpl.Parent=groupBox2;
	bpl.Location = new Point(285, 20);
    bpl.Size = new Size(80,20);
    bpl.FlatStyle=FlatStyle.System;
    bpl.Click+=new EventHandler(New);


    bpl2.Parent=groupBox2;
	bpl2.Location = new Point(375, 20);
    bpl2.Size = new Size(80,20);
    bpl2.FlatStyle=FlatStyle.System;
    bpl2.Click+=new EventHandler(Clear);



	b1.Parent=this;
	b1.Text = "OK";
    b1.Location = new Point(ClientSize.Width/2-30,ClientSize.Height-30);
    b1.Size = new Size(60,24);
    b1.FlatStyle=FlatStyle.System;
    b1.DialogResult=DialogResult.OK;




 }
// ===========================================
public void Vis()
 {

    int i;
    
    int len3,j1;
    int k2=34;
    

 
     // Clearing the panel first drops the previous build's controls. Row i sits at y = 34*i
     // because j1 is 0, so i = 2 is placed at y = 68.
     len3=root.ChildNodes.Count;
     j1=0;

     panel1.Controls.Clear();

     if(root.HasChildNodes)
       {

     	for(i=0;i<len3;i++)
          {
          string s1=root.ChildNodes[i].Attributes[0].Value;

          TextBox tex = new TextBox();
 	      tex.Parent = panel1;
 	      tex.Location = new Point(10,j1+k2*i);
          tex.Size = new Size(150,24);
          tex.ReadOnly=true;
          tex.MaxLength=20;
          tex.Text=s1;
          tex.TabIndex=tab;
          tab++;
          tex=null;


          string s2=root.ChildNodes[i].Attributes[1].Value;
          // Stored courses contain group separators, for example "1,500.50". decimal.Parse with
          // the invariant culture accepts them, and the "n" format redisplays the value the same
          // way.
          decimal d1=decimal.Parse(s2,CultureInfo.InvariantCulture);


          TextBox udn = new TextBox();
	      udn.Parent=panel1;
	      udn.Location = new Point(170, j1+k2*i);
          udn.Size = new Size(100,24);
          udn.Text=d1.ToString("n",CultureInfo.InvariantCulture);
          udn.ReadOnly=true;
          udn.TabIndex=tab;
          tab++;
          udn=null;


          // Each button keeps the entry's position from build time, which is why every change
          // rebuilds the rows.
          KnopIz  osn = new KnopIz();
	      osn.Parent=panel1;
	      osn.Location = new Point(280,j1+k2*i);
          osn.Size = new Size(80,20);
          osn.Text=ib;
          osn.FlatStyle=FlatStyle.System;
          osn.izN=i;
          osn.Click+=new EventHandler(Iz);
          osn=null;


          KnopDel  osnDel = new KnopDel();
	      osnDel.Parent=panel1;
	      osnDel.Location = new Point(370,j1+k2*i);
          osnDel.Size = new Size(80,20);
          osnDel.Text=db;
          osnDel.FlatStyle=FlatStyle.System;
          osnDel.indN=i;
          osnDel.Click+=new EventHandler(Del);
          osnDel=null;


           if(i==len3-1)
               {panel1.AutoScrollPosition=new Point(0,j1+k2*i);}

          }

        }




  groupBox1.Text=sz;
  groupBox2.Text=nz;
  bpl.Text=pb;
  bpl2.Text=pb3;
 
  // Places the caret at the start of the name box, ready for typing.
  tex1n.SelectionStart=0;
  tex1n.SelectionLength=0;
   tex1n.Select();
 }

// ==========================================
public void NewLoad(object obj,EventArgs e)
 {
  Vis();
 }
// ==========================================
public void Clear(object obj,EventArgs e)
 {
  // Returns the input group to add mode without touching the file.
  redakt=-1;
  udn.Text="0";
  tex1n.Text="";
  bpl.Text=pb;
  groupBox2.Text=nz;
 }
// ==========================================
public void Iz(object obj,EventArgs e)
 {

   // This copies the entry into the inputs and switches to edit mode for that index. The cast
   // requires the sender to be a KnopIz.
   KnopIz bat = (KnopIz)obj;
   int ind1=bat.izN;

   string s2=root.ChildNodes[ind1].Attributes[1].Value;
   decimal d1=decimal.Parse(s2,CultureInfo.InvariantCulture);
   string s1=root.ChildNodes[ind1].Attributes[0].Value;
   
   udn.Value=d1;
   tex1n.Text=s1;
   
   bpl.Text=pb2;
   redakt=ind1;
  
   groupBox2.Text=nz2;
 }
// ==========================================
public void Del(object obj,EventArgs e)
 {

   KnopDel bat = (KnopDel)obj;
   int ind1=bat.indN;
   int len3=root.ChildNodes.Count;

   if(ind1<len3)
    {

     // The range check guards against an index beyond the current children. After Save and Load,
     // root must be read again, because the reload builds new nodes.
     root.RemoveChild(root.ChildNodes[ind1]);
     // The positions shift, so an entry open for editing is left, as the rebuilt rows show.
     if(redakt>=0) Clear(obj,e);

      doc2.Save(file);
      doc2.Load(file);
      root=doc2.DocumentElement.ChildNodes[2];
	  Vis();
    }

 }
// =========================================
public void New(object obj,EventArgs e)
 {
    
    string s1=tex1n.Text.Trim();

    // The trimmed name needs at least two characters. Shorter input shows the a1/a2 message and
    // changes nothing.
    if(s1.Length>1)
     {


      // The up-down text is parsed in the current culture and clamped to 0..1,000,000. It then
      // passes through double and out in the invariant "n" format, so 1500.5 is stored as
      // "1,500.50".
      decimal d1=decimal.Parse(udn.Text);
      if(d1<0)
         {d1=0;}
      if(d1>1000000)
        {d1=1000000;}
      

      string s2=d1.ToString();
      double db1=double.Parse(s2);
      string s3=db1.ToString("n",CultureInfo.InvariantCulture);




     if(redakt<0)
       {
        // The name is set before the course, which gives the attribute order that Vis and Iz read
        // by position.
        XmlElement elem = doc2.CreateElement("cur");
 		elem.SetAttribute("name",s1);
 		elem.SetAttribute("course",s3);
       
  		root.AppendChild(elem);
       }


     if(redakt>=0)
       {
        // Overwrites the edited entry by position: attribute 1 is the course and attribute 0 is
        // the name.
        root.ChildNodes[redakt].Attributes[1].Value = s3;
 		root.ChildNodes[redakt].Attributes[0].Value = tex1n.Text.Trim();
       }

 		// The reload replaces root, and Vis restores the add-mode texts. The inputs are then reset
 		// to add mode.
 		doc2.Save(file);
        doc2.Load(file);
       root=doc2.DocumentElement.ChildNodes[2];
	    Vis(); 
        tex1n.Text="";
        udn.Value=0;
        redakt=-1;

   }
   else
   {
       MessageBox.Show(a1,a2,MessageBoxButtons.OK,MessageBoxIcon.Stop);}



 }
// ===========================================
public void Close(object obj,EventArgs e)
 {
  // Nothing is saved on close, since each change was already written when it was made.
  GC.Collect();
  GC.WaitForPendingFinalizers();
  GC.Collect();
 }



}





// =========  Для кнопки
public class KnopDel : Button
{

/// <summary>
/// Position of the entry this delete button removes, set by Vis.
/// </summary>
private int ind;
public int indN
  {get {return ind;}
   set {ind = value;}
  }

}

public class KnopIz : Button
{

/// <summary>
/// Position of the entry this edit button loads into the input group, set by Vis.
/// </summary>
private int iz;
public int izN
  {get {return iz;}
   set {iz = value;}
  }

}
