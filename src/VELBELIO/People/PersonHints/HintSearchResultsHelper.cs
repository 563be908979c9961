using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using VELBELIO.People.Collection.Views;
using VELBELIO.Research.BusinessEntities;
using VELBELIO.Shared.Services;
using TaldaTor.Shared.Interfaces;

namespace VELBELIO.People.PersonHints
{
   /// <summary>
   /// Static helper to get and update all search hints
   /// </summary>
   public static class HintSearchResultsHelper
   {
      /// <summary>
      /// Check for search results (one task per provider)
      /// </summary>
      public static void CheckForSearchResults(IHintService hintService, IShowHint view, IPerson person, 
         HintPriority hintPriority, HintRequestSource hintRequestSource)
      {
         // A null person returns before any task starts, so the view gets no update for it.
         if (person == null) return; // Defensive

         // Check ancestry on a new thread
         Task.Run((Func<Task>) (() => CheckForAncestryHints(hintService, view, person,
            hintPriority, hintRequestSource)));

         // Check for family search on a new thread
         Task.Run((Func<Task>) (() => CheckForFamilySearchHints(hintService, view, person,
            hintPriority, hintRequestSource)));
      }

      /// <summary>
      /// Request the hints of a single provider
      /// </summary>
      public static void RequestHintByProvider(IHintService hintService, HintProvider provider, IShowHint view, IPerson person,
         HintPriority hintPriority, HintRequestSource hintRequestSource)
      {
         if (person == null) return; // Defensive

         switch (provider)
         {
            case HintProvider.Ancestry:
               // Check ancestry on a new thread
               Task.Run((Func<Task>)(() => CheckForAncestryHints(hintService, view, person,
                  hintPriority, hintRequestSource)));
               break;

            case HintProvider.FamilySearch:
               // Check for family search on a new thread
               Task.Run((Func<Task>)(() => CheckForFamilySearchHints(hintService, view, person,
                  hintPriority, hintRequestSource)));
               break;

            // Duplicate hints start no request here; the call returns without touching the view.
            case HintProvider.Duplicate:
               break;
            
            default:
               // Any provider value other than the three handled cases throws instead of being
               // ignored.
               throw new ArgumentOutOfRangeException("provider", provider, null);
         }
      }

      /// <summary>
      /// Update the person with the most recent hint counts from Ancestry.
      /// </summary>
      public static async Task CheckForAncestryHints(IHintService hintService, IShowHint view, IPerson person,
         HintPriority hintPriority, HintRequestSource hintRequestSource)
      {
         // This runs on a thread-pool thread from Task.Run, so the view methods below can be
         // called off the UI thread. Only cancellation is caught here.
         try
         {
            // Get the hint asynchronously
            var hint = await hintService.GetHintAsync(HintProvider.Ancestry, person, hintPriority, hintRequestSource, false);
            // A null hint leaves the Ancestry display as it was, unlike the FamilySearch path,
            // which resets it to zero.
            if (hint != null)
            {
               view.ShowHints(person, hint.RecordCount, hint.TreeCount);
            }
         }
         catch (OperationCanceledException)
         {
            // Hint was canceled
         }
      }

      /// <summary>
      /// Update the person with the family search hint details
      /// </summary>
      public static async Task CheckForFamilySearchHints(IHintService hintService, IShowHint view,
         IPerson person, HintPriority hintPriority, HintRequestSource hintRequestSource)
      {
         try
         {
            // Get the hint asynchronously
            var hint = await hintService.GetHintAsync(HintProvider.FamilySearch, person, hintPriority, hintRequestSource, false);

            // We know the service supports two possibilities, depending how we have wired up the hints
            var fsHint = hint as FamilySearchHint;

            if (fsHint != null)
            {
               // This writes to the hint object itself, so anything else holding the same instance
               // also sees zero historical records.
               fsHint.HistoricalRecords = 0; // Not supported by new Query API yet, just set it!
               view.ShowFamilySearchHints(person, fsHint.RecordCount, fsHint.TreeCount,
                  fsHint.HistoricalRecords);
               return;
            }

            // Any other result, including null, falls through to a reset with zero counts and a
            // null historical count.
            var fsHintCount = hint as FamilySearchHintCount;
            if (fsHintCount != null)
            {
               view.ShowFamilySearchHints(person, fsHintCount.RecordCount, fsHintCount.TreeCount,
                  fsHintCount.HistoricalRecordCount);
               return;
            }

            // Reset the display
            view.ShowFamilySearchHints(person, 0, 0, null);
         }
         catch (OperationCanceledException)
         {
            // A new hint request was made before the previous completed
         }
      }

      /// <summary>
      /// Change the priority of this person's hints.
      /// </summary>
      public static void ChangeHintPriority(IHintService hintService, IList<IPerson> persons,
         HintPriority hintPriority, HintRequestSource hintRequestSource)
      {
         // Every enabled provider gets the whole person list, so calls equal providers times
         // persons. For example, 2 providers and 3 people make 6 calls, and an empty list makes
         // none.
         foreach (var hintProvider in hintService.EnabledHintProviders)
         {
            // Same for each person calling
            foreach (var person in persons)
            {
               hintService.GetHintProvider(hintProvider).HintPriorityChange(person, hintPriority, hintRequestSource);
            }
         }
      }
   }
}
