/*
 * Contract for a control that edits one fact: it holds the fact with its type and names, exposes
 * its label, text, date, place and source-indicator child controls, and can be cleared or loaded
 * from a fact.
 */
using System.Windows.Forms;
using VELBELIO.Shared.Controls;
using VELBELIO.UI.Common;
using MyFamily.Shared.Interfaces;

namespace VELBELIO.People.Collection
{
	public interface IFactControl
	{
		FactTypeID FactTypeID { get; set; }
		string FactName { get; set; }
		string FactNameFull { get; set; }
		IFact Fact { get; set; }
		bool IsDisposing { get; }

		Label FactLabel { get; }
		TextBox TextField { get; }
		DateWithIconControl Date { get; }
		PlaceNameWithIconControl Place { get; }
		FactSourceIndicator SourceImage { get; }

		void Clear();
		void LoadData(IFact fact);
	}
}
