/*
 * Hosts the presenter's media tab control and reports whether it is the visible bottom tab, which
 * decides whether the presenter loads media at all.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.ObjectBuilder;
using VELBELIO.Media.Views;
using TaldaTor.Shared.Interfaces;

namespace VELBELIO.People.Details
{
    [SmartPart]
    [ToolboxItem(false)]
    public partial class PeopleDetailsMediaView : UserControl, IPeopleDetailsMediaView
    {
        private MediaTabView _mediaControl;
        private PeopleDetailsMediaViewPresenter _presenter;
        /// <summary>
        /// The builder injects a new presenter here. The setter links it back to this view, then
        /// takes its MediaTabView and fills this control with it, so the tab view exists once
        /// injection is done.
        /// </summary>
        [CreateNew]
        public PeopleDetailsMediaViewPresenter Presenter
        {
            set
            {
                this._presenter = value;
                this._presenter.View = this;
                this._mediaControl = this._presenter.MediaTabView;
                this._mediaControl.Dock = DockStyle.Fill;
                this.Controls.Add(this._mediaControl);
            }
        }

        public PeopleDetailsMediaView()
        {
            this.InitializeComponent();
        }

        public bool IsViewActive
        {
            get
            {
                if (this.Parent == null)
                {
                    return false;
                }

                // Expects to sit two levels below a PeopleDetailsBottomView; any other nesting, or
                // another active bottom tab, counts as inactive.
                var parent = this.Parent.Parent as PeopleDetailsBottomView;
                if (parent == null || parent.ActiveBottomView != ActiveBottomView.Media)
                {
                    return false;
                }

                return true; 
            }
        }

        public void DisplayMedia(IPerson person)
        {
            // Passes false, so the current media selection is kept.
            this._presenter.InitializeMediaList(person, false);
        }
    }
}
