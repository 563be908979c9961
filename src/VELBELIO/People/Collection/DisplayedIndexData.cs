namespace VELBELIO.People.Collection
{
	/// <summary>
	/// These are plain values 0 to 4, not bits. Marriage (3) is its own choice, not Birth combined
	/// with Death.
	/// </summary>
	public enum DisplayedIndexData
	{
		None = 0, // FamilyNameGivenName
		Birth = 0x1, // FullName-(IndexDisplayTypeSectionText)-Birth date & place
		Death = 0x2, // FullName-(IndexDisplayTypeSectionText)-Death date & place
		Marriage = 0x3, // FullName-(IndexDisplayTypeSectionText)-Marriage date & place
		Lifespan = 0x4, // FullName-(IndexDisplayTypeSectionText)-Birth date & place-Death date & place
	}
}
