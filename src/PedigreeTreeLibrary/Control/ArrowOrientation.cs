/*
 * Lists four directions an arrow can face: right, left, top and bottom.
 */
namespace PedigreeTreeLibrary.Control
{
	public enum ArrowOrientation
	{
		Right,
		Left,
		Top,
		Bottom
	}
}
