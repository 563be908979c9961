/*
 * Hosts a media tab view inside a user control and reports whether it is the shown page of its
 * navigation parent. The object builder injects a new presenter through the Presenter setter,
 * which links the presenter back to this view and docks the presenter's tab view to fill the
 * control. DisplayMedia then hands a person to that presenter.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Practices.ObjectBuilder;
using Microsoft.Practices.CompositeUI.SmartParts;
using VELBELIO.Media.Views;
using VELBELIO.Shared;

namespace VELBELIO.People.Collection
{
    [SmartPart]
    [ToolboxItem(false)]
    public partial class PeopleCollectionMediaView : UserControl, IEditView, IPeopleCollectionMediaView
    {

        [CreateNew]
        public PeopleCollectionMediaViewPresenter Presenter
        {
            set
            {
                viewPresenter = value;
                viewPresenter.View = this;

                tabView = viewPresenter.TabView;
                tabView.Dock = DockStyle.Fill;
                Controls.Add(tabView);
            }
        }

        private PeopleCollectionMediaViewPresenter viewPresenter;
        private MediaTabView tabView;

        /// <summary>
        /// Returns if the view is active/visible or not.
        /// </summary>
        public bool IsViewActive
        {
            get
            {
                // Active only when the grandparent is the edit nav view with Media selected; an
                // unparented view is never active.
                if (this.Parent == null) return false;

                PeopleCollectionEditNavView parentView = this.Parent.Parent as PeopleCollectionEditNavView;
                if (parentView == null || parentView.ActiveViewType != NavViews.Media)
                    return false;
                else
                    return true;
            }
        }

        public PeopleCollectionMediaView()
        {
            InitializeComponent();
        }

        public void DisplayMedia(MyFamily.Shared.Interfaces.IPerson person)
        {
            viewPresenter.InitializeMediaList(person);
        }

        public void SetContainerSize(int width,int height)
        {
            // Width is pinned to the container, while the 20000 height cap leaves room for the
            // content to grow.
            this.MaximumSize = new Size(width, 20000);
            this.Size = new Size(width, height);
        }
    }
}
