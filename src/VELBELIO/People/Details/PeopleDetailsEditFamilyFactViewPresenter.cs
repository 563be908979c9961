/*
 * Supplies the family-member fact panel with its data and with the label naming how that member
 * relates to the selected person. Each handler runs on the UI thread. FamilyMemberFactSelected
 * stores the member and the fact, and the refresh handlers then pass the selected person, that
 * member, that fact and the computed label to the view's RefreshFamilyMember. The selected person
 * is kept in the root work item's shared State under "SelectedPerson", so this presenter reads it
 * there and does not own it. Until a FamilyMemberFactSelected event arrives, the member and fact
 * are null, so GetRelationship returns the unrelated text.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.UIElements;
using Microsoft.Practices.ObjectBuilder;
using Microsoft.Practices.SmartClient.Library;
using TaldaTor.Shared;
using TaldaTor.Shared.Interfaces;
using VELBELIO.Shared;
using VELBELIO.UI.Common;

namespace VELBELIO.People.Details
{
    public class PeopleDetailsEditFamilyFactViewPresenter : Presenter<IPeopleDetailsEditFamilyMemberFactView> 
    {
        public IPerson SelectedPerson
        {
            get {
                IDataService dataService = this.WorkItem.Services.Get<IDataService>();
                IPerson person = (IPerson)this.WorkItem.RootWorkItem.State["SelectedPerson"];
                // Each read looks the person up again in IDataService by ID, so callers get the
                // service's copy rather than the object held in State; a null State entry yields
                // null without calling the service. GetRelationship reads this property several
                // times, and each read is a fresh lookup.
                return person == null ? null : dataService.People.Get(person.ID);
            }
        }
        /// <summary>
        /// Set only by OnFamilyMemberFactSelected, and null until the first such event.
        /// </summary>
        private IPerson _familyMemberSelected;
        public IPerson SelectedFamilyMember
        {
            get { return this._familyMemberSelected; }
        }
        private IFact _familyMemberFactSelected;
        public IFact SelectedFamilyMemberFact
        {
            get { return this._familyMemberFactSelected; }
        }

        /// <summary>
        /// Handle the setting of the color preferences message
        /// </summary>
        [EventSubscription("ProgramSettingsChanged", ThreadOption.UserInterface)]
        public void OnProgramSettingsChanged(object sender, EventArgs<ProgramSettingsInfoChanged.SettingsChanged> e)
        {
            // Forwards the changed-settings flags unchanged; the view decides which flags it acts
            // on.
            this.View.PreferencesChanged(e.Data);
        }
        
        /// <summary>
        /// Update the Relationship Fact Panel
        /// </summary>
        [EventSubscription("PersonSubSelected", ThreadOption.UserInterface)]
        public void OnPersonSubSelected(object sender, EventArgs<FamilyInfo> e)
        {
            // Refreshes only when the focus person can still be fetched from the data service by
            // ID.
            if ( WorkItem.Services.Get<IDataService>().People.Get(e.Data.FocusPerson.ID) != null )
            {
                // OnPersonSelected does not read its arguments, so this tuple only fits the
                // signature; the refresh reads SelectedPerson again.
                OnPersonSelected(sender, new EventArgs<Tuple<IPerson, bool>>(Tuple.Create<IPerson, bool>(e.Data.FocusPerson, false)));
            }
        }

        /// <summary>
        /// Update the Relationship Fact Panel
        /// </summary>
        [EventSubscription("PersonSelected", ThreadOption.UserInterface)]
        public void OnPersonSelected(object sender, EventArgs<Tuple<IPerson, bool>> e)
        {
            // A person change keeps the stored member and fact; only the person and the
            // relationship label are recomputed.
            View.RefreshFamilyMember(SelectedPerson, SelectedFamilyMember, SelectedFamilyMemberFact, GetRelationship());
        }
        
        /// <summary>
        /// Update the Relationship Fact Panel
        /// </summary>
        [EventSubscription("GlobalRefresh", ThreadOption.UserInterface)]
        public void OnGlobalRefresh(object sender, EventArgs e)
        {
            // Unlike the other handlers, this passes the object stored in State as is, without a
            // lookup by ID.
            IPerson person = (IPerson)this.WorkItem.RootWorkItem.State["SelectedPerson"];
            View.RefreshFamilyMember(person, SelectedFamilyMember, SelectedFamilyMemberFact, GetRelationship());
        }
        
        /// <summary>
        /// Update the Relationship Fact Panel
        /// </summary>
        [EventSubscription("PlaceDeleted", ThreadOption.UserInterface)]
        public void OnPlaceDeleted(object sender, EventArgs e)
        {
            View.RefreshFamilyMember(SelectedPerson, SelectedFamilyMember, SelectedFamilyMemberFact, GetRelationship());
        }
        
        /// <summary>
        /// Listen for the family member fact to be selected
        /// </summary>
        [EventSubscription("FamilyMemberFactSelected", ThreadOption.UserInterface)]
        public void OnFamilyMemberFactSelected(object sender, EventArgs<FamilyInfo> e)
        {
            // Member and fact are set only here and from the same event, so they always change
            // together.
            this._familyMemberSelected = e.Data.FocusPerson;
            this._familyMemberFactSelected = e.Data.Fact;

            View.RefreshFamilyMember(SelectedPerson, SelectedFamilyMember, SelectedFamilyMemberFact, GetRelationship());
        }

        /// <summary>
        /// Determine the relationship of the selected family member to the selected person
        /// </summary>
        protected string GetRelationship()
        {
            // Parent relationships are searched before non-blood relationships, and the first
            // match wins, so a member found in both gets the parent-side label.
            if ( null != this.SelectedPerson && null != this.SelectedFamilyMember )
            {
                IList<IRelationship> relationships = this.SelectedPerson.GetParents();
                if ( null != relationships )
                {
                    foreach ( IRelationship relationship in relationships )
                    {
                        // Within each parent relationship, Primary is tested first, then
                        // Secondary, then that relationship's children; the first match in any
                        // relationship ends the whole search.
                        if ( this.SelectedFamilyMember.Equals(relationship.Primary) )
                        {
                            return "F".ToKinship().ToProper();
                        }
                        if ( this.SelectedFamilyMember.Equals(relationship.Secondary) )
                        {
                            return "M".ToKinship().ToProper();
                        }
                        // GetChildren(false) lists the children of this parent pair; a member
                        // found among them gets one of the sibling codes.
                        foreach ( IChild child in relationship.GetChildren(false) )
                        {
                            if ( this.SelectedFamilyMember.Equals(child.Person) )
                            {
                                // Another child of the parents is a sibling: the code depends on
                                // sex, with a third code when the sex is neither female nor male.
                                return ( Sex.Female == SelectedFamilyMember.Sex ? "Z" : ( Sex.Male == SelectedFamilyMember.Sex ? "B" : "G" ) ).ToKinship().ToProper();
                            }
                        }
                    }
                }

                // Try to find related person who is not a blood relationship.
                relationships = this.SelectedPerson.GetRelationships(false);
                if ( null != relationships )
                {
                    foreach ( IRelationship relationship in relationships )
                    {
                        // A member who is either partner in one of the selected person's own
                        // relationships gets the E code, checked before that relationship's
                        // children.
                        if ( this.SelectedFamilyMember.Equals(relationship.Primary) || this.SelectedFamilyMember.Equals(relationship.Secondary) )
                        {
                            return "E".ToKinship().ToProper();
                        }
                        // The relative may be a stepchild of the selected person
                        foreach ( IChild child in this.SelectedPerson.GetChildren(relationship) )
                        {
                            if ( this.SelectedFamilyMember.Equals(child.Person) )
                            {
                                // A child whose sex is neither female nor male gets the "C" code.
                                return ( Sex.Female == SelectedFamilyMember.Sex ? "D".ToKinship().ToProper() : ( Sex.Male == SelectedFamilyMember.Sex ? "S" : "C" ).ToKinship().ToProper() );
                            }
                        }
                    }
                }
            }
            // Reached when either person is null, when both lists are null, or when nothing
            // matched.
            return GlobalStrings.UnrelatedPerson;
        }
    }
}
