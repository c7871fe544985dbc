/*
 * Read-only table dialog that shows eight parallel lists as rows of a details-view ListView. The
 * caller assigns colonN with eight header texts and a1N through a8N with the column data before
 * showing it. MainLoad runs on the form's Load event, sets the headers and builds one row per
 * element of a1. OK and Cancel close a ShowDialog call with their DialogResult, and nothing on the
 * form edits the data.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;

public class History : System.Windows.Forms.Form
{
   private ListView lv = new ListView();
   ColumnHeader columnHeader1 = new System.Windows.Forms.ColumnHeader();
   ColumnHeader columnHeader2 = new System.Windows.Forms.ColumnHeader();
   ColumnHeader columnHeader3 = new System.Windows.Forms.ColumnHeader();
   ColumnHeader columnHeader4 = new System.Windows.Forms.ColumnHeader();
   ColumnHeader columnHeader5 = new System.Windows.Forms.ColumnHeader();
   ColumnHeader columnHeader6 = new System.Windows.Forms.ColumnHeader();
   ColumnHeader columnHeader7 = new System.Windows.Forms.ColumnHeader();
   ColumnHeader columnHeader8 = new System.Windows.Forms.ColumnHeader();
   Button b1 = new Button();
   Button b2 = new Button();

   ArrayList colon = new ArrayList();
   ArrayList a1 = new ArrayList();
   ArrayList a2 = new ArrayList();
   ArrayList a3 = new ArrayList();
   ArrayList a4 = new ArrayList();
   ArrayList a5 = new ArrayList();
   ArrayList a6 = new ArrayList();
   ArrayList a7 = new ArrayList();
   ArrayList a8 = new ArrayList();

   public ArrayList colonN
   {
    get{return colon;}
    set{colon=value;}
   }
   public ArrayList a1N
   {
      get{return a1;}
      set{a1=value;}
   }
   public ArrayList a2N
   {
      get{return a2;}
      set{a2=value;}
   }
   public ArrayList a3N
   {
      get{return a3;}
      set{a3=value;}
   }
   public ArrayList a4N
   {
      get{return a4;}
      set{a4=value;}
   }
   public ArrayList a5N
   {
      get{return a5;}
      set{a5=value;}
   }
   public ArrayList a6N
   {
      get{return a6;}
      set{a6=value;}
   }
   public ArrayList a7N
   {
      get{return a7;}
      set{a7=value;}
   }
   public ArrayList a8N
   {
      get{return a8;}
      set{a8=value;}
   }

   public History()
   {
      this.StartPosition = FormStartPosition.CenterParent;
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.ClientSize = new System.Drawing.Size(540, 300);
      this.ControlBox = false;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Text = "histiry";
      this.ShowInTaskbar = false;
      this.Load+=new System.EventHandler(this.MainLoad);

      b1.Parent=this;
      b1.Text="OK";
      // Buttons sit 30 pixels above the client bottom, inside the 40-pixel strip left under the
      // list. OK ends 2 pixels left of center and Cancel starts 2 pixels right of it.
      b1.Location=new Point(ClientSize.Width/2-62,ClientSize.Height-30);
      b1.Size=new Size(60,24);
      b1.FlatStyle=FlatStyle.System;
      b1.DialogResult = DialogResult.OK;

      b2.Parent=this;
      b2.Text="Cancel";
      b2.Location=new Point(ClientSize.Width/2+2,ClientSize.Height-30);
      b2.Size=new Size(60,24);
      b2.FlatStyle=FlatStyle.System;
      b2.DialogResult = DialogResult.Cancel;

      lv.BackColor=Color.White;
      lv.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {this.columnHeader1, this.columnHeader2, this.columnHeader3, this.columnHeader4, this.columnHeader5, this.columnHeader6, this.columnHeader7, this.columnHeader8});
      lv.Parent=this;
      lv.Font=new Font("Tahoma",12,FontStyle.Regular,GraphicsUnit.World);
      lv.FullRowSelect=true;
      lv.GridLines=true;
      lv.Location=new Point(5,5);
      lv.MultiSelect=false;
      lv.Name="lV1";
      lv.Size=new Size(ClientSize.Width-10,ClientSize.Height-40);
      // The widths add up to 1000 pixels against a 530-pixel list, so not all columns fit in view
      // at once.
      columnHeader1.Width=120;
      columnHeader2.Width=30;
      columnHeader3.Width=40;
      columnHeader4.Width=300;
      columnHeader5.Width=100;
      columnHeader6.Width=100;
      columnHeader7.Width=60;
      columnHeader8.Width=250;
      lv.TabIndex=20;
      lv.View=System.Windows.Forms.View.Details;
      lv.TabIndex=0;

   }

   private void MainLoad(Object obj,EventArgs e)
   {
      // colon must hold at least eight items; index 0 titles the first column, and so on in order.
      columnHeader1.Text=colon[0].ToString();
      columnHeader2.Text=colon[1].ToString();
      columnHeader3.Text=colon[2].ToString();
      columnHeader4.Text=colon[3].ToString();
      columnHeader5.Text=colon[4].ToString();
      columnHeader6.Text=colon[5].ToString();
      columnHeader7.Text=colon[6].ToString();
      columnHeader8.Text=colon[7].ToString();

      // The row count comes from a1 alone, so every other list must have at least as many items or
      // indexing throws.
      int c=a1.Count;
      for (int i=0; i<c ; i++)
      {
         ListViewItem lvi = new ListViewItem(a1[i].ToString());
         // Tag keeps the row's position in the source lists, so a selected row can be mapped back
         // to index i.
         lvi.Tag = i;
         lv.Items.Add(lvi);
         lvi.SubItems.Add(a2[i].ToString());
         lvi.SubItems.Add(a3[i].ToString());
         lvi.SubItems.Add(a4[i].ToString());
         // Cells are not in list order: the fifth column shows a6, the sixth a7 and the seventh
         // a5, while a8 fills the last.
         lvi.SubItems.Add(a6[i].ToString());
         lvi.SubItems.Add(a7[i].ToString()); 
         lvi.SubItems.Add(a5[i].ToString()); 
         lvi.SubItems.Add(a8[i].ToString());  
         lvi = null;
      }
   }
}
