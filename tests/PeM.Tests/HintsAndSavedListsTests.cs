using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.EventBroker;
using MyFamily.Shared.Interfaces;
using VELBELIO.People.Collection;
using VELBELIO.Services.Research;
using VELBELIO.Shared;
using VELBELIO.Shared.Services;
using Xunit;

namespace PeM.Tests
{
  public class HintsAndSavedListsTests : IDisposable
  {
    private readonly ModuleHarness _module = new ModuleHarness();
    private readonly List<string> _told = new List<string>();
    private readonly Form _window = new Form();
    private readonly IPerson _anna;

    public HintsAndSavedListsTests()
    {
      _window.Controls.Add(_module.MainWorkspace);
      _window.Show();
      foreach (string topic in new[] { "HintSelected", "PersonInfoCollectionShowHoverPanel", "PersonInfoCollectionHideHoverPanel", "PersonInfoCollectionShowFamilyHoverPanel" })
        _module.Root.EventTopics[topic].AddSubscription(this, nameof(Told), _module.Root, ThreadOption.Publisher);
      foreach (string topic in new[] { "FamilySearchHintSelected", "FindmypastHintSelected" })
        _module.Root.EventTopics[topic].AddSubscription(this, topic, _module.Root, ThreadOption.Publisher);
      _anna = _module.Add("Unrelated", "Anna Berg");
    }

    public void Dispose() => _window.Dispose();

    public void Told(object sender, EventArgs e)
    {
      object data = e.GetType().GetProperty("Data")?.GetValue(e);
      _told.Add(data is PersonID id ? "hint " + id : data?.ToString() ?? "hide");
    }

    public void FamilySearchHintSelected(object sender, EventArgs<PersonID> e) => _told.Add("FamilySearch " + e.Data);

    public void FindmypastHintSelected(object sender, EventArgs<PersonID> e) => _told.Add("Findmypast " + e.Data);

    private LinkLabel Badge(HintProvider provider) =>
      (LinkLabel)All(_module.MainWorkspace).OfType<PeopleCollectionPersonInfoView>().Single().Controls[provider + "HintsBadge"];

    private static IEnumerable<Control> All(Control parent) => new[] { parent }.Concat(parent.Controls.Cast<Control>().SelectMany(All));

    private static void Raise(Control control, string method, EventArgs e) =>
      control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });

    [Fact]
    public void HintsShowAsBadgesWhoseHoverAndClickArePublished()
    {
      _module.Hints.SetHint(HintProvider.TreeHints, _anna.ID, new Hint { RecordCount = 3, TreeCount = 2 });
      LinkLabel badge = Badge(HintProvider.TreeHints);
      Assert.True(badge.Visible);
      Assert.Equal("5", badge.Text);
      Assert.False(Badge(HintProvider.FamilySearch).Visible);

      Raise(badge, "OnMouseEnter", EventArgs.Empty);
      Raise(badge, "OnMouseLeave", EventArgs.Empty);
      Raise(badge, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(null));
      Assert.Equal(new[] { "(Anna Berg, 2, 3, TreeHints)", "hide", "hint " + _anna.ID }, _told);
    }

    [Fact]
    public void EachProviderHasItsOwnBadgeAndTopic()
    {
      _module.Hints.SetHint(HintProvider.FamilySearch, _anna.ID, new Hint { RecordCount = 1 });
      _module.Hints.SetHint(HintProvider.Findmypast, _anna.ID, new Hint { TreeCount = 4 });
      Raise(Badge(HintProvider.FamilySearch), "OnMouseEnter", EventArgs.Empty);
      Raise(Badge(HintProvider.FamilySearch), "OnLinkClicked", new LinkLabelLinkClickedEventArgs(null));
      Raise(Badge(HintProvider.Findmypast), "OnLinkClicked", new LinkLabelLinkClickedEventArgs(null));
      Assert.Equal(new[] { "(Anna Berg, 0, 1, )", "FamilySearch " + _anna.ID, "Findmypast " + _anna.ID }, _told);
      Assert.Equal("4", Badge(HintProvider.Findmypast).Text);
    }

    [Fact]
    public void BadgesFollowTheSelectedPerson()
    {
      _module.Hints.SetHint(HintProvider.TreeHints, _anna.ID, new Hint { RecordCount = 3 });
      _module.Add("Spouse", "Olav Berg");
      Assert.False(Badge(HintProvider.TreeHints).Visible);
      _module.Root.EventTopics["PersonSelected"].Fire(this, new EventArgs<Tuple<IPerson, bool>>(Tuple.Create(_anna, false)), _module.Root, PublicationScope.Global);
      Assert.True(Badge(HintProvider.TreeHints).Visible);
    }
  }
}
