/*
 * Small panel that paints a summary card entirely in its Paint handler, Ris1. The card has a gray
 * caption strip with nam and two labelled progress bars driven by dl and dl2. When graf is 1, it
 * also shows a step chart of the twelve values in N with the bar at index m highlighted. The
 * public fields are only read during painting, so values the caller sets appear at the next
 * repaint. nam must be set before the first paint, since its Length is read unconditionally.
 */
using System.Drawing;
using System.Windows.Forms;

public class Svod : System.Windows.Forms.Panel
{
   /// <summary>
   /// Twelve chart values, read only when graf is 1.
   /// </summary>
   public double[] N= new double[12];  

   public string st0="";
   public string st1="";
   public string st2="";
   public string nam;
   public int dl=0;
   public int dl2=0;
   /// <summary>
   /// Index into N of the step to highlight; it must be 0 to 11 when graf is 1.
   /// </summary>
   public int m;
   public int graf=0;

   public string st0N
   {
      get { return st0; }
      set { st0=value; } 
   }
   public string st1N
   {
      get { return st1; }
      set { st1=value; } 
   }
   public string st2N
   {
      get { return st2; }
      set { st2=value; } 
   }
   public string namN
   {
      get { return nam; }
      set { nam=value; } 
   }
   public int dlN
   {
      get { return dl; }
      set { dl=value; } 
   }
   public int dlN2
   {
      get { return dl2; }
      set { dl2=value; } 
   }

   public Svod()
   {
      this.Enabled = true;
      this.Size = new System.Drawing.Size(245, 70);
      this.AutoScroll = false;
      this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.Visible = true;
      this.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.BringToFront();

      this.Paint += new System.Windows.Forms.PaintEventHandler(this.Ris1);
   }

