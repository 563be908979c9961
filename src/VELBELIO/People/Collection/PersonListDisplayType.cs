namespace VELBELIO.People.Collection
{
	public enum PersonListDisplayType
	{
		Index, 	// Normal index display
		Bookmark, // Bookmark list is displayed
		History, // History list is displayed
		/// <summary>
		/// Values run 0 to 3 in declaration order, and Index, the first, is the default value.
		/// </summary>
		Filter // List filtered via preferences
	}
}
