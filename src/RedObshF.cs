/*
 * Edits general settings kept in an XML file. Setting fileN and then actionN loads the file and
 * keeps the document element's fourth child as root. NewLoad and Zap then reach that node only by
 * child and attribute position. On Load, the controls are filled from the first two children. When
 * the form closes, Zap writes the controls back to the same positions and saves over the same
 * file.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Data.Odbc;


public class RedObshF : Form
{

XmlNode root;
private XmlDocument doc2=new XmlDocument();

public int act;
/// <summary>
/// The setter loads file, so fileN must be set first. A missing or malformed file, or fewer than
/// four children under the document element, throws here instead of when the dialog opens.
/// </summary>
public int actionN
{
get {return act;}
set {
    act=value;
	doc2.Load(file);
	root=doc2.DocumentElement.ChildNodes[3];
	}
}

public string file;
public string fileN
 {get{return file;}
  set{file=value;}}

/// <summary>
/// Caption texts that NewLoad applies over the constructor defaults, in this order: groupBox1,
/// CheckBox1, groupBox2, CheckBox2, CheckBox3 and Label2.
/// </summary>
public string t1; 
public string t2; 
public string t3; 
public string t4; 
public string t5; 
public string t6; 


private Button b1=new Button();
private GroupBox groupBox1 = new GroupBox(); 
private GroupBox groupBox2 = new GroupBox(); 


private CheckBox CheckBox1=new CheckBox();
private CheckBox CheckBox2=new CheckBox();
private CheckBox CheckBox3=new CheckBox();

private NumericUpDown udn2 = new NumericUpDown();
private Label Label2 = new Label();


 public RedObshF()
 {

  StartPosition=FormStartPosition.CenterParent;

  FormBorderStyle=FormBorderStyle.FixedDialog;	
  AutoScaleBaseSize = new System.Drawing.Size(5, 13);
  ClientSize = new System.Drawing.Size(500, 200);
  ControlBox=false;
  MaximizeBox=false;
  MinimizeBox=false;
  ShowInTaskbar=false;
  Text="000";

  Load+=new EventHandler(NewLoad);
  Closed+=new EventHandler(Close);


	groupBox1.Parent =this;
	groupBox1.Location = new Point(10,10);
	groupBox1.Size=new Size(ClientSize.Width-20,50);
	groupBox1.Text="автомесяц";
    groupBox1.FlatStyle=FlatStyle.System;
	groupBox1.Enabled=true;

    CheckBox1.Parent=groupBox1;
	CheckBox1.Location = new Point(10,16);
    CheckBox1.FlatStyle=FlatStyle.System;
	CheckBox1.Text="автомесяц";
    CheckBox1.Checked=false;
    CheckBox1.Width=300;


	groupBox2.Parent =this;
	groupBox2.Location = new Point(10,70);
	groupBox2.Size=new Size(ClientSize.Width-20,80);
	groupBox2.Text="подсказка и порог";
    groupBox2.FlatStyle=FlatStyle.System;
	groupBox2.Enabled=true;

    CheckBox2.Parent=groupBox2;
	CheckBox2.Location = new Point(10,16);
    CheckBox2.FlatStyle=FlatStyle.System;
	CheckBox2.Text="подсказка";
    CheckBox2.Checked=false;

    CheckBox3.Parent=groupBox2;
	CheckBox3.Location = new Point(200,16);
    CheckBox3.FlatStyle=FlatStyle.System;
	CheckBox3.Text="график";
    CheckBox3.Checked=false;

	udn2.Parent=groupBox2;
	// With ReadOnly set, the value moves only by the arrows within 1 to 12. That keeps the Text
	// that Zap parses a plain integer.
	udn2.ReadOnly = true;
    udn2.ImeMode=ImeMode.NoControl;
	udn2.Location = new Point(200, 52);
	udn2.Maximum=12;
	udn2.Name = "UpDnew2";
	decimal d=1;
	udn2.Increment=d;
   	udn2.Size = new System.Drawing.Size(70, 24);
	udn2.TabIndex=2;
	udn2.Minimum=1;
    udn2.ThousandsSeparator=true;


	Label2.Parent=groupBox2;
	Label2.Location = new Point(280,52);
    Label2.AutoSize=true;
	Label2.Text="время отображения";


	b1.Parent=this;
	b1.Text = "OK";
    b1.Location = new Point(ClientSize.Width/2-30,ClientSize.Height-30);
    b1.Size = new Size(60,24);
    b1.FlatStyle=FlatStyle.System;
    b1.DialogResult=DialogResult.OK;



 }
// ===========================================
public void NewLoad(object obj,EventArgs e)
 {

 // Only the exact string "1" checks the box, so " 1" with spaces leaves it unchecked. The third
 // check box trims its value before comparing.
 string s1=root.ChildNodes[0].Attributes[0].Value;
  if(s1=="1")
       {CheckBox1.Checked=true;}
  else
     {CheckBox1.Checked=false;}


 string s2=root.ChildNodes[1].Attributes[0].Value;
  if(s2=="1")
       {CheckBox2.Checked=true;}
  else
     {CheckBox2.Checked=false;}


 string s3=root.ChildNodes[1].Attributes[1].Value;
  if(s3.Trim()=="1")
       {CheckBox3.Checked=true;}
  else
     {CheckBox3.Checked=false;}

  // int.Parse throws if this attribute is not an integer, and the dialog then fails to load.
  int i3=int.Parse(root.ChildNodes[1].Attributes[2].Value);
  udn2.Text=i3.ToString();



  groupBox1.Text=t1;
  CheckBox1.Text=t2;
  groupBox2.Text=t3;
  CheckBox2.Text=t4;
  CheckBox3.Text=t5;
  Label2.Text=t6;

 }
// ==============================================
public void Zap()
 {

  // Each control is written to the same attribute position it was read from in NewLoad, as "1"
  // when checked and "0" otherwise.
  string s1="";
  if(CheckBox1.Checked==true)
       {
        s1="1";
        root.ChildNodes[0].Attributes[0].Value=s1;
       }
  else
       {
        s1="0";
        root.ChildNodes[0].Attributes[0].Value=s1;
       }


  string s2="";
  if(CheckBox2.Checked==true)
       {
        s2="1";
        root.ChildNodes[1].Attributes[0].Value=s2;
       }
  else
       {
        s2="0";
        root.ChildNodes[1].Attributes[0].Value=s2;
       }


   // This throws if the up-down text is not an integer.
   int int3=int.Parse(udn2.Text);
   string s4;
   s4=int3.ToString();


  string s3="";
  if(CheckBox3.Checked==true)
       {
        s3="1";
        root.ChildNodes[1].Attributes[1].Value=s3;
       }
  else
       {
        s3="0";
        root.ChildNodes[1].Attributes[1].Value=s3;
       }

  root.ChildNodes[1].Attributes[2].Value=s4;


  // This is the only place the settings reach the file.
  doc2.Save(file);


 }
// ===========================================
public void Close(object obj,EventArgs e)
 {
  // Saving here writes the settings whenever the dialog closes.
  Zap();
  GC.Collect();
  GC.WaitForPendingFinalizers();
  GC.Collect();
 }



}
