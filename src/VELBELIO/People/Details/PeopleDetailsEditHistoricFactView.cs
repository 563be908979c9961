/*
 * Shows one historical fact read-only. The presenter, injected through the Presenter setter,
 * passes a fact to RefreshHistoricFact, which moves to the UI thread and fills the labels and the
 * embedded browser. The browser keeps its own page: other navigations are cancelled, and http,
 * https and mailto links go to the system instead. Colors come from Settings and are reapplied on
 * appearance changes.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using VELBELIO.Shared;
using VELBELIO.UI.Common;
using VELBELIO.UI.People;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.ObjectBuilder;
namespace VELBELIO.People.Details
{
	[ToolboxItem(false), SmartPart]
	public partial class PeopleDetailsEditHistoricFactView : UserControl, IPeopleDetailsEditHistoricFactView
	{
		private PeopleDetailsEditHistoricFactViewPresenter _presenter;
		public PeopleDetailsEditHistoricFactView()
		{
			InitializeComponent();
			btnFontDown.Image = GlobalResources.arrow_down;
			btnFontUp.Image = GlobalResources.arrow_up;
			SetDisplayColors();
		}
		void IPeopleDetailsEditHistoricFactView.PreferencesChanged(ProgramSettingsInfoChanged.SettingsChanged info)
		{
			// info is a flag set, so only a change that includes the Appearance bit recolors the
			// view.
			if ((ProgramSettingsInfoChanged.SettingsChanged.Appearance & info) != ProgramSettingsInfoChanged.SettingsChanged.None)
				SetDisplayColors();
		}
		private void SetDisplayColors()
		{
			BackColor = Settings.Default.ControlLightColor;
			txtDescription.BackColor = Settings.Default.ControlLightColor;
			relationshipPanel.BackColor = Settings.Default.ControlLightColor;
			relationshipPanel.BorderColor = Settings.Default.GrayTextColor;
			relationshipPanel.CaptionGradientBegin = Settings.Default.ControlDarkColor;
			relationshipPanel.CaptionGradientEnd = Settings.Default.ControlDarkDarkColor;
		}
		/// <summary>
		/// ObjectBuilder sets a new presenter here, and the setter links it back to this view.
		/// Dispose in the designer file disposes it.
		/// </summary>
		[CreateNew]
		public PeopleDetailsEditHistoricFactViewPresenter Presenter
		{
			set
			{
				_presenter = value;
				_presenter.View = this;
			}
		}
		void IPeopleDetailsEditHistoricFactView.RefreshHistoricFact(MyFamily.Shared.HistoricalFact fact)
		{
			// BeginInvoke queues the update on the control's thread and returns at once.
			if (InvokeRequired)
			{
				BeginInvoke(new System.Action<MyFamily.Shared.HistoricalFact>(InnerRefreshHistoricFact), fact);
				return;
			}
			InnerRefreshHistoricFact(fact);
		}
		private void InnerRefreshHistoricFact(MyFamily.Shared.HistoricalFact fact)
		{
			// The fields are cleared first, so if reading the fact throws (a null fact, for
			// example), no text from the previous fact stays on screen.
			txtCategory.Text = "";
			txtTitle.Text = "";
			txtDate.Text = "";
			txtPlace.Text = "";
			txtDescription.DocumentText = "";
			txtCategory.Text = fact.Type.ToString();
			txtTitle.Text = fact.Title;
			txtDate.Text = fact.ToString("d");
			txtPlace.Text = fact.ToString("p");
			// Assigning DocumentText loads the page as about:blank, which triggers the Navigating
			// and DocumentCompleted handlers below.
			txtDescription.DocumentText = fact.ToString("t");
		}
        private void btnFontUp_Click(object sender, System.EventArgs e)
        {
        }

        private void btnFontDown_Click(object sender, System.EventArgs e)
        {
        }

        private void txtDescription_Navigating(object sender, System.Windows.Forms.WebBrowserNavigatingEventArgs e)
        {
            // The DocumentText page arrives as about:blank and is let through. Any other
            // navigation, such as a clicked link, is cancelled.
            if (e.Url.AbsoluteUri == "about:blank") return;
            try
            {
                e.Cancel = true;

                if (!IsWebLink(e.Url)) return;

                new Process
                {
                    StartInfo =
                    {
                        FileName = e.Url.ToString(),
                        WindowStyle = ProcessWindowStyle.Normal
                    }
                }.Start();
            }
            catch(System.Exception) { }
        }

        private static bool IsWebLink(System.Uri url)
        {
            return url != null && url.IsAbsoluteUri &&
                (url.Scheme == System.Uri.UriSchemeHttp ||
                 url.Scheme == System.Uri.UriSchemeHttps ||
                 url.Scheme == System.Uri.UriSchemeMailto);
        }

        private void txtDescription_DocumentCompleted(object sender, System.Windows.Forms.WebBrowserDocumentCompletedEventArgs e)
        {
            // The font and background are applied to the about:blank page once it has loaded and
            // its Document and Body exist.
            if (e.Url.AbsoluteUri == "about:blank")
            {
                HtmlDocument doc = this.txtDescription.Document;
                doc.BackColor = Settings.Default.ControlLightColor;
                doc.Body.Style = @"font-family:Arial,sans-serif; font-size: 10pt; margin-top: 0; margin-right: 0;";
            }
        }
    }
}
