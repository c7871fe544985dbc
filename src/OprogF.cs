/*
 * Builds a fixed-size "About" dialog with a white header strip holding an image and two labels, a
 * read-only rich text area, a footer label and an OK button. The constructor only lays the
 * controls out; the caller fills the public labels, picture and text box before showing the form.
 * Links clicked in the text area are opened through the shell.
 */
using System;
using System.Diagnostics;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public class OprogF : Form
{
 public RichTextBox tb = new RichTextBox();
 public Label l1 = new Label();
 public Label l2 = new Label();
 public Label l3 = new Label();
 public Panel p1 = new Panel();
 public PictureBox pik1 = new PictureBox();
 
 public OprogF()
 {
  StartPosition     = FormStartPosition.CenterParent; 
  FormBorderStyle   = FormBorderStyle.FixedDialog;
  AutoScaleBaseSize = new Size(5, 13);
  ClientSize        = new Size(500,260);
  ControlBox        = false;
  MaximizeBox       = false;
  MinimizeBox       = false;
  ShowInTaskbar     = false;
  Text              = "About";
 
  p1.Parent       = this;
  // Placing the panel at -1,-1 and making it 2 px wider than the client area (502) pushes its
  // left, top and right border lines off-form, so only the bottom border shows as a divider.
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
  // Centers the 60 px button: 500/2 - 30 = 220, so it spans 220–280, sitting 30 px above the
  // bottom edge at y 230.
  b1.Location  = new Point(ClientSize.Width/2 - 30, ClientSize.Height - 30);
  b1.Size      = new Size(60, 24);
  b1.FlatStyle = FlatStyle.System; 
  b1.DialogResult = DialogResult.OK;

  l1.Parent       = p1;
  l1.Location     = new Point(55,15);
  l1.Font         = new Font("Tahoma",8,FontStyle.Bold);
  l1.ForeColor    = Color.DarkGreen;
  l1.AutoSize     = true;

  l2.Parent       = p1;
  l2.Location     = new Point(55,30);
  l2.Font         = new Font("Tahoma",8,FontStyle.Regular);
  l2.AutoSize     = true;

  l3.Parent       = this;
  l3.Location     = new Point(10,210);
  l3.Font         = new Font("Tahoma",8,FontStyle.Regular);
  l3.AutoSize     = true;

  tb.Location     = new Point(10,60);
  // 480 by 140, so the box runs from y 60 to 200, leaving room for the footer label at 210 and the
  // button at 230.
  tb.Size         = new Size(ClientSize.Width-20,ClientSize.Height-120);
  tb.Parent       = this;
  tb.Multiline    = true;
  tb.ReadOnly     = true;
  tb.WordWrap     = true;
  tb.BackColor    = SystemColors.Control;
  tb.LinkClicked += new LinkClickedEventHandler(Kl);
 }
 
 void Kl(Object sender,LinkClickedEventArgs e) 
 {
  // The clicked link's text goes straight to Process.Start, which opens it with the shell's
  // default handler.
  Process.Start(e.LinkText);
 }
}
