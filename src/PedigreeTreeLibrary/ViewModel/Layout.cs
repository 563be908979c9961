namespace PedigreeTreeLibrary.ViewModel
{
	public enum Layout
	{
		/// <summary>
		/// Values are explicit, and Normal is 0, so default(Layout) is Normal.
		/// </summary>
		Normal = 0,
		Small = 1,
		/// <summary>
		/// A node tall enough to show the photo.
		/// </summary>
		WithPhoto = 2
	}
}
