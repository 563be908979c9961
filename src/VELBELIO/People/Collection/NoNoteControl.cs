/*
 * Placeholder shown when there is no note: a title label above a source label. When built
 * enlarged, each label takes the font from EoteUtils.GetEnlargedFont and is rescaled. The source
 * label is then moved 16 pixels below the resized title.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using VELBELIO.Shared;
using VELBELIO.Shared.Controls;

namespace VELBELIO.People.Collection
{
	public partial class NoNoteControl : UserControl
	{
		public NoNoteControl(bool enlarged)
		{
			InitializeComponent();
			SetupColors();

			if (enlarged)
			{
				this.SuspendLayout();
				Font f = EoteUtils.GetEnlargedFont(this.lblNoNoteTitle.Font);
				float scalew, scaleh;
				// MeasureScale has to run before the font is replaced, because it compares the new
				// font with the label's current one.
				EoteUtils.MeasureScale(f, this.lblNoNoteTitle.Font, out scalew, out scaleh);
				this.lblNoNoteTitle.Font = f;
				EoteUtils.ScaleWH(this.lblNoNoteTitle, scalew, scaleh);
	
				Font s = EoteUtils.GetEnlargedFont(this.lblNoSource.Font);
				float scaleWSource, scaleHSource;
				EoteUtils.MeasureScale(s, this.lblNoSource.Font, out scaleWSource, out scaleHSource); 
				this.lblNoSource.Font = s;
				EoteUtils.ScaleWH(this.lblNoSource, scaleWSource, scaleHSource);

				//re-position lblNoSource after lblNoNoteTitle is resized
				this.lblNoSource.Location = new Point(this.lblNoSource.Location.X, 
					this.lblNoNoteTitle.Bottom + 16);
				this.ResumeLayout();
			}

		}
	}
}
