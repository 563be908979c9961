/*
 * Sizes the columns of an ItemsControl whose items are Generation objects so that person nodes
 * fill its height and columns fill its width. A size change of the control, or the view model's
 * ReDrawNodes event once the control has a height, runs MainUpdate. MainUpdate sets a first
 * MaxGenerationValue from how many Small rows fit. NodeHeightLayout then picks each generation's
 * layout and node height and returns how many leading generations fit, and NodeWidthLayout,
 * through GetMinGenerationsCount, sets column widths and left shifts. kNodeSize is static, shared
 * by every attached control, and MainUpdate rewrites its Small entry on each pass.
 */
using PedigreeTreeLibrary.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace PedigreeTreeLibrary.Behaviours
{
	public static class GenerationNodeSizeBehaviour
	{
        /// <summary>
        /// Default column width; GetMinGenerationsCount divides the control width by it to count
        /// columns, and each left-shifted column adds this much virtual width.
        /// </summary>
        private const double kNormalWidth = 240.0;
        /// <summary>
        /// Upper bound on a column width, used instead of 240 when the control holds as many
        /// columns of this width as of 240.
        /// </summary>
        private const double kMaxWidth = 260;
        private const double kLeftMargin = 2;
        /// <summary>
        /// Cap on the rows counted for one column; MainUpdate also uses it as the row count when
        /// small mode lowers node height to 24.
        /// </summary>
        private const int kMaxPersonsCount = 32;
        /// <summary>
        /// Left margin for a column whose nodes are over twice as tall as the previous column's, so
        /// it overlaps that column; GetMinGenerationsCount may then replace it with a computed
        /// margin.
        /// </summary>
        private static readonly double kMaximumLeftShift = -100;


        /// <summary>
        /// Row height per layout. NodeHeightLayout tries the keys in enumeration order and keeps
        /// the first whose rows can hold the generation; MainUpdate resets Small to 30 on every
        /// pass and lowers it to 24 in small mode on tall controls.
        /// </summary>
        private static Dictionary<PedigreeTreeLibrary.ViewModel.Layout, double> kNodeSize = new Dictionary<Layout, double>()
        {
            { PedigreeTreeLibrary.ViewModel.Layout.Normal, 46 	},
            { PedigreeTreeLibrary.ViewModel.Layout.Small,  30   },
        };

        /// <summary>
        /// Returns 135 for any generation up to 3, and 240 above that.
        /// </summary>
        private static double GetCurrentMinWidth(int generation)
        {
            return (generation <= 3)? 135 : kNormalWidth;
        }

        #region IsAttached

        //Attached property to give the pedigree node generation container the ability to dynamicly fit person nodes inside it 
        public static readonly DependencyProperty IsAttachedProperty =
            DependencyProperty.RegisterAttached("IsAttached", typeof(bool), typeof(GenerationNodeSizeBehaviour), new PropertyMetadata(false, OnIsAttachedChanged));


        public static bool GetIsAttached(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsAttachedProperty);
        }

        public static void SetIsAttached(DependencyObject obj, bool value)
        {
            obj.SetValue(IsAttachedProperty, value);
        }

        /// <summary>
        /// Hooks size, item and data context handlers on the control; any other element type is
        /// ignored.
        /// </summary>
        private static void OnIsAttachedChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            ItemsControl control = o as ItemsControl;
            if (control == null)
                return;

            control.SizeChanged += OnSizeChanged;
            control.ItemContainerGenerator.ItemsChanged += ItemContainerGenerator_ItemsChanged;
            control.DataContextChanged += Control_DataContextChanged;
        }

        /// <summary>
        /// Moves this control's redraw handler to the new view model: the closure stored for the
        /// control is taken off the old view model, and a new one is subscribed and stored.
        /// </summary>
        private static void Control_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            ItemsControl control = sender as ItemsControl;
            Action oldRedraw;
            if (e.OldValue is PedigreeTreeViewModel oldViewModel && redrawHandlers.TryGetValue(control, out oldRedraw))
            {
                oldViewModel.ReDrawNodes -= oldRedraw;
                redrawHandlers.Remove(control);
            }

            if(e.NewValue != null)
            {
                Action redraw = () =>
                {
                    if (control.ActualHeight > 0)
                    {
                        // Lays out this control, once it has a size, so a redraw before its first
                        // size change does nothing.
                        MainUpdate(control, control.ActualWidth, control.ActualHeight);
                    }
                };
                (control.DataContext as PedigreeTreeViewModel).ReDrawNodes += redraw;
                redrawHandlers.Add(control, redraw);
            }
        }

        /// <summary>
        /// Each control's ReDrawNodes handler, so that it can be taken off the view model the
        /// control leaves.
        /// </summary>
        private static readonly ConditionalWeakTable<ItemsControl, Action> redrawHandlers = new ConditionalWeakTable<ItemsControl, Action>();

        /// <summary>
        /// Last ItemsControl that raised a size change; one field for all attached controls.
        /// </summary>
        static ItemsControl ic = null;

        private static void ItemContainerGenerator_ItemsChanged(object sender, ItemsChangedEventArgs e)
        {
        }

        /// <summary>
        /// Lays out with the new size carried by the event, since this runs while the size is
        /// changing.
        /// </summary>
        private static void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            ic = sender as ItemsControl;

            MainUpdate(ic, e.NewSize.Width, e.NewSize.Height);
        }

        /// <summary>
        /// Walks the generations in order, sets each one's layout, margin and person heights, and
        /// stops at the first whose persons can't all get a row. Returns how many leading
        /// generations fit; later ones get width 0. Example at height 460, not small mode: 8
        /// persons fit 10 Normal rows (460/46), so Normal with height 460/8 = 57.5; 16 persons fit
        /// 10 Normal and 15 Small rows (460/30 truncated), both under 16, so the walk stops there.
        /// </summary>
        private static int NodeHeightLayout(ItemsControl control, double itemsControlHeight)
        { 
            if(control == null)
            {
                return 0;
            }

            PedigreeTreeViewModel parent = control.DataContext as PedigreeTreeViewModel;
            int lastInCellGeneration = 0;
            int controlItemsCount = control.Items.Count;


            for (int i = 0; i < controlItemsCount; i++)
            {
                var generation = control.Items[i] as Generation;
                // Margins are reset on each pass so a shift set at an earlier size does not stay.
                generation.Margin = Generation.kDefaultMargin;
                var generationPersonsCount = generation.Persons.Count;

                int countUIPersonElements = 0;
                double tempHeight = 0;

                Layout preferred = Layout.Normal;

                // Small mode skips the search and always uses Small rows.
                if (parent.SmallNodeMode)
                {
                    preferred = Layout.Small;
                    tempHeight = kNodeSize[preferred];

                    countUIPersonElements = (int)(itemsControlHeight / tempHeight);
                }
                else
                {
                    foreach (var size in kNodeSize.Keys)
                    {
                        tempHeight = kNodeSize[size];

                        countUIPersonElements = (int)(itemsControlHeight / tempHeight);

                        if (countUIPersonElements >= generationPersonsCount)
                        {
                            preferred = size;
                            break;
                        }
                    }
                }

                // With room for more than 32 rows the count stays 32, so each row gets taller than
                // the layout's node size.
                if (countUIPersonElements > kMaxPersonsCount)
                {
                    countUIPersonElements = kMaxPersonsCount;
                }

                // A 16-person generation is shown in the Small layout even when Normal rows would
                // fit; the row count already computed is kept.
                if(generationPersonsCount == 16)
                {
                    preferred = Layout.Small;
                }

                generation.PersonLayout = preferred;

                // Rows share the height evenly; when there are more rows than persons, the persons
                // share the whole height instead.
                var actualHeight = itemsControlHeight / countUIPersonElements;
                if (countUIPersonElements > generationPersonsCount)
                {
                    actualHeight = itemsControlHeight / generationPersonsCount;
                }

                // Too few rows: this index is recorded as the count of fitting generations and the
                // walk stops without setting heights or a shift.
                if (countUIPersonElements < generationPersonsCount)
                {
                    lastInCellGeneration = i;
                    break;
                }

                if(i > 0)
                {
                    var previousGeneration = control.Items[i - 1] as Generation;

                    double previousGenerationHeight =  kNodeSize[previousGeneration.PersonLayout];
                    if(i == 1)
                    {
                        // For the column right after the first, the previous height is enlarged by
                        // 1.2 Small heights, 36 at 30. Example at height 460: two persons get 230
                        // each, and 230 / (46 + 36) is about 2.8, so the column is shifted.
                        previousGenerationHeight += kNodeSize[Layout .Small] * 1.2; //small size offest for single person generation
                    }

                    // When nodes are more than twice as tall as the previous column's, the column
                    // is pulled left by 100 so the pair overlaps. GetMinGenerationsCount counts
                    // every non-zero left margin as a shifted column.
                    if(actualHeight / (previousGenerationHeight) > 2 && generationPersonsCount > 1)
                    {
                        generation.Margin = new Thickness(kMaximumLeftShift, 0, 0, 0);
                    }
                }
            
                // A generation gets here with no rows only when it has no persons, and then no
                // height is set.
                if (countUIPersonElements > 0)
                {
                    for (int j = 0; j < generation.Persons.Count; j++)
                    {
                        generation.Persons[j].Height = actualHeight;
                    }
                }
                // On a break this is skipped, so either way the returned value is the number of
                // leading generations that fit.
                lastInCellGeneration++;
            }

            // Generations from the first one that did not fit onward are collapsed.
            for (int i = lastInCellGeneration; i < control.Items.Count; i++)
            {
                (control.Items[i] as Generation).Width = 0;
            }

            return lastInCellGeneration;
        }

        /// <summary>
        /// The columns laid out are the first ones, up to the smallest of the item count,
        /// heightPlacedGens and parent.GenerationValue. Each gets the control width divided by the
        /// smaller of the fit count and that number, kept between nodeMinWidth and 260; columns at
        /// or past the fit count get 0. Example: width 1000 fits 4 columns at 240; with 3 columns
        /// that is 333.3, capped to 260.
        /// </summary>
        private static void NodeWidthLayout(ItemsControl control, double itemsControlWidth, int heightPlacedGens)
        {
            var parent = control.DataContext as PedigreeTreeViewModel;
            double nodeMinWidth = 0;
            double actualViewWidth = 0;
            int generationsMinFitCount = GetMinGenerationsCount(itemsControlWidth, control, heightPlacedGens, ref actualViewWidth, ref nodeMinWidth);
            int cellGens = control.Items.Count;

            double minimumWidth = nodeMinWidth;

            // Replaces the value MainUpdate set, so the offered maximum is the smaller of the
            // vertical and horizontal fit.
            parent.MaxGenerationValue = Math.Min(heightPlacedGens, generationsMinFitCount);

            if (cellGens > heightPlacedGens)
            {
                cellGens = heightPlacedGens;
            }

            if(cellGens > parent.GenerationValue)
            {
                cellGens = parent.GenerationValue;
            }

            var perPersonWidth = actualViewWidth / generationsMinFitCount;

            if(generationsMinFitCount > cellGens)
            {
                perPersonWidth = actualViewWidth / cellGens;
            }
            else
            {
                perPersonWidth = actualViewWidth / generationsMinFitCount;
            }

            if(perPersonWidth > kMaxWidth)
            {
                perPersonWidth = kMaxWidth;
            }

            if(perPersonWidth < minimumWidth)
            {
                perPersonWidth = minimumWidth;
            }

            for (int i = 0; i < cellGens; i++)
            {
                var generation = control.Items[i] as Generation;

                if (generationsMinFitCount > i)
                {
                    generation.Width = perPersonWidth;
                }
                else
                {
                    generation.Width = 0;
                }
            }
        }

        /// <summary>
        /// Counts how many columns fit across the control and returns it, setting nodeMinWidth to
        /// the column width to use and actualViewWidth to the control width. It also clears
        /// IsLastDisplay on every generation and rewrites the margins NodeHeightLayout gave to
        /// shifted columns, so it has to run after NodeHeightLayout in the same pass.
        /// </summary>
        private static int GetMinGenerationsCount(double itemsControlWidth, ItemsControl control, int heightPlacedGens, ref double actualViewWidth, ref double nodeMinWidth)
        {
            var minSize = kNormalWidth;
            nodeMinWidth = kNormalWidth;
            int count = (int)(itemsControlWidth / minSize);

            // If 260-wide columns fit as many times as 240-wide ones, the wider size is used.
            // Example: 800 fits 3 at either size, so 260 is used; 1000 fits 4 against 3, so it
            // stays 240.
            if((int)(itemsControlWidth /  kMaxWidth) == count)
            {
                nodeMinWidth = kMaxWidth;
            }

            // At least two columns are examined for shifts, even on a narrow control.
            if(count < 2)
            {
                count = 2;
            }

           
            int narrowingPairPersonCount = 0;
            // Counts shifted columns among the visible ones within the first count positions.
            for (int i = 0; i < control.Items.Count; i++)
            {
                var generation = control.Items[i] as Generation;
                generation.IsLastDisplay = false;

                if (generation.IsHidden == false)
                {
                    if(i < count)
                    {
                        if (generation.Margin.Left != 0)
                        {
                            narrowingPairPersonCount++;
                        }
                    }
                }
            }

            // Each shifted column lets one more 240 column in. Example with at least 3 generations
            // placed by height: width 700 with one shifted column gives 940 of virtual width and 3
            // columns; 3 × 240 = 720 overflows by 20, so the shifted column gets margin -20 and
            // the three fit exactly.
            if(narrowingPairPersonCount > 0)
            {
                double offsetMargin = narrowingPairPersonCount * kNormalWidth;
                double temporaryWidth = itemsControlWidth + offsetMargin;
                int individualCount = (int)(temporaryWidth / kNormalWidth);

                var dynamicWidth = kNormalWidth;

                // The count can't exceed the generations placed by height; when that caps it and
                // the virtual width holds them at 260, the wider size is used.
                if(heightPlacedGens < individualCount)
                {
                    var controlWithMax = heightPlacedGens * kMaxWidth;
                    if(temporaryWidth >= controlWithMax)
                    {
                        dynamicWidth = kMaxWidth;
                    }

                    individualCount = heightPlacedGens;
                }

                double temporaryFilledWidth = individualCount * dynamicWidth;

                // When everything fits, dynamicMargin stays 0, so the shifted margins are reset
                // to 0.
                double dynamicMargin = 0;
                if(temporaryFilledWidth > itemsControlWidth)
                {
                    // The overflow is split evenly over the shifted columns as negative left
                    // margins.
                    dynamicMargin = (itemsControlWidth - temporaryFilledWidth) / narrowingPairPersonCount;
                }

                for (int i = 0; i < control.Items.Count; i++)
                {
                    var generation = control.Items[i] as Generation;
                    if (generation.IsHidden == false)
                    {
                        if (i < count)
                        {
                            if (generation.Margin.Left != 0)
                            {
                                generation.Margin = new Thickness(dynamicMargin, 0, 0, 0);
                            }
                        }
                    }
                }

                // The shifted-layout count and width replace the plain ones for NodeWidthLayout.
                count = individualCount;
                nodeMinWidth = dynamicWidth;
            }

            // Applies the floor of two again, since the capped count can be lower.
            if(count < 2)
            {
                count = 2;
            }

            actualViewWidth = itemsControlWidth;
			return count;
		}

        /// <summary>
        /// Lays out one control; a null control or a data context that isn't a
        /// PedigreeTreeViewModel does nothing. It sets a first MaxGenerationValue from the Small
        /// rows that fit, runs the height layout and then the width layout, and marks the
        /// generation that ends the display.
        /// </summary>
        private static void MainUpdate(ItemsControl control, double itemsControlWidth, double itemsControlHeight)
        {
            if (control == null)
            {
                return;
            }

            // Each pass starts from 30, so the 24 set below holds only on passes that set it
            // again.
            kNodeSize[Layout.Small] = 30;

            var parent = control.DataContext as PedigreeTreeViewModel;
            if(parent == null)
            {
                return;
            }

            int defaultHeightCount = (int)(itemsControlHeight / kNodeSize[Layout.Small]);
            if (parent.SmallNodeMode)
            {
                // In small mode, a control that fits more than 30 rows at 27 switches to 24-high
                // nodes and 32 rows. Example: height 900 gives 33 at 27, so 32 rows of 24; 810
                // gives exactly 30 and stays at 30.
                int forceSmallCount = (int)(itemsControlHeight / (kNodeSize[Layout.Small] - 3) );
                if (forceSmallCount > 30)
                {
                    defaultHeightCount = kMaxPersonsCount;
                    kNodeSize[Layout.Small] = 24;
                }
            }
            
            // Rounds the row count down to even.
            defaultHeightCount = defaultHeightCount - (defaultHeightCount % 2);

            // Picks the generation count whose last column needs these rows. The first power of
            // two above the rows gives i, and an exact match gives i + 1, which is only ever
            // raised to. Example: 500 high gives 16 rows, 2^4, so at least 5; 400 gives 13,
            // rounded to 12, with 16 the first above it, so 4.
            for (int i = 2; i < 20; i++)
            {
                var count = (int)Math.Pow(2, i);

                if (count == defaultHeightCount)
                {
                    i++;
                    if(parent.MaxGenerationValue >= i)
                    {
                        break;
                    }
                    parent.MaxGenerationValue = i;
                    break;
                }
                else if(count > defaultHeightCount)
                {
                    parent.MaxGenerationValue = i;
                    break;
                }
            }

            // Height runs first because it sets the shift margins and the fit count that the width
            // layout reads.
            var heightPlacedGens = NodeHeightLayout(control, itemsControlHeight);

            NodeWidthLayout(control, itemsControlWidth, heightPlacedGens);

            // The generation before the first hidden one becomes the last shown, and the method
            // returns without marking the final one.
            for (int i = 0; i < control.Items.Count; i++)
            {
                var gen = control.Items[i] as Generation;
                if(gen != null)
                {
                    if (gen.IsHidden && i > 0)
                    {
                        var prevGen = control.Items[i - 1] as Generation;
                        if (prevGen != null)
                        {
                            prevGen.IsLastDisplay = true;
                        }

                        return;
                    }
                }
            }

            // No hidden generation was met, so the final one ends the display.
            if (control.Items.Count > 0)
            {
                var lastGen = control.Items[control.Items.Count - 1] as Generation;
                if(lastGen != null)
                {
                    lastGen.IsLastDisplay = true;
                }
            }
        }

        #endregion
    }
}
