/*
 * A serializable value holding a copied or cut fact for the clipboard: the source file path, the
 * fact id and type data, the person's name and lifespan, the fact's text, date and place as
 * strings, and its privacy flag.
 */
using System;

using MyFamily.Shared.Interfaces;

namespace VELBELIO.People.Details
{
	[Serializable]
	public struct FactClipBoardObject
	{
		public string VelbelioFilePath;
		public FactID FactID;
		public ClipboardOpType OpType;
		public FactTypeData FactTypeData;
		public string PersonName;
		public string PersonLifespan;
		public string FactAsString;
		public string Date;
		public string Place;
		public string Text;
		public bool IsPrivate;

		public enum ClipboardOpType { Copy, Cut };
	}
}
