using MyFamily.Shared.Interfaces;

namespace VELBELIO.People.Collection
{
	/// <summary>A note with what owns it, for NoteControl's title: the person, a fact, a couple or a couple's fact.</summary>
	internal class NoteWrapper
	{
		public INote Note { get; set; }
		public NoteOwnerType NoteOwnerType { get; set; }
		public IPerson Person { get; set; }
		public IRelationship Relationship { get; set; }
		public IFact Fact { get; set; }
		public bool IsPreferred { get; set; }
	}
}
