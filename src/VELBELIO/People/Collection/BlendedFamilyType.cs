namespace VELBELIO.People.Collection
{
	/// <summary>Indicates whether blended families are too complicated; defines which families should be searched</summary>
	[System.Flags]
	public enum BlendedFamilyType
	{
		His = 0x1, // Default; search only Father's relationships
		Hers = 0x2, // Search only Mother's relatioships
		/// <summary>
		/// Ours equals His | Hers, so HasFlag(His) and HasFlag(Hers) are both true for it.
		/// </summary>
		Ours = 0x3 // Search Both Mother and Father
	}
}
