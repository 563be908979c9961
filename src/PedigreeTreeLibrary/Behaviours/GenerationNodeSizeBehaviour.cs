using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using PedigreeTreeLibrary.ViewModel;

namespace PedigreeTreeLibrary.Behaviours
{
    /// <summary>
    /// Attached behaviour for an ItemsControl whose items are Generation objects and whose
    /// DataContext is a PedigreeTreeViewModel. Each pass fits rows to the height first, then
    /// columns to the width, and collapses generations that don't fit.
    /// </summary>
    public static class GenerationNodeSizeBehaviour
    {
        private const double kNormalWidth = 240.0;
        private const double kMaxWidth = 260;
        private const double kLeftMargin = 2;
        private static double GetCurrentMinWidth(int generation)
        {
            if (generation <= 3)
                return 135;
            else
                return kNormalWidth;
        }

        public static readonly DependencyProperty IsAttachedProperty =
            DependencyProperty.RegisterAttached("IsAttached",
            typeof(bool), typeof(GenerationNodeSizeBehaviour), new PropertyMetadata(false,
                OnIsAttachedChanged));

        public static bool GetIsAttached(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsAttachedProperty);
        }

        public static void SetIsAttached(DependencyObject obj, bool value)
        {
            obj.SetValue(IsAttachedProperty, value);
        }

        private static void OnIsAttachedChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            // Only ItemsControl hosts are laid out; any other element is ignored.
            ItemsControl control = o as ItemsControl;
            if (control == null)
                return;

