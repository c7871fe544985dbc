/*
 * Draws a twelve-row horizontal bar chart on every paint. The caller fills ch with the values and
 * mes with the row labels before showing the form, and each list needs at least twelve items. Bars
 * are scaled so the largest value spans 200 pixels. A grey strip below the rows shows the sum
 * after the sumka caption.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;

public class StatZapMesYearF : Form
{
/// <summary>
/// A value of 0 draws green bars, and any other value draws coral bars.
/// </summary>
public int activ;
public string tit;
public string zap;
public string sumka;

public ArrayList ch = new ArrayList();
public ArrayList mes = new ArrayList();



 public StatZapMesYearF()
 {

   StartPosition=FormStartPosition.CenterParent;

  FormBorderStyle=FormBorderStyle.FixedDialog;	                                       
  AutoScaleBaseSize = new System.Drawing.Size(5, 13);
  ClientSize = new System.Drawing.Size(400, 350);
  ControlBox=false;
  MaximizeBox=false;
  MinimizeBox=false;
  ShowInTaskbar=false;
  Text="000";

  this.Paint+=new System.Windows.Forms.PaintEventHandler(NewPaint);


  Button b2=new Button();
  b2.Parent=this;
  b2.Text = "OK";
  b2.Location = new Point(ClientSize.Width/2-30,ClientSize.Height-30);
  b2.Size = new Size(60,24);
  b2.FlatStyle=FlatStyle.System;
  b2.DialogResult=DialogResult.OK;

 }



// ===========================================
 public void NewPaint(object sender, System.Windows.Forms.PaintEventArgs e)
 {

 Graphics g=e.Graphics;

 string s1=zap;
 Font font = new Font("Tahoma",8);
 SolidBrush solidBrush=new SolidBrush(Color.Black);
 g.DrawString(s1,font,solidBrush,10,10);


 int y1=30;
 int x1=100;

 double d1=0;
 double d2=0;
 for(int i=0;i<12;i++)
 {
 // The first pass finds the maximum, starting from 0. Each item's ToString must parse as a double
 // in the current culture.
 double d3=double.Parse(ch[i].ToString());
 if(d3>d1) {d1=d3;}
 }

 // k1 is one percent of the maximum. For example, a maximum of 500 gives k1 = 5, so a value of 250
 // gives k2 = 50 and a bar 100 pixels wide.
 double k1=d1/100;


 for(int i=0;i<12;i++)
 {

 double d3=double.Parse(ch[i].ToString());
 d2=d2+d3;
 double k2=0;
 // If no value is positive, k1 stays 0 and the bars get zero width instead of a division by zero.
 if(k1>0)  {k2=d3/k1;}

 int int1=(int)k2;
 int int2=int1*2;


 int x2=x1;
 // Rows are 20 pixels tall starting at y = 30, so row i = 11 ends at y = 270, where the total
 // strip begins.
 int y2=y1+20*i;
 int x3=int2;
 int y3=20;


 Rectangle rect1= new Rectangle(x2, y2, x3, y3);

 Pen pen1= new Pen(Color.Black,1);

 SolidBrush solidBrush1;
 
 if(activ==0)
   {solidBrush1=new SolidBrush(Color.DarkSeaGreen);}
 else
   {solidBrush1=new SolidBrush(Color.LightCoral);}
 
 g.FillRectangle(solidBrush1,rect1);
 g.DrawRectangle(pen1,rect1);

 int x4=10;
 int y4=y1+20*i;
 int x5=90;
 int y5=20;

 Rectangle rect2= new Rectangle(x4, y4, x5, y5);
 Pen pen2= new Pen(Color.Black,1);

 SolidBrush solidBrush2=new SolidBrush(Color.White);
 g.FillRectangle(solidBrush2,rect2);
 g.DrawRectangle(pen2,rect2);


 string s3=mes[i].ToString();
 Font font1 = new Font("Tahoma",8);
    SizeF sizef=g.MeasureString(s3,font1);
    int int3=(int)sizef.Width;

 SolidBrush solidBrush3=new SolidBrush(Color.Black);
 // The label is right-aligned to end 5 pixels left of the bar, which starts at x = 100.
 g.DrawString(s3,font1,solidBrush3,x2-int3-5,y2+5);



 if(d3>0)
 {

 string s4=d3.ToString("n");
 Font font2 = new Font("Tahoma",8);
    SolidBrush solidBrush4=new SolidBrush(Color.Black);
    g.DrawString(s4,font2,solidBrush4,x2+x3+5,y2+5);
     }

 }


 Rectangle rect3= new Rectangle(10, y1, ClientSize.Width-20, 280);
 Pen pen3= new Pen(Color.Black,1);
 g.DrawRectangle(pen3,rect3);

 int x10=10;
 int y10=270;
 int x11=ClientSize.Width-20;
 int y11=40;

 Rectangle rect10= new Rectangle(x10, y10, x11, y11);
 Pen pen10= new Pen(Color.Black,1);
 SolidBrush solidBrush10=new SolidBrush(Color.LightGray);
 g.FillRectangle(solidBrush10,rect10);
 g.DrawRectangle(pen10,rect10);

 // d2 is the sum built up in the bar loop. Its caption is right-aligned to end at x = 100.
 string s20=d2.ToString("n");
 Font font20 = new Font("Tahoma",8,FontStyle.Bold);
 SolidBrush solidBrush20=new SolidBrush(Color.Black);
 g.DrawString(s20,font20,solidBrush20,105,282);

 string s21=sumka+" : ";
 Font font21 = new Font("Tahoma",8,FontStyle.Bold);
    SizeF sizef21=g.MeasureString(s21,font21);
    int int21=(int)sizef21.Width;
 SolidBrush solidBrush21=new SolidBrush(Color.Black);
 g.DrawString(s21,font21,solidBrush21,100-int21,282);

 g=null;
 // The window title is reapplied on every paint.
 Text=tit;
 
 
 GC.Collect(); 
 GC.WaitForPendingFinalizers(); 
 GC.Collect(); 
 }
// ==========================================
}
