/*
 * Declares three view contracts for editing a person's facts: the facts view, which displays,
 * focuses and refreshes a person's facts, name sources and privacy and reports its container size;
 * a sizable, showable edit view; and an edit-person dialog that selects facts and fact containers.
 */
using MyFamily.Shared.Interfaces;

namespace VELBELIO.People.Collection
{
	public interface IPeopleCollectionEditFactsView
	{
		void ClearEditFields();
		void LoadCustomizeControls();
		void DisplaySelectedPerson(IPerson person);
		void FocusOnSelectedPerson(IPerson person);
		void RefreshFactControl(IFact fact, bool sourceChanged);
		void ReceiveFocus();
		void CreateNameSource();
		void LinkToNameSource();
		void PrivatizeControl(bool privatize);
		void SourceIDCopied();

		/// <summary>
		/// NeedResize goes with ContainerWidth and ContainerHeight, which give the container's
		/// current size in whole units.
		/// </summary>
		bool NeedResize { get; }
		int ContainerWidth { get; }
		int ContainerHeight { get; }
	}
  public interface IEditView
  {
    void SetContainerSize(int width, int height);
    bool Visible { get; set; }
  }

  public interface IEditPersonDialogII
  {
    bool SourceIDCopied { get; set; }
    void SetFactContainer(IFactContainer factContainer);
    void SelectFact(IFact fact);
    void SelectAutoRIN(IFactContainer factContainer);
  }
}
