/*
 * Fills the Family layout's summary for the selected person, as set through PersonSelected: name,
 * birth, death and picture, the relationship text (which the presenter computes and passes back
 * through UpdateRelationship), and one hint badge per provider. Each badge's count comes from an
 * asynchronous lookup through the presenter's HintService, or from ShowHints and
 * ShowFamilySearchHints. ShowCounts stores the counts, writes their total on the badge, and shows
 * the badge only when the total is above zero. Hovering a badge opens the presenter's hover panel
 * with those stored counts, and clicking it selects the hint. The command handlers act on the
 * presenter's SelectedPerson, and each change is refused when the presenter reports the tree as
 * read-only.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.Commands;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.ObjectBuilder;
using VELBELIO.Data.Commands.CommandCreators;
using VELBELIO.Data.Commands.Person;
using VELBELIO.Services.Research;
using VELBELIO.Shared;
using VELBELIO.Shared.Services;
using VELBELIO.UI.Common;

namespace VELBELIO.People.Collection
{
	/// <summary>
	/// The person summary of the Family layout: the selected person's picture (a blank one when
	/// there is none), name, birth and death, the relationship to the home person with a link that
	/// picks another home person, and the hint badges. It also handles the People menu's home-person
	/// and profile-picture items.
	/// </summary>
	[SmartPart]
	public class PeopleCollectionPersonInfoView : UserControl, IPeopleCollectionPersonInfoView
	{
		/// <summary>
		/// Used when the person has no photo thumbnail. It is sized to match the 96×96 picture box.
		/// </summary>
		private static readonly Image BlankPicture = new Bitmap(96, 96);

		private PeopleCollectionPersonInfoViewPresenter _presenter;
		private IPerson _person;
		private readonly PictureBox _picture = new PictureBox { Name = "pictureBox", Size = new Size(96, 96), Location = new Point(6, 6), SizeMode = PictureBoxSizeMode.Zoom, BorderStyle = BorderStyle.FixedSingle };
		private readonly Label _name = new Label { Name = "nameLabel", AutoSize = true, Location = new Point(108, 6) };
		private readonly Label _birth = new Label { Name = "birthLabel", AutoSize = true, Location = new Point(108, 32) };
		private readonly Label _death = new Label { Name = "deathLabel", AutoSize = true, Location = new Point(108, 52) };
		private readonly Label _relationship = new Label { Name = "relationshipLabel", AutoSize = true, Location = new Point(6, 110) };
		private readonly LinkLabel _homePerson = new LinkLabel { Name = "homePersonLink", AutoSize = true, Location = new Point(6, 150), Visible = false };
		/// <summary>
		/// One badge per provider, for the three providers created in the constructor. _hintCounts
		/// keeps the last (records, trees) pair that ShowCounts stored for each of them.
		/// </summary>
		private readonly Dictionary<HintProvider, LinkLabel> _hints = new Dictionary<HintProvider, LinkLabel>();
		private readonly Dictionary<HintProvider, Tuple<int, int>> _hintCounts = new Dictionary<HintProvider, Tuple<int, int>>();

		public PeopleCollectionPersonInfoView()
		{
			Name = "PeopleCollectionPersonInfoView";
			Height = 175;
			_name.Font = new Font(Font.FontFamily, 11F, FontStyle.Bold);
			_homePerson.Text = GlobalStrings.SetHomePersonLink;
			_homePerson.LinkClicked += (sender, e) => _presenter.SetHomePerson();
			Controls.AddRange(new Control[] { _picture, _name, _birth, _death, _relationship, _homePerson });
			int x = 108;
			// The badges sit in a row 60 pixels apart, at x = 108, 168 and 228, all at y = 76.
			foreach (HintProvider provider in new[] { HintProvider.TreeHints, HintProvider.FamilySearch, HintProvider.Findmypast })
			{
				LinkLabel badge = new LinkLabel { Name = provider + "HintsBadge", AutoSize = true, Location = new Point(x, 76), Visible = false };
				x += 60;
				badge.MouseEnter += (sender, e) => ShowHoverPanel(provider);
				badge.MouseLeave += (sender, e) => HideHoverPanel(provider);
				// The person is read from _person at the time of the click, not at construction.
				badge.LinkClicked += (sender, e) => SelectHint(_person.ID, provider);
				_hints.Add(provider, badge);
				Controls.Add(badge);
			}
		}

		[CreateNew]
		public PeopleCollectionPersonInfoViewPresenter Presenter
		{
			set
			{
				_presenter = value;
				_presenter.View = this;
			}
		}

		/// <summary>People > Go to Home Person publishes the home person as the selected person.</summary>
		[EventPublication("PersonSelected")]
		public event EventHandler<EventArgs<Tuple<IPerson, bool>>> HomePersonSelected;

		[EventPublication("PersonProfilePictureChanged")]
		public event EventHandler<EventArgs<IList<int>>> PersonProfilePictureChanged;

		public void PersonSelected(IPerson person)
		{
			_person = person;
			// The badges are hidden first, so the previous person's counts never show for the new
			// one.
			foreach (LinkLabel badge in _hints.Values)
			{
				badge.Visible = false;
			}

			RefreshPersonBioArea();
			if (person == null)
			{
				UpdateRelationship(string.Empty);
				return;
			}
			// The null case returns before any hint lookup. Otherwise one lookup starts for each
			// enabled provider, and none start when HintService is null.
			_presenter.SetRelationship();
			foreach (HintProvider provider in _presenter.HintService?.EnabledHintProviders ?? new HintProvider[0])
			{
				CheckHint(provider);
			}
		}

		public void RefreshPersonBioArea()
		{
			_name.Text = _person?.ToString("ls") ?? string.Empty;
			_birth.Text = FactLine(GlobalStrings.PersonInfoBorn, _person?.Birth);
			_death.Text = FactLine(GlobalStrings.PersonInfoDied, _person?.Death);
			_picture.Image = _person?.Photo?.Thumbnail ?? BlankPicture;
			// The home-person link shows only for a person when the tree is not read-only.
			_homePerson.Visible = _person != null && !_presenter.IsReadOnly();
		}

		public void UpdateRelationship(string relationship)
		{
			_relationship.Text = relationship;
		}

		public void PreferencesChanged(ProgramSettingsInfoChanged.SettingsChanged info)
		{
			RefreshPersonBioArea();
		}

		public void SetConnectionState(bool connected)
		{
			if (!connected)
			{
				HideAncestryHints();
			}
		}

		public async void CheckHint(HintProvider provider)
		{
			// The person is captured before the await. If the selection changed during the lookup,
			// the result is dropped instead of landing on the wrong person's badge.
			IPerson person = _person;
			if (person == null || _presenter.HintService == null || !_hints.ContainsKey(provider))
			{
				return;
			}

			Hint hint = await _presenter.HintService.GetHintAsync(provider, person, HintPriority.Normal, HintRequestSource.PersonView, false);
			if (person != _person)
			{
				return;
			}

			// A null hint counts as zero records and zero trees, which hides the badge.
			ShowCounts(provider, hint?.RecordCount ?? 0, hint?.TreeCount ?? 0);
		}

		public void ShowHints(IPerson person, int records, int trees)
		{
			ShowCounts(HintProvider.TreeHints, records, trees);
		}

		public void ShowFamilySearchHints(IPerson person, int records, int trees)
		{
			ShowCounts(HintProvider.FamilySearch, records, trees);
		}

		public Control GetAncestryHintsInvoker()
		{
			return _hints[HintProvider.TreeHints];
		}

		public Control GetFamilySearchHintsInvoker()
		{
			return _hints[HintProvider.FamilySearch];
		}

		public Control GetHintsInvoker(HintProvider provider)
		{
			return _hints.TryGetValue(provider, out LinkLabel badge) ? badge : null;
		}

		public void HideAncestryHints()
		{
			// Only the TreeHints badge is hidden, and connecting again does not show it.
			_hints[HintProvider.TreeHints].Visible = false;
		}

		/// <summary>Gives the focus to the first control of the summary.</summary>
		public void ReceiveFocus()
		{
			// With no starting control, SelectNextControl wraps to the first tab stop in the
			// summary.
			SelectNextControl(null, true, true, true, true);
		}

		[CommandHandler("People_SetAsHome")]
		public void OnSetAsHome(object sender, EventArgs e)
		{
			if (_presenter.SelectedPerson != null && !_presenter.IsReadOnly())
			{
				_presenter.SetHomePerson(_presenter.SelectedPerson);
			}
		}

		[CommandHandler("People_GoToHome")]
		public void OnGoToHome(object sender, EventArgs e)
		{
			IPerson home = _presenter.HomePerson;
			if (home != null)
			{
				// Raised through the PersonSelected topic, with the same (person, false) pair that
				// the other selection publishers send.
				HomePersonSelected?.Invoke(this, new EventArgs<Tuple<IPerson, bool>>(new Tuple<IPerson, bool>(home, false)));
			}
		}

		[CommandHandler("People_AddNewPicture")]
		public void OnAddNewPicture(object sender, EventArgs e)
		{
			_presenter.AddMedia();
		}

		[CommandHandler("People_LinkToExistingPicture")]
		public void OnLinkToExistingPicture(object sender, EventArgs e)
		{
			_presenter.LinkMedia();
		}

		[CommandHandler("People_ViewPicture")]
		public void OnViewPicture(object sender, EventArgs e)
		{
			_presenter.ViewImage();
		}

		/// <summary>The picture's details are the media module's view of it.</summary>
		[CommandHandler("People_EditProfilePicture")]
		public void OnEditProfilePicture(object sender, EventArgs e)
		{
			_presenter.ViewImage();
		}

		/// <summary>Takes the profile picture off the selected person, as one undoable change.</summary>
		[CommandHandler("People_RemoveProfilePicture")]
		public void OnRemoveProfilePicture(object sender, EventArgs e)
		{
			IPerson person = _presenter.SelectedPerson;
			if (person?.Photo == null || _presenter.IsReadOnly())
			{
				return;
			}

			// The photo has to be cleared inside the scope of the command made with the person's
			// text and ID. The PersonProfilePictureChanged event is raised only after that scope
			// closes.
			using (PersonCommandCreator.Create<CommandEditPerson>(person.ToString(), person.ID))
			{
				person.Photo = null;
			}

			PersonProfilePictureChanged?.Invoke(this, new EventArgs<IList<int>>(new List<int> { person.ID }));
		}

		internal void SelectHint(PersonID id, HintProvider provider)
		{
			_presenter.SelectHint(id, provider);
		}

		private void ShowCounts(HintProvider provider, int records, int trees)
		{
			// For example, 3 records and 2 trees give a badge reading "5" that is shown; 0 and 0
			// give a hidden badge.
			_hintCounts[provider] = Tuple.Create(records, trees);
			_hints[provider].Text = (records + trees).ToString();
			_hints[provider].Visible = records + trees > 0;
		}

		private void ShowHoverPanel(HintProvider provider)
		{
			// A badge becomes visible only through ShowCounts, which stores its counts first, so a
			// badge that can be hovered has an entry here.
			Tuple<int, int> counts = _hintCounts[provider];
			if (provider == HintProvider.FamilySearch)
			{
				// Both presenter calls take the tree count before the record count, the reverse of
				// the order in which the counts are stored.
				_presenter.ShowFamilyHoverPanel(_person, counts.Item2, counts.Item1, null);
			}
			else
			{
				_presenter.ShowHoverPanel(_person, counts.Item2, counts.Item1, provider);
			}
		}

		private void HideHoverPanel(HintProvider provider)
		{
			if (provider == HintProvider.FamilySearch)
			{
				_presenter.HideFamilyHoverPanel(EventArgs.Empty);
			}
			else
			{
				_presenter.HideHoverPanel(EventArgs.Empty);
			}
		}

		private static string FactLine(string format, IFact fact)
		{
			if (fact == null)
			{
				return string.Empty;
			}

			string date = fact.ToString("d"), place = fact.ToString("p");
			// Date and place are joined as "date, place". When one is missing the other stands
			// alone, and when both are empty the format still gets an empty text. A null fact
			// gives an empty line.
			return string.Format(format, string.IsNullOrEmpty(place) ? date : string.IsNullOrEmpty(date) ? place : date + ", " + place);
		}
	}
}
