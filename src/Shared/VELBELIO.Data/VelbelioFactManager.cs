using System.Collections.Generic;
using System.Linq;
using MyFamily.Shared.Interfaces;
using VELBELIO.Shared.Commands;

namespace VELBELIO.Data
{
  /// <summary>Makes, changes and deletes the facts of the tree; each change can be undone.</summary>
  public class VelbelioFactManager : IFactManager, IFactTypeManager
  {
    private readonly Dictionary<FactTypeID, IFactType> _types = new Dictionary<FactTypeID, IFactType>();
    private readonly List<VelbelioFact> _facts = new List<VelbelioFact>();

    public VelbelioFactManager(CommandManager commandManager)
    {
      CommandManager = commandManager;
    }

    internal CommandManager CommandManager { get; }

    public IFactType Get(FactTypeID id)
    {
      IFactType type;
      if (!_types.TryGetValue(id, out type))
        _types.Add(id, type = new FactType(id));
      return type;
    }

    /// <summary>The descriptions that the facts of the tree hold, each once.</summary>
    public IEnumerable<string> GetDescriptions() =>
      _facts.Where(f => f.Date != null && !string.IsNullOrEmpty(f.Text)).Select(f => f.Text).Distinct();

    public void Change(IFact fact, FactData data, FactMember member)
    {
      VelbelioFact f = (VelbelioFact)fact;
      IFactType type = f.Type;
      string text = f.Text;
      IDate date = f.Date;
      IPlace place = f.Place;
      if (member == FactMember.ALL && data.Type != null)
        f.Type = data.Type;
      if (member == FactMember.ALL || member == FactMember.Text)
        f.Text = data.Text?.Value;
      if (member == FactMember.ALL || member == FactMember.Date)
        f.Date = data.Date;
      if (member == FactMember.ALL || member == FactMember.Place)
        f.Place = data.Place;
      CommandManager.Record(() =>
      {
        f.Type = type;
        f.Text = text;
        f.Date = date;
        f.Place = place;
      });
    }

    public void Delete(IFact fact)
    {
      List<IFact> facts = ((VelbelioFactCollection)((IFactContainer)((IOwned)fact).Owner).Facts).Facts;
      int index = facts.IndexOf(fact);
      if (index < 0)
        return;
      facts.RemoveAt(index);
      CommandManager.Record(() => facts.Insert(index, fact));
    }

    internal VelbelioFact NewFact(object owner, FactTypeID type, string text, IDate date, IPlace place)
    {
      VelbelioFact fact = new VelbelioFact(new FactID(_facts.Count + 1), owner, Get(type), text, date, place);
      _facts.Add(fact);
      return fact;
    }

    private class FactType : IFactType
    {
      public FactType(FactTypeID id)
      {
        ID = id;
        Info = id == FactTypeID.Birth || id == FactTypeID.Death || id == FactTypeID.Marriage
          ? FactTypeBehaviors.Date | FactTypeBehaviors.Place
          : FactTypeBehaviors.Value;
        if (id == FactTypeID.Marriage || id == FactTypeID.AutomatedRecordIdentifierUnion)
          Info |= FactTypeBehaviors.Union;
      }

      public FactTypeID ID { get; }

      public FactTypeBehaviors Info { get; }

      public override string ToString() => ID == FactTypeID.AutomatedRecordIdentifier || ID == FactTypeID.AutomatedRecordIdentifierUnion ? "Reference number" : ID.ToString();
    }
  }
}
