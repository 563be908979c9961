/*
 * Edits a sex fact as a drop-down of the Sex values, sending each pick to the presenter as the
 * fact's new text.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace VELBELIO.People.Details
{
    /// <summary>The row of a sex fact in the edit-fact pane: a choice of Male, Female or Unknown.</summary>
    [ToolboxItem(false)]
    public class SexFactControl : UserControl
    {
        private readonly ComboBox _sex = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Top };

        public SexFactControl(IFact fact, PeopleDetailsEditViewPresenter presenter)
        {
            _sex.Items.AddRange(new object[] { Sex.Male, Sex.Female, Sex.Unknown });
            Sex sex;
            // The text is parsed ignoring case, so "female" selects Female; text that does not
            // parse selects Unknown.
            _sex.SelectedItem = System.Enum.TryParse(fact.Text, true, out sex) ? sex : Sex.Unknown;
            _sex.Enabled = !presenter.IsReadOnly();
            // This event fires only on a user's pick, not on the preselection above, so building
            // the control changes no fact.
            _sex.SelectionChangeCommitted += (sender, e) => presenter.ChangeFact(fact, new FactData { Text = new Text(_sex.SelectedItem.ToString()) }, FactMember.Text);
            Controls.Add(_sex);
            Height = _sex.Height + 4;
        }
    }
}
