/*
 * Builds a fixed-size dialog for entering a name and a key, with the same white header strip as
 * the About form and OK/Cancel buttons. Each button's DialogResult closes a modal showing of the
 * form and tells the caller which was pressed. The caller then reads the entered values from the
 * public t1 and t2 boxes.
 */
using System.Drawing;
using System.Windows.Forms;

public class Reg : Form
{
 public TextBox t1 = new TextBox();
 public TextBox t2 = new TextBox();
 public Label l0 = new Label();
 public Label l1 = new Label();
 public Label l2 = new Label();
 public Panel p1 = new Panel();
 public PictureBox pik1 = new PictureBox();
 
 public Reg()
 {
  StartPosition     = FormStartPosition.CenterParent; 
  FormBorderStyle   = FormBorderStyle.FixedDialog;
  AutoScaleBaseSize = new Size(5, 13);
  ClientSize        = new Size(314,200);
  ControlBox        = false;
  MaximizeBox       = false;
  MinimizeBox       = false;
  ShowInTaskbar     = false;
  Text              = "reg";
 
  p1.Parent       = this;
  p1.Location     = new Point(-1, -1);
  p1.Size         = new Size(ClientSize.Width+2,50);
  p1.BorderStyle  = BorderStyle.FixedSingle;
  p1.BackColor    = Color.White;

  pik1.Parent      = p1;
  pik1.Location    = new Point(0, 0);
  pik1.Size        = new Size(48,48);
  
  Button b1 = new Button();
  b1.Parent    = this;
  b1.Text      = "OK";
  // Both buttons are 60 px wide and sit 10 px apart around the center of 157: OK spans 92–152 and
  // Cancel 162–222, both at y 170.
  b1.Location  = new Point(ClientSize.Width/2 - 65, ClientSize.Height - 30);
  b1.Size      = new Size(60, 24);
  b1.FlatStyle = FlatStyle.System; 
  b1.DialogResult = DialogResult.OK;

  Button b2 = new Button();
  b2.Parent    = this;
  b2.Text      = "Cancel";
  b2.Location  = new Point(ClientSize.Width/2 + 5, ClientSize.Height - 30);
  b2.Size      = new Size(60, 24);
  b2.FlatStyle = FlatStyle.System; 
  b2.DialogResult = DialogResult.Cancel;

  l0.Parent       = p1;
  l0.Location     = new Point(55,15);
  l0.Text         = "registered:";
  l0.Font         = new Font("Tahoma",8,FontStyle.Bold);
  l0.ForeColor    = Color.DarkGreen;

  l1.Parent       = this;
  l1.Location     = new Point(10, 50);
  l1.Text         = "Name";
  // With a height of 14 the label ends at y 64, just above the name box at 65, so the two do not
  // overlap.
  l1.Height       = 14;
  
  t1.Parent       = this;
  t1.Location     = new Point(10, 65);
  t1.Size         = new Size(ClientSize.Width-20, 24);
  // Caps the name at 100 characters; the key box below allows 500 in a taller multiline field.
  t1.MaxLength    = 100;
  t1.Name         = "t1"; 
  t1.Text         = "";

  l2.Parent       = this;
  l2.Location     = new Point(10, 88);
  l2.Text         = "Key";
  // Ends at y 104, one pixel above the key box at 105.
  l2.Height       = 16;

  t2.Parent       = this;
  t2.Location     = new Point(10, 105);
  t2.Size         = new Size(ClientSize.Width-20, 60);
  t2.Multiline    = true;
  t2.MaxLength    = 500;
  t2.Name         = "t2"; 
  t2.Text         = "";
 }
}