   public void Ris1 (object sender, System.Windows.Forms.PaintEventArgs e)
   {
      System.Drawing.Graphics g = e.Graphics;

      int xR=0;
      int yR=0;
      int width=this.Width;
      int height=20;

      SolidBrush cvet = new SolidBrush(System.Drawing.Color.LightGray);
      Rectangle rect = new Rectangle(xR, yR,width ,height);
      g.FillRectangle(cvet, rect);
      cvet=null;

      string st="";
      int n=35;
      // Captions longer than 35 characters are cut to 35 and end in "...".
      if (nam.Length>n)
      st=nam.Substring(0, n)+"...";
      else st=nam;

      string text = st;
      int x=2;
      int y=2;

      Font drawFont = new Font("Tahoma", 8);
      SolidBrush drawBrush = new SolidBrush(Color.Black);      
      g.DrawString(text,drawFont,drawBrush,x,y);
      drawFont=null;
      drawBrush=null;

      //рамка1
      x=2;
      y=34;
      int width1=100;

      int dl1=dl;

      // The bar fill is the value in pixels, capped at the 100-pixel frame, while the label above
      // still shows the uncapped value: dl = 150 draws a full bar labelled with 150.
      if (dl1>100)
      { dl1=100;}

      int height1=5;
      Rectangle rect1 = new Rectangle(x, y, width1 ,height1);
      Rectangle rect2 = new Rectangle(x, y, dl1 ,height1);
      Pen drawPen = new Pen(Color.Black, 1);
      SolidBrush cvet1 = new SolidBrush(System.Drawing.Color.Yellow);
      g.FillRectangle(cvet1, rect2);
      g.DrawRectangle(drawPen, rect1);
      drawPen=null;
      cvet1=null;

      //первый текст на рамку1
      string r=st1+dl.ToString()+st0;
      x=2;
      y=22;
      Font df1 = new Font("Tahoma", 8);
      SolidBrush db1 = new SolidBrush(Color.Black);
      g.DrawString(r,df1,db1 ,x,y);
      df1=null;

      //рамка2
      x=2;
      y=54;
      width1=100;
      dl1=dl2;

      if (dl1>100)
      { dl1=100;}

      height1=5;
      Rectangle rect11 = new Rectangle(x, y, width1 ,height1);
      Rectangle rect22 = new Rectangle(x, y, dl1 ,height1);
      Pen drawPen1 = new Pen(Color.Black, 1);
      SolidBrush cvet2 = new SolidBrush(System.Drawing.Color.Coral);
      g.FillRectangle(cvet2, rect22);
      g.DrawRectangle(drawPen1, rect11);
      drawPen1=null;
      cvet2=null;

      string rr=st2+dl2.ToString()+st0;
      x=2;
      y=42;
      Font df2 = new Font("Tahoma", 8);
      SolidBrush db2 = new SolidBrush(Color.Black); 
      g.DrawString(rr,df2,db1 ,x,y);
      df1=null;
      db1=null;
      df2=null;
      db2=null;

      xR=115;
      yR=34;
      width=121;
      height=26;
      SolidBrush cvet11 = new SolidBrush(System.Drawing.Color.LightGray);
      Rectangle rect12 = new Rectangle(xR, yR,width ,height);
      g.FillRectangle(cvet11, rect12);
      cvet11=null;

      if (graf==1)
      {

         // max starts at 0, so only positive values can raise it.
         double max=0;

         for (int i=0; i<12; i++)
         {
            if (N[i]>max)
            {
               max=N[i];
            }
         }

         // Each value becomes a percentage of max, and that percentage is scaled to the 26-pixel
         // box height. With max 200 and N[i] 100, sot is 2, sot1 is 50, and 50 * 0.26 = 13 pixels.
         // If no value is positive, sot becomes 1 and values are scaled directly, so all zeros lie
         // flat on the baseline.
         double sot=max/100;
         double sot1=0;

         int[] y1 = new int[12];
         double hy=100;
         double hyu = (double)height/hy;

         for (int i=0; i<12; i++)
         {
            if (sot<=0)
            {
               sot=1;
            }
            sot1=N[i]/sot;
            double fg=sot1*hyu;

            y1[i]=(int)fg;
         }

         // Each value gets a flat 10-pixel top starting at x = 115 + 10*i, joined to its neighbors
         // by vertical risers. The last two points close the outline along the baseline y = 60
         // back to x = 115.
         Point A0 = new System.Drawing.Point(115, 60-y1[0]);
         Point A1 = new System.Drawing.Point(125, 60-y1[0]);
         Point A2 = new System.Drawing.Point(125, 60-y1[1]);
         Point A3 = new System.Drawing.Point(135, 60-y1[1]);
         Point A4 = new System.Drawing.Point(135, 60-y1[2]);
         Point A5 = new System.Drawing.Point(145, 60-y1[2]);
         Point A6 = new System.Drawing.Point(145, 60-y1[3]);
         Point A7 = new System.Drawing.Point(155, 60-y1[3]);
         Point A8 = new System.Drawing.Point(155, 60-y1[4]);
         Point A9 = new System.Drawing.Point(165, 60-y1[4]);
         Point A10 = new System.Drawing.Point(165, 60-y1[5]);
         Point A11 = new System.Drawing.Point(175, 60-y1[5]);
         Point A12 = new System.Drawing.Point(175, 60-y1[6]);
         Point A13 = new System.Drawing.Point(185, 60-y1[6]);
         Point A14 = new System.Drawing.Point(185, 60-y1[7]);
         Point A15 = new System.Drawing.Point(195, 60-y1[7]);
         Point A16 = new System.Drawing.Point(195, 60-y1[8]);
         Point A17 = new System.Drawing.Point(205, 60-y1[8]);
         Point A18 = new System.Drawing.Point(205, 60-y1[9]);
         Point A19 = new System.Drawing.Point(215, 60-y1[9]);
         Point A20 = new System.Drawing.Point(215, 60-y1[10]);
         Point A21 = new System.Drawing.Point(225, 60-y1[10]);
         Point A22 = new System.Drawing.Point(225, 60-y1[11]);
         Point A23 = new System.Drawing.Point(235, 60-y1[11]);
         Point A24 = new System.Drawing.Point(235, 60);
         Point A25 = new System.Drawing.Point(115, 60);

         Point[] curvePoints =
         {
            A0,A1,A2,A3,A4,A5,A6,A7,A8,A9,A10,A11,A12,A13,A14,A15,A16,A17,A18,A19,A20,A21,A22,A23,A24,A25

         };

         Pen d1 = new Pen(Color.Black, 1);
         g.FillPolygon(Brushes.LightYellow, curvePoints);
         g.DrawPolygon(d1, curvePoints);
         d1=null;

         // The highlight fills step m one pixel inside its outline: 9 pixels wide, from just under
         // its top down to the baseline. y1[m] throws if m is outside 0 to 11.
         xR=115 + (10*m)+1;
         yR=60-y1[m]+1;
         width=9;
         height=60-yR;
         SolidBrush cvet111 = new SolidBrush(System.Drawing.Color.Coral);
         Rectangle rect3 = new Rectangle(xR, yR,width ,height);        
         g.FillRectangle(cvet111, rect3);
         cvet111=null;
         y1=null;

         // линии делений на оси Х
         int it_=0; 
         // Thirteen ticks mark the step edges from 115 to 235. Only the first twelve get a number,
         // 1 to 12, drawn at y = 25 just right of its tick.
         for (int i=115; i<=235; i=i+10)
         {
            it_++;

            Pen d2 = new Pen(Color.Black, 1);
            Point qw = new Point(i, 58);
            Point we = new Point(i, 59);
            g.DrawLine(d2, qw, we);
            d2=null;   

            if (it_<13)
            {
               string r1=it_.ToString();
               Font f1 = new Font("Tahoma", 6);
               SolidBrush b1 = new SolidBrush(Color.Gray);
               g.DrawString(r1,f1,b1 ,(i+1),25);
               f1=null;
               b1=null;
            }
         }
      }
   }
}
