/*
 * Bit flags choosing which person details to show; each member is a distinct power of two, so
 * combinations such as Name | Years (0x3) stay unambiguous.
 */
using System;

namespace PedigreeTreeLibrary.ViewModel
{
	[Flags]
	public enum PersonData
	{
		Name = 0x1,
		Years = 0x2,
		Gender = 0x4,
		Colors = 0x8,
		Thumbnail = 0x10,
		Sex = 0x20
	}
}
