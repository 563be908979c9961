using System.Windows.Forms;

namespace VELBELIO.Shared.Controls
{
    /// <summary>The toggle that enlarges a panel ("+") and reduces it again ("-").</summary>
    public class EnlargeButton : CheckBox
    {
        public EnlargeButton()
        {
            Appearance = Appearance.Button;
            TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            Text = "+";
        }

        protected override void OnCheckedChanged(System.EventArgs e)
        {
            Text = Checked ? "-" : "+";
            base.OnCheckedChanged(e);
        }
    }
}
