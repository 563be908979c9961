/*
 * Shows one family member's name, relationship text, birth, marriage and death details, and photo
 * inside a caption panel, with colors taken from the application settings. The presenter is
 * injected through the Presenter setter, which links it back to this view, and it then calls
 * RefreshFamilyMember and PreferencesChanged through the view interface. RefreshFamilyMember moves
 * the work onto the UI thread. InnerRefreshFamilyMember then clears every field and refills it,
 * highlighting the section that matches the selected fact's type. The photo label paints its own
 * image, scaled to the label's height and centered.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.ObjectBuilder;
using Microsoft.Practices.SmartClient.Library;
using TaldaTor.Shared;
using TaldaTor.Shared.Interfaces;
using VELBELIO.Shared;
using VELBELIO.UI.Common;

namespace VELBELIO.People.Details
{
    [SmartPart, ToolboxItem(false)]
    public partial class PeopleDetailsEditFamilyMemberFactView : UserControl, IPeopleDetailsEditFamilyMemberFactView
    {
        /// <summary>
        /// Initialize an instance of this class.
        /// </summary>
        public PeopleDetailsEditFamilyMemberFactView()
        {
            // InitializeComponent must run first, because the color steps below write to controls
            // it creates.
            InitializeComponent();
            familyFactPanel.BackColor = Settings.Default.ControlLightColor;
            this.SetDisplayColors();
        }
        void IPeopleDetailsEditFamilyMemberFactView.PreferencesChanged(ProgramSettingsInfoChanged.SettingsChanged info)
        {
            // Settings flags combine bitwise and this masks out the ApplicationColors bit, so a
            // change carrying that flag alongside others still recolors, while a change without it
            // leaves the colors as they are.
            if ( ProgramSettingsInfoChanged.SettingsChanged.ApplicationColors == (info & ProgramSettingsInfoChanged.SettingsChanged.ApplicationColors) )
            {
                this.SetDisplayColors();
            }
        }
        
        /// <summary>
        /// Sets the colors.
        /// </summary>
        private void SetDisplayColors()
        {
            // Colors are read from Settings on each call, so calling this again picks up values
            // changed after construction.
            BackColor = Settings.Default.ControlLightColor;
            familyFactPanel.BackColor = Settings.Default.ControlLightColor;
            familyFactPanel.BorderColor = Settings.Default.GrayTextColor;
            familyFactPanel.CaptionGradientBegin = Settings.Default.ControlDarkColor;
            familyFactPanel.CaptionGradientEnd = Settings.Default.ControlDarkDarkColor;
        }

        private PeopleDetailsEditFamilyFactViewPresenter _presenter;

        /// <summary>
        /// CreateNew has ObjectBuilder build a new presenter for this view; setting View in the
        /// setter is what lets the presenter call back into this control.
        /// </summary>
        [CreateNew]
        public PeopleDetailsEditFamilyFactViewPresenter Presenter
        {
            set
            {
                this._presenter = value;
                this._presenter.View = this;
            }
        }

        /// <summary>
        /// Refreshes the Family Member panel
        /// </summary>
        void IPeopleDetailsEditFamilyMemberFactView.RefreshFamilyMember(IPerson personSel, IPerson personFam, IFact fact, string relation)
        {
            // The presenter may call this off the UI thread. BeginInvoke queues the same call on
            // the control's thread without waiting, and the return prevents a second update from
            // the wrong thread.
            if ( this.InvokeRequired )
            {
                this.BeginInvoke(new Action<IPerson, IPerson, IFact, string>(this.InnerRefreshFamilyMember), new Object[]{personSel, personFam, fact, relation});
                return;
            }
            this.InnerRefreshFamilyMember(personSel, personFam, fact, relation);
        }

        private void InnerRefreshFamilyMember(IPerson personSel, IPerson personFamily, IFact fact, string relation)
        {
            // Every field and section color is reset first, so a null family member leaves an
            // empty panel instead of values left over from the previous member.
            familyFactPanel.CaptionText = "";
            txtName.Text = "";
            txtRelation.Text = "";
            txtBirthDate.Text = "";
            txtBirthPlace.Text = "";
            txtMarriageDate.Text = "";
            txtMarriagePlace.Text = "";
            txtDeathDate.Text = "";
            txtDeathPlace.Text = "";
            imgPhoto.Image = null;
            panelBirth.BackColor = Settings.Default.ControlLightColor;
            panelMarriage.BackColor = Settings.Default.ControlLightColor;
            panelDeath.BackColor = Settings.Default.ControlLightColor;
            // When personFamily is set, fact must be set too, because its Type is read for the
            // caption and for the section highlights.
            if ( personFamily != null )
            {
                // Header
                familyFactPanel.CaptionText = string.Format("{0} ({1})", fact.Type.ToString(), relation);
                txtName.Text = personFamily.Name.ToString();
                if ( personSel != null )
                {
                    // The name shown comes from the presenter's SelectedPerson, which is looked up
                    // again; personSel only chooses between the two text forms.
                    txtRelation.Text = string.Format(GlobalStrings.FamilyMemberRelationship, relation, "\n", _presenter.SelectedPerson.Name.ToString());
                }
                else
                {
                    txtRelation.Text = relation;
                }

                // Birth section
                if ( personFamily.Birth != null )
                {
                    if ( personFamily.Birth.Date != null )
                    {
                        // The "d" and "p" formats render a fact's date and place separately, and
                        // each is filled only when that part exists.
                        txtBirthDate.Text = personFamily.Birth.ToString("d");
                    }
                    if ( personFamily.Birth.Place != null )
                    {
                        txtBirthPlace.Text = personFamily.Birth.ToString("p");
                    }
                }
                // Only the section whose fact type matches the selected fact gets ControlColor;
                // the others keep the light color set at the top.
                if ( FactTypeID.Birth == fact.Type.ID )
                {
                    panelBirth.BackColor = Settings.Default.ControlColor;
                }

                // Marriage section
                if ( personFamily.Marriage != null )
                {
                    if ( personFamily.Marriage.Date != null )
                    {
                        txtMarriageDate.Text = personFamily.Marriage.ToString("d");
                    }
                    if ( personFamily.Marriage.Place != null )
                    {
                        txtMarriagePlace.Text = personFamily.Marriage.ToString("p");
                    }
                }
                if ( FactTypeID.Marriage == fact.Type.ID )
                {
                    panelMarriage.BackColor = Settings.Default.ControlColor;
                }

                // Death section
                if ( personFamily.Death != null )
                {
                    if ( personFamily.Death.Date != null )
                    {
                        txtDeathDate.Text = personFamily.Death.ToString("d");
                    }
                    if ( personFamily.Death.Place != null )
                    {
                        txtDeathPlace.Text = personFamily.Death.ToString("p");
                    }
                }
                if ( FactTypeID.Death == fact.Type.ID )
                {
                    panelDeath.BackColor = Settings.Default.ControlColor;
                }
                
                // Image Page section
                imgPhoto.Image = ( null != personFamily.Photo ) ? personFamily.Photo.Thumbnail : null;
                // With no photo thumbnail, a silhouette chosen by sex stands in, with a separate
                // image when sex is neither female nor male.
                if ( imgPhoto.Image == null )
                {
                    if ( Sex.Female == personFamily.Sex )
                    {
                        imgPhoto.Image = GlobalResources.silhouette_female;
                    }
                    else if ( Sex.Male == personFamily.Sex )
                    {
                        imgPhoto.Image = GlobalResources.silhouette_male;
                    }
                    else
                    {
                        imgPhoto.Image = GlobalResources.silhouette_unknown;
                    }
                }
            }
        }
        
        #region PictureBox
        /// <summary>
        /// Displays the image for this fact that was selected.
        /// </summary>
        private void imgPhoto_Paint(object sender, PaintEventArgs e)
        {
            using ( SolidBrush brush = new SolidBrush(Settings.Default.ControlLightColor) )
            {
                // With no image, only the background is filled.
                if ( imgPhoto.Image == null )
                {
                    e.Graphics.FillRectangle(brush, imgPhoto.ClientRectangle);
                    return;
                }

                Rectangle rect = new Rectangle();

                // The image keeps its aspect ratio: it takes the client height minus one pixel top
                // and bottom, its width scales by integer division, and it is centered
                // horizontally. For example, a 100x80 client with a 200x300 image gives height 78,
                // width 200*78/300 = 52, and X = (100-52)/2 = 24.
                rect.Y = 1;
                rect.Height = imgPhoto.ClientRectangle.Height - 2;
                rect.Width = (imgPhoto.Image.Width * rect.Height) / imgPhoto.Image.Height;
                rect.X = (imgPhoto.ClientRectangle.Width - rect.Width) / 2;

                // The background is filled first so the areas beside a narrower image are painted
                // in the light color.
                e.Graphics.FillRectangle(brush, imgPhoto.ClientRectangle);
                e.Graphics.DrawImage(imgPhoto.Image, rect);
            }
        }
        #endregion PictureBox
    }
}