            control.SizeChanged += OnSizeChanged;
            control.ItemContainerGenerator.ItemsChanged += ItemContainerGenerator_ItemsChanged;
            control.DataContextChanged += Control_DataContextChanged;

        }

        /// <summary>
        /// The ReDrawNodes handler lays out the shared static ic, which is the last control that
        /// raised SizeChanged. Nothing is laid out on ReDrawNodes before the first size change.
        /// </summary>
        private static void Control_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue != null)
            {
                (((sender as ItemsControl).DataContext as PedigreeTreeViewModel)).ReDrawNodes += () =>
                {
                    if (ic != null)
                        MainUpdate(ic, ic.ActualWidth, ic.ActualHeight);
                };
            }
        }

        private static void ItemContainerGenerator_ItemsChanged(object sender, System.Windows.Controls.Primitives.ItemsChangedEventArgs e)
        {
        }

        private static void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Stores the sender in the shared field that the ReDrawNodes handler and MainUpdate's
            // marking loops read.
            ic = sender as ItemsControl;
            MainUpdate(ic, e.NewSize.Width, e.NewSize.Height);
        }

        private static readonly double kMaximumLeftShift = -100;
        /// <summary>
        /// Row height per layout. MainUpdate rewrites Small on every pass (30, or 24 in dense small
        /// mode), so the value here is only a starting one.
        /// </summary>
        private static Dictionary<Layout, double> kNodeSize = new Dictionary<Layout, double>() 
        {
            { Layout.Normal, 46 }, 
            { Layout.Small, 30 }
        };

        const int kMaxPersonsCount = 64;
        /// <summary>
        /// Gives every person in a fitting generation the same height, and returns how many leading
        /// generations fit. Example: height 736 and 32 persons gives 16 rows at 46 and 24 rows at
        /// 30, both below 32, so the loop stops at that generation.
        /// </summary>
        private static int NodeHeightLayout(ItemsControl control, double itemsControlHeight)
        {
            if (control == null)
                return 0;
            PedigreeTreeViewModel treeVM = control.DataContext as PedigreeTreeViewModel;
            int heightpossibleGens = 0;
            int genCount = control.Items.Count;
            for (int i = 0; i < genCount; i++)
            {
                Generation generation = control.Items[i] as Generation;
                generation.Margin = Generation.kDefaultMargin;
                int personsCount = generation.Persons.Count;
                int personsCountOnHeight = 0;
                double normalNodeHeight = 0;
                #region // gettin' fit layout
                Layout genLayout = Layout.Normal;
                if (treeVM.SmallNodeMode)
                {
                    genLayout = Layout.Small;
                    normalNodeHeight = kNodeSize[genLayout];
                    personsCountOnHeight = (int)(itemsControlHeight / normalNodeHeight);
                }
                else
                {
                    // Keeps the first layout, in the dictionary's enumeration order, whose rows
                    // hold every person. If none does, the values of the last layout tried remain.
                    foreach (Layout layout in kNodeSize.Keys)
                    {

                        normalNodeHeight = kNodeSize[layout];
                        personsCountOnHeight = (int)(itemsControlHeight / normalNodeHeight);
                        if (personsCountOnHeight >= personsCount)
                        {
                            genLayout = layout;
                            break;
                        }
                    }
                }
                
                // Caps the rows, so a node is never shorter than height / 64.
                if (personsCountOnHeight > kMaxPersonsCount)
                {
                    personsCountOnHeight = kMaxPersonsCount;
                }

                // A 16-person generation always uses the Small layout, whatever fitted.
                if (personsCount == 16)
                    genLayout = Layout.Small;

                generation.PersonLayout = genLayout;
                // Example: height 600 and 4 persons gives 600/46 = 13 rows. Since 13 is more than
                // 4, each node gets 600 / 4 = 150.
                double actualNodeHeight = itemsControlHeight / personsCountOnHeight;
                if (personsCountOnHeight > personsCount)
                {
                    actualNodeHeight = itemsControlHeight / personsCount;
                }

                // The first generation that can't fit stops the loop, and its index becomes the
                // count of placed generations.
                if (personsCountOnHeight < personsCount)
                {
                    heightpossibleGens = i;
                    break;
                }
                #endregion

                if (i > 0)
                {
                    Generation prevGeneration = control.Items[i - 1] as Generation;
                    Layout prevGenLayout = prevGeneration.PersonLayout;
                    double personNormalNodeHeight = kNodeSize[prevGenLayout];

                    // For the second column the reference height grows by 1.2 Small rows. Example:
                    // 46 + 36 = 82, so nodes taller than 164 trigger the shift.
                    if (i == 1) // make previous layout shrink
                    {
                        personNormalNodeHeight += kNodeSize[Layout.Small] * 1.2;
                    }
                    if ((actualNodeHeight / personNormalNodeHeight > 2) && (personsCount > 1))
                    {
                        // Sparse columns are pulled left by 100. GetMinGenerationsCount counts
                        // every non-zero left margin as a shifted column.
                        generation.Margin = new Thickness(kMaximumLeftShift, 0, 0, 0);
                    }
                }

                if (personsCountOnHeight > 0)
                {
                    for (int j = 0; j < generation.Persons.Count; ++j)
                    {
                        generation.Persons[j].Height = actualNodeHeight;
                    }
                }

                ++heightpossibleGens;
            }

            // Generations past the fitting ones are collapsed to zero width.
            for (int i = heightpossibleGens; i < control.Items.Count; ++i)
            {
                (control.Items[i] as Generation).Width = 0;
            }

            return heightpossibleGens;
        }

        /// <summary>
        /// The column count is limited by height fit and by treeVM.GenerationValue. Each width is
        /// clamped between the minimum from GetMinGenerationsCount and 260. MaxGenerationValue is
        /// overwritten with the fitted count.
        /// </summary>
        private static void NodeWidthLayout(ItemsControl control, double itemsControlWidth, int heightPlacedGens)
        {
            PedigreeTreeViewModel treeVM = control.DataContext as PedigreeTreeViewModel;
            double margin = 0;
            double actualViewWidth = 0;
            int genCount = GetMinGenerationsCount(itemsControlWidth, control, heightPlacedGens, ref actualViewWidth, ref margin);
            int itemsCount = control.Items.Count;
            int count = Math.Min(heightPlacedGens, genCount);
            double nodeMinWidth = margin;
            int prevMaxGen = treeVM.MaxGenerationValue;
            treeVM.MaxGenerationValue = Math.Min(heightPlacedGens, genCount);
            if (itemsCount > heightPlacedGens)
                itemsCount = heightPlacedGens;
            if (itemsCount > treeVM.GenerationValue)
                itemsCount = treeVM.GenerationValue;

            // Example: width 1000 over 4 columns gives 250, which stays within 240..260.
            double actualNodeWidth = actualViewWidth / genCount;
            if (genCount > itemsCount)
            {
                actualNodeWidth = actualViewWidth / itemsCount;
            }
            else
            {
                actualNodeWidth = actualViewWidth / genCount;
            }
            if (actualNodeWidth > kMaxWidth)
                actualNodeWidth = kMaxWidth;
            if (actualNodeWidth < nodeMinWidth)
                actualNodeWidth = nodeMinWidth;

            for (int i = 0; i < itemsCount; ++i)
            {
                Generation gen = control.Items[i] as Generation;
                if (genCount > i)
                    gen.Width = actualNodeWidth;
                else
                    gen.Width = 0;
            }
        }

        /// <summary>
        /// At least 2 columns. The minimum width is 240, and it is raised to 260 when the width
        /// holds as many columns at 260. Example: 800 fits 3 at either size, so the minimum is 260;
        /// 1000 fits 4 against 3, so it stays 240.
        /// </summary>
        private static int GetMinGenerationsCount(double itemsControlWidth, ItemsControl control, int heightPlacedGens, ref double actualViewWidth, ref double nodeMinWidth)
        {
            double delta = 0;
            double minPossibleWidth = kNormalWidth;
            nodeMinWidth = kNormalWidth;
            int minGenCount = (int)(itemsControlWidth / minPossibleWidth);
            if ((int)(itemsControlWidth / kMaxWidth) == minGenCount)
                nodeMinWidth = kMaxWidth;

            if (minGenCount < 2)
                minGenCount = 2;
            int cnt = 0;
            for (int i = 0; i < control.Items.Count; ++i)
            {
                Generation generation = control.Items[i] as Generation;
                // Clears the flag on every generation so that MainUpdate sets it on exactly one.
                generation.IsLastDisplay = false;
                if (generation.IsHidden == false)
                {
                    if (i >= minGenCount)
                        continue;
                    if (generation.Margin.Left != 0)
                        ++cnt;
                }
            }

            if (cnt > 0)
            {
                // Each shifted column is treated as returning 240 of width. Example: width 1000
                // with one shifted column gives 1240, which is 5 columns. With 4 placed
                // generations, 1240 >= 1040, so columns get 260 and the overflow of 40 becomes a
                // margin of -40.
                delta = cnt * kNormalWidth;
                double fullWidth = itemsControlWidth + delta;
                int count = (int)(fullWidth / kNormalWidth);

                double actualNodeWidth = kNormalWidth;
                if (heightPlacedGens < count)
                {
                    double maxPlacedWidth = heightPlacedGens * kMaxWidth;
                    if (fullWidth >= maxPlacedWidth)
                        actualNodeWidth = kMaxWidth;
                    count = heightPlacedGens;
                }

                double maxWidth = count * actualNodeWidth;
                double newdelta = 0;
                // When everything fits, newdelta stays 0, so the shifted margins are reset to 0.
                if (maxWidth > itemsControlWidth)
                    newdelta = (itemsControlWidth - maxWidth) / cnt;

                for (int i = 0; i < control.Items.Count; ++i)
                {
                    Generation generation = control.Items[i] as Generation;
                    if (generation.IsHidden == false)
                    {
                        if (i >= minGenCount)
                            continue;
                        if (generation.Margin.Left != 0)
                            generation.Margin = new Thickness(newdelta, 0, 0, 0);
                    }
                }
                minGenCount = count;
                nodeMinWidth = actualNodeWidth;
            }

            if (minGenCount < 2)
                minGenCount = 2;

            actualViewWidth = itemsControlWidth;
            return minGenCount;
        }

        private static ItemsControl ic = null;
        /// <summary>
        /// Full pass: reset the Small height, derive MaxGenerationValue from the row count, lay out
        /// height then width, then mark the last displayed generation.
        /// </summary>
        private static void MainUpdate(ItemsControl control, double itemsControlWidth, double itemsControlHeight)
        {
            if (control == null)
                return;

            kNodeSize[Layout.Small] = 30;

            PedigreeTreeViewModel treeVM = control.DataContext as PedigreeTreeViewModel;

            if (treeVM == null)
                return;

            int nodesCountByHeight = (int)(itemsControlHeight/kNodeSize[Layout.Small]);
            // Dense small mode: when the height holds more than 30 rows of 27, the layout uses 32
            // rows of 24.
            if (treeVM.SmallNodeMode && ((int) (itemsControlHeight / 27) > 30))
            {
                nodesCountByHeight = 32;
                kNodeSize[Layout.Small] = 24.0;
            }
            
            // Rounds the row count down to an even number.
            nodesCountByHeight -= (nodesCountByHeight % 2); 

            // If the rows equal 2^i, the generation count becomes i+1, and it is only ever raised.
            // Otherwise it becomes the first i with 2^i above the rows. Example: 32 rows gives 6,
            // 20 rows gives 5, and fewer than 4 rows gives 2.
            for (int i = 2; i < 20; ++i)
            {
                int val = (int)Math.Pow(2.0, i);
                if (val == nodesCountByHeight)
                {
                    ++i;
                    if (treeVM.MaxGenerationValue < i)
                    {
                        treeVM.MaxGenerationValue = i;
                    }
                    break;
                }
                else if (val > nodesCountByHeight)
                {
                    treeVM.MaxGenerationValue = i;
                    break;
                }
            }

            int heightPlacedGens = NodeHeightLayout(control, itemsControlHeight);
            NodeWidthLayout(control, itemsControlWidth, heightPlacedGens);

            // Marks the generation just before the first hidden one (index above 0). When none is
            // hidden, the last item is marked instead.
            for (int i = 0; i < ic.Items.Count; ++i)
            {
                Generation gen = ic.Items[i] as Generation;
                if ((gen != null) && (gen.IsHidden) && (i > 0))
                {
                    Generation prevGen = ic.Items[i - 1] as Generation;
                    if (prevGen != null)
                        prevGen.IsLastDisplay = true;
                    return;
                }
            }

            if (ic.Items.Count > 0)
            {
                Generation gen = ic.Items[ic.Items.Count - 1] as Generation;
                if (gen != null)
                    gen.IsLastDisplay = true;
            }
        }
    }
}
