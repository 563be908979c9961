using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.Collections;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.ObjectBuilder;
using Microsoft.Practices.ObjectBuilder2;
using Microsoft.Practices.ObjectBuilder.Bcl;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Practices.SmartClient.Library;
using MyFamily.Shared;
using MyFamily.Shared.Interfaces;
using VELBELIO.Shared;
using VELBELIO.Shared.Controls;
using VELBELIO.UI.Common;

namespace VELBELIO.People.Details
{
	/// <summary>
	/// This people details view displays the web links of a person.
	/// </summary>
	[ToolboxItem(false), SmartPart]

	public partial class PeopleDetailsWebLinksView : UserControl, IPeopleDetailsWebLinksView
	{

        #region Controls and Simple Properties

        /// <summary>
        /// The container of the web link controls.
        /// </summary>
        WebLinksTabView _webLinksControl;

		/// <summary>
		/// The presenter of this view.
		/// </summary>
		PeopleDetailsWebsLinksViewPresenter _presenter;

		#endregion

		#region Constructor

		/// <summary>
		/// Create a new instance of my people details web links view.
		/// </summary>
		public PeopleDetailsWebLinksView()
		{
			/// Windows Form Designer support...
			InitializeComponent();
		}
		#endregion

		#region Properties

		/// <summary>
		/// Load and Unload the presenter when you need it.  The <see cref="CreateNewAttribute"/> 
		/// attribute allows the WorkItem to create the presenter within this view's context.
		/// </summary>
		[CreateNew()]
		public PeopleDetailsWebsLinksViewPresenter Presenter
		{
			// The work item calls this when it creates the presenter because of CreateNew. The
			// links control exists only after this runs.
			set
			{
				_presenter = value;
				// Linking the view to the presenter has to happen before AddLinksControl, which
				// asks the presenter for its control.
				_presenter.View = this;

				AddLinksControl();
			}
		}
		#endregion

        #region Controls Helper Methods

        private void AddLinksControl()
        {
            // Reading this property creates the presenter's control on first use.
            // RefreshWebLinksList depends on that having happened.
            _webLinksControl = _presenter.WebLinksTabView;
            _webLinksControl.Dock = DockStyle.Fill;
            this.Controls.Add(_webLinksControl);
        }
 
        #endregion

        #region Display Details Helper Methods

        /// <summary>
        /// The Presenter setter must have run first. Before that, _presenter is null.
        /// </summary>
        public void DisplayPersonWebLinks(IPerson person)
        {
            _presenter.RefreshWebLinksList(person);
        }
 
		#endregion

    }
}
