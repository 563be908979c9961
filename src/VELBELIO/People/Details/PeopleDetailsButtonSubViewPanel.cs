/*
 * Lays out three tab buttons left to right and sends their clicks to the presenter that
 * ObjectBuilder injects through the Presenter setter, whose ViewFacts, ViewTimeline and
 * ViewRelationships carry the choice on. SetActiveButton marks which one is pressed. Both the
 * click wiring and SetActiveButton index the array by ActiveButton values, so the array order and
 * those values must agree.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.ObjectBuilder;
using VELBELIO.UI.Common;

namespace VELBELIO.People.Details
{
    /// <summary>The Facts, Timeline and Relationships buttons above the Person layout's centre; the pressed one is the view shown.</summary>
    [ToolboxItem(false)]
    [SmartPart]
    public class PeopleDetailsButtonSubViewPanel : UserControl, IPeopleDetailsButtonSubViewPanel
    {
        /// <summary>
        /// Each button's index must equal the int value of its ActiveButton member: Facts for
        /// EventGrid, then Timeline, then Relationship.
        /// </summary>
        private readonly TabButton[] _buttons = { new TabButton { Text = "Facts" }, new TabButton { Text = "Timeline" }, new TabButton { Text = "Relationships" } };
        private PeopleDetailsButtonSubViewPanelPresenter _presenter;

        public PeopleDetailsButtonSubViewPanel()
        {
            Name = "PeopleDetailsButtonSubViewPanel";
            Height = 30;
            int left = 4;
            foreach (TabButton button in _buttons)
            {
                button.Location = new Point(left, 4);
                button.Height = 24;
                button.UpdateTabSize(null);
                // Each button starts at the previous left plus its width minus one, so
                // neighbouring borders overlap by a pixel: widths 60 and 70 give lefts 4, 63 and
                // 132.
                left += button.Width - 1;
                Controls.Add(button);
            }
            // The handlers read _presenter only when clicked, so wiring them here works even
            // though ObjectBuilder sets Presenter after the constructor has run.
            _buttons[(int)ActiveButton.EventGrid].Click += (sender, e) => _presenter.ViewFacts();
            _buttons[(int)ActiveButton.Timeline].Click += (sender, e) => _presenter.ViewTimeline();
            _buttons[(int)ActiveButton.Relationship].Click += (sender, e) => _presenter.ViewRelationships();
            SetActiveButton(ActiveButton.EventGrid);
        }

        [CreateNew]
        public PeopleDetailsButtonSubViewPanelPresenter Presenter
        {
            get { return _presenter; }
            set
            {
                _presenter = value;
                // The link back lets the presenter reach this panel.
                _presenter.View = this;
            }
        }

        /// <summary>Shows the button of the view in front as pressed.</summary>
        public void SetActiveButton(ActiveButton active)
        {
            // The button at the active index is Pressed and every other one is Normal; a value
            // outside the array's range leaves all three Normal.
            for (int i = 0; i < _buttons.Length; i++)
            {
                _buttons[i].State = i == (int)active ? System.Windows.Forms.VisualStyles.PushButtonState.Pressed : System.Windows.Forms.VisualStyles.PushButtonState.Normal;
            }
        }

        public void PreferencesChanged(ProgramSettingsInfoChanged.SettingsChanged info)
        {
            BackColor = VELBELIO.Shared.Settings.Default.ControlLightColor;
        }
    }
}
