/*
 * Modal picker that lists entries in a drop-down and reports which one the user chose. The caller
 * sets myTN (index 0 is the window title, index 1 the group caption), myYN (the entries) and
 * myYearN (the index to preselect) before showing it. MainLoad copies these into the controls on
 * Load, and myYearDel reads the selection afterwards. OK and Cancel close a ShowDialog call
 * through their DialogResult values.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

public class DelYear : System.Windows.Forms.Form
{
   public ArrayList myT = new ArrayList();
   public ArrayList myY = new ArrayList();

   private int year;
   private int yeardel;
   ComboBox cb1 = new ComboBox();
   GroupBox groupBox1 = new GroupBox();

   public ArrayList myTN
   {
      get { return myT; }
      set { myT = value; }
   }
   public ArrayList myYN
   {
      get { return myY; }
      set { myY = value; }
   }

   public int myYearN
   {
      get { return year; }
      set { year = value; }
   }

   public int myYearDel
   {
      // The getter reads the live selection and overwrites yeardel with it, so a value given to
      // the setter is replaced on the next read.
      get { return yeardel = cb1.SelectedIndex; }
      set { yeardel = value;}
   }
   public DelYear()
   {
      this.StartPosition = FormStartPosition.CenterParent;
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.ClientSize = new System.Drawing.Size(285, 100);
      this.ControlBox = false;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Text = "";
      this.ShowInTaskbar = false;
      this.Load += new System.EventHandler(this.MainLoad);

      groupBox1.Location = new Point(15,10);
      groupBox1.Size =new Size(255,50);
      groupBox1.Parent = this;
      groupBox1.FlatStyle = FlatStyle.System;

      cb1.Parent = groupBox1;
      cb1.Location = new Point(10,20);
      cb1.Size = new System.Drawing.Size(235, 20); 
      cb1.AllowDrop = true;
      cb1.DropDownStyle = ComboBoxStyle.DropDownList; 
      //возможные выборы:
      //Simple - с выбором можно вводить новое значение
      //DropDown - с выбором можно вводить новое значение
      //DropDownList - нельзя вводить новое значение, можно  выбирать из заданных

      Button ok = new System.Windows.Forms.Button();
      ok.Parent = this;
      ok.Text = "OK";
      // OK ends 2 pixels left of half the form's outer width and Cancel starts 2 pixels right of
      // it, leaving a 4-pixel gap.
      ok.Location = new System.Drawing.Point(this.Width / 2 - 62, 70);
      ok.Size = new System.Drawing.Size(60, 24);
      ok.FlatStyle = System.Windows.Forms.FlatStyle.System;
      ok.DialogResult = DialogResult.OK;

      Button can = new System.Windows.Forms.Button();
      can.Parent = this;
      can.Text = "Cancel";
      can.Location = new System.Drawing.Point(this.Width / 2 + 2, 70);
      can.Size = new System.Drawing.Size(60, 24);
      can.FlatStyle = System.Windows.Forms.FlatStyle.System;
      can.DialogResult = DialogResult.Cancel;
   }
   public void MainLoad(Object obj, EventArgs e)
   {
      this.Text = myT[0].ToString();
      groupBox1.Text=myT[1].ToString();
      int n = myY.Count;
      for (int i = 0; i < n; i++)
      {
         cb1.Items.Add(myY[i].ToString());
      }
      // year must be a valid index into myY, or -1; otherwise setting SelectedIndex throws
      // ArgumentOutOfRangeException.
      cb1.SelectedIndex=year;    
   }      
}
