/*
 * Declares three ways to show a person's record and tree hint counts: general, FamilySearch with
 * an optional historical-record count, and Findmypast.
 */
using MyFamily.Shared.Interfaces;
using System;

namespace VELBELIO.People.Collection.Views
{
    public interface IShowHint
    {
        void ShowHints(IPerson person, int records, int trees);
        void ShowFamilySearchHints(IPerson person, int records, int trees, Int32? historicalRecords);
        void ShowFindmypastHints(IPerson person, int records, int trees);
    }
}
