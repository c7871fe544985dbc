/*
 * On-screen four-function calculator hosted in a panel. Load builds sixteen KalkBut keys and
 * routes their clicks to Clicks, which runs a small state machine. oper is 0 while the first
 * operand is typed into oper1, and 1 once an operator is stored in akt and digits go to oper2.
 * Pressing = folds the pending operation into oper1, shows it in tb and copies it into my, which
 * myN exposes. C clears everything, and Cancel clears too and hides the panel.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

public class Kalk : System.Windows.Forms.Panel
{
   public TextBox tb = new TextBox();
   public Button okb = new Button();
   Button can = new Button();

   /// <summary>
   /// Result handed to the caller: set only by a completed =, and reset to "0" by C and Cancel.
   /// </summary>
   public string my = "0";
   public string oper1 = "";
   public string oper2 = "";
   public string akt = "";
   public double oper = 0;
   public double summ = 0;

   public string myN
   {
      get { return my; }
      set { my = value; } 
   }
   public Kalk()
   {
      this.Enabled = true;
      this.Size = new System.Drawing.Size(130, 150);
      this.AutoScroll = false;
      this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.Visible = true;
      this.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.BringToFront();

      tb.Parent=this;
      tb.Location = new Point(7,5);
      tb.Size=new Size(116,20);
      tb.ReadOnly=true;
      tb.BackColor=Color.White;
      tb.Text="";
      tb.MaxLength=26;

      okb.Parent=this;
      // okb is public and gets no Click handler in this class.
      okb.Location = new Point(10,120);
      okb.Size=new Size(50,20);
      okb.Text="Ok";
      okb.FlatStyle=FlatStyle.System;

      can.Parent=this;
      can.Location= new Point(70,120);
      can.Size=new Size(50,20);
      can.Text="Cancel";
      can.FlatStyle=FlatStyle.System;
      can.Click+=new EventHandler(this.Cancel);
 
      Load();
   }

   public void Load()
   {
      string[] arr = new string[]{"1","2","3","4","5","6","7","8","9","0","+","-","*","/","=","C"};

      int n=arr.Length;

      int left=9;
      int top=30;
      int mp=0;
      int cih=0;

      for (int i=0;i<n;i++)
      {
         // Keys go five to a row: after the fifth, mp moves to the next row and cih restarts. Each
         // key sits at x = 9 + 23*cih and y = 30 + 22*mp. Digits 1-5, 6-0 and the five operators
         // fill three rows, and C sits alone at (9, 96).
         if (cih>4)
         {
            mp=mp+1;
            cih=0;
         }

         KalkBut a = new KalkBut();
         a.buttextN = arr[i].ToString();

         a.Parent = this;
         a.Location = new Point(left+cih*20+3*cih,top+mp*2+mp*20);
         a.Size = new Size(20, 20);
         a.Text = arr[i].ToString();
         a.FlatStyle=FlatStyle.System;
         a.Click += new EventHandler(this.Clicks);  
 
         cih++;
      }
   }

   public void Clicks(Object obj, EventArgs e)
   { 
      // The cast holds because Load attaches this handler only to KalkBut keys.
      KalkBut a = (KalkBut)obj;

      if (a.buttextN=="C")
      {
         oper1="";
         oper2="";
         akt="";
         tb.Text="";
         oper=0;
         my="0";
         return;
      }

      if (a.buttextN != "+" && a.buttextN != "-" && a.buttextN != "/" && a.buttextN != "*" && a.buttextN != "C" && a.buttextN != "=")
      {   
         if (oper==0)
         {
            // A lone "0" is replaced rather than extended, so pressing 0 then 5 shows "5". The
            // same applies to a result of 0 after =, while any other result is extended: 12
            // followed by 3 becomes 123.
            if (oper1  == "0")
            {
               oper1 = a.buttextN;
            }
            else
            {
               oper1  = oper1+a.buttextN;
            }
            tb.Text=oper1;
            return;
         }
         else if (oper==1)
         {
            oper2  = oper2+a.buttextN;
            tb.Text=oper1+akt+oper2;
            return;
         }
      } 
      else if (a.buttextN=="=")
      {

         // = does nothing while no operator is pending.
         if (oper==1)
         {

            if (akt=="+")
            {
               if (oper1 =="")
               {
                  oper1="0";
               }
               if (oper2 =="")
               {
                  oper2="0";
               }
               summ = double.Parse(oper1)+double.Parse(oper2);
            }
            else if (akt=="-")
            {
               if (oper1 =="")
               {
                  oper1="0";
               }
               if (oper2 =="")
               {
                  oper2="0";
               }
               summ = double.Parse(oper1)-double.Parse(oper2);
            }
            else if (akt=="*")
            {
               if (oper1 =="")
               {
                  oper1="0";
               }
               if (oper2 =="")
               {
                  oper2="0";
               }
               summ = double.Parse(oper1)*double.Parse(oper2);
            }
            else if (akt=="/")
            {
               if (oper1 =="")
               {
                  oper1="0";
               }
               // Empty operands count as 0, and an empty or zero divisor is replaced by 1, so 8 /
               // 0 = gives 8.
               if (oper2=="" || double.Parse(oper2)==0)
               {
                  oper2="1";
               }
               summ = double.Parse(oper1)/double.Parse(oper2);
            }
            oper1=summ.ToString();
            oper2="";
            akt="";
            oper=0;
            // Negative results are clamped to "0": 3 - 5 = shows 0.
            if (double.Parse(oper1)<0)
            {
               oper1="0";
            }
            tb.Text=oper1;
            my=oper1;
            return;
         }
      }
      else 
      {
         if (oper==0)
         {
            akt = a.buttextN;
            tb.Text=oper1+akt;
            oper=1;
            return;           
         }
         else if (oper==1)
         {
            // A second operator first completes the pending one and then leaves the new operator
            // pending: 2 + 3 * shows 5*. Switching operator straight after choosing one applies
            // the old one to 0, so 2 + followed by - keeps 2, but 2 * followed by + gives 0. my is
            // not updated on this path.
            if (akt=="+")
            {
               if (oper1 =="")
               {
                  oper1="0";
               }
               if (oper2 =="")
               {
                  oper2="0";
               }
               summ = double.Parse(oper1)+double.Parse(oper2);
            }
            else if (akt=="-")
            {
               if (oper1 =="")
               {
                  oper1="0";
               }
               if (oper2 =="")
               {
                  oper2="0";
               }
               summ = double.Parse(oper1)-double.Parse(oper2);
            }
            else if (akt=="*")
            {
               if (oper1 =="")
               {
                  oper1="0";
               }
               if (oper2 =="")
               {
                  oper2="0";
               }
               summ = double.Parse(oper1)*double.Parse(oper2);
            }
            else if (akt=="/")
            {
               if (oper1 =="")
               {
                  oper1="0";
               }
               if (oper2=="" || double.Parse(oper2)==0)
               {
                  oper2="1";
               }
               summ = double.Parse(oper1)/double.Parse(oper2);
            }
            oper1=summ.ToString();
            if (double.Parse(oper1)<0)
            {
               oper1="0";
            }
            oper2="";
            akt = a.buttextN;
            oper=1;
            tb.Text=oper1+akt;
         }
      }
   }

   public void Cancel (Object obj,EventArgs e)
   {
      // Resets the same state as C and hides the panel, so showing it again starts from a blank
      // display.
      tb.Text="";
      my="0";
      akt="";
      oper=0;
      oper1="";
      oper2="";

      this.Visible=false;
   }
}
