/*
 * Button carrying a key string in buttext, which Kalk's click handler reads.
 */
using System.Windows.Forms;

public class KalkBut : System.Windows.Forms.Button
{
   public string buttext = "";

   public string buttextN
   {
      get { return buttext; }
      set { buttext = value; } 
   }
   public KalkBut()
   {
   }
}
