using PedigreeTreeLibrary.ViewModel;
using System;
using System.Collections.Generic;
using System.Windows;

namespace PedigreeTreeLibrary.Behaviours
{
    /// <summary>
    /// Keeps static, app-wide maps from generations to their registered node elements for connector
    /// lines; only one owner is tracked at a time. RedrawLines runs on owner load, owner resize,
    /// data context change and node resize.
    /// </summary>
    public static class CanvasPedigreeTreeDrawLinesBehaviour
    {
        public static Dictionary<PedigreeTreeLibrary.ViewModel.Generation, List<Rect>> _elementsRect = new Dictionary<Generation, List<Rect>>();
        private static Dictionary<PedigreeTreeLibrary.ViewModel.Generation, List<FrameworkElement>> _elements = new Dictionary<Generation, List<FrameworkElement>>();
        
        private static FrameworkElement _owner;
        private static PedigreeTreeViewModel _viewModel = null;

        #region Owner
        public static readonly DependencyProperty OwnerProperty =
            DependencyProperty.RegisterAttached("Owner", typeof(bool), typeof(CanvasPedigreeTreeDrawLinesBehaviour), new PropertyMetadata(OnOwnerElement));

        public static bool GetOwner(DependencyObject obj)
        {
            return (bool)obj.GetValue(OwnerProperty);
        }

        public static void SetOwner(DependencyObject obj, bool value)
        {
            obj.SetValue(OwnerProperty, value);
        }

        static void OnOwnerElement(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // A later owner replaces the earlier one, and clearing Owner on the owner releases it;
            // either way the earlier owner's handlers are removed first.
            if (_owner != null && ((bool)e.NewValue || _owner == d))
            {
                _owner.Loaded -= _owner_Loaded;
                _owner.SizeChanged -= _owner_SizeChanged;
                _owner.DataContextChanged -= _owner_DataContextChanged;
                _owner = null;
            }

            if ((bool)e.NewValue)
            {
                _owner = d as FrameworkElement;
                if (_owner != null)
                {
                    _owner.Loaded += _owner_Loaded;
                    _owner.DataContextChanged += _owner_DataContextChanged;
                }
            }
        }

        private static void _owner_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if(e.NewValue != null)
            {
                _viewModel = e.NewValue as PedigreeTreeViewModel;
                RedrawLines();
            }
        }
        #endregion

        private static void _owner_Loaded(object sender, RoutedEventArgs e)
        {
            // Unhooks itself so that the size handler is added only once, even if the element
            // loads again.
            _owner.Loaded -= _owner_Loaded;

            _owner.SizeChanged += _owner_SizeChanged;

            RedrawLines();
        }

        private static void RedrawLines()
        {
        }

        private static void _owner_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            RedrawLines();
        }

        private static void DrawLines()
        {
            if (_viewModel != null)
            {
                var _lines = _viewModel.Lines;
            }
        }

        /// <summary>
        /// Builds connector segments from a child node to its two parents. When the gap is over 10,
        /// lines run through the middle of the gap; otherwise they rise from the child's horizontal
        /// centre. Item2 lines are Item1 lines shifted down by the parents' vertical offset.
        /// Lines start 1 px inside the upper parent's left edge; example: edges at 200 and 260 put
        /// the elbow at x = 231.
        /// </summary>
        private static List<NodeLine> MakeLines(Rect leftRect, Tuple<Rect, Rect> rightRects)
        {
            var list = new List<NodeLine>();
            var rightX = rightRects.Item1.Left + 1;
            var rightHM = rightRects.Item1.Top + 0.5 * rightRects.Item1.Height;

            var margin = rightRects.Item1.Left - leftRect.Right;
            var heightDiff = rightRects.Item2.Top - rightRects.Item1.Top;

            if (margin > 10) // if far away
            {
                var halfMargin = 0.5 * margin;
                var leftX = leftRect.Right;
                var leftY = leftRect.Top + 0.5 * leftRect.Height;

                list.Add(new NodeLine(rightX, rightHM, rightX - halfMargin, rightHM));
                list.Add(new NodeLine(rightX - halfMargin, rightHM, rightX - halfMargin, leftY));

                var secHM = rightHM + heightDiff;
                list.Add(new NodeLine(list[0].X1, secHM, list[0].X2, secHM));
                list.Add(new NodeLine(list[1].X1, secHM, list[1].X2, list[1].Y1));
                list.Add(new NodeLine(rightX - halfMargin, leftY, leftX, leftY));
            }
            else
            {
                var meanX = leftRect.Left + leftRect.Width * 0.5;
                var meanY = (leftRect.Top - leftRect.Height * 0.5);

                list.Add(new NodeLine(rightX, rightHM, meanX, rightHM));
                list.Add(new NodeLine(meanX, rightHM, meanX, meanY));

                var secHM = rightHM + heightDiff;
                list.Add(new NodeLine(list[0].X1, secHM, list[0].X2, secHM));
                list.Add(new NodeLine(list[1].X1, secHM, list[1].X2, list[1].Y2));
            }

            return list;
        }

        private static int lineIndex = 0;
        static void UpdateLines(Rect leftRect, Tuple<Rect, Rect> rightRects)
        {
            var rightX = rightRects.Item1.Left;
            var rightHm0 = rightRects.Item1.Top;
            var height0 = rightRects.Item1.Height;
            var right0 = rightRects.Item1.Left;
            var left0 = leftRect.Right;
            var heightDiff = rightRects.Item2.Top - rightRects.Item1.Top;

            var next = lineIndex;
        }

        #region Register

        public static readonly DependencyProperty RegisterProperty =
            DependencyProperty.RegisterAttached("Register", typeof(Person), typeof(CanvasPedigreeTreeDrawLinesBehaviour), new PropertyMetadata(OnRegisterElement));

        public static Person GetRegister(DependencyObject obj)
        {
            return (Person)obj.GetValue(RegisterProperty);
        }

        public static void SetRegister(DependencyObject obj, Person value)
        {
            obj.SetValue(RegisterProperty, value);
        }

        static void OnRegisterElement(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Clearing or changing the value takes this element, and its size handler, off its
            // old generation's list; a list left empty goes.
            if (e.OldValue != null)
            {
                var oldGenIndex = (e.OldValue as Person).GenerationIndex;
                // Needs _viewModel, which is set from the owner's DataContext, before any element
                // registers.
                var oldGeneration = _viewModel.Generations[oldGenIndex];

                if (_elements.ContainsKey(oldGeneration))
                {
                    _elements[oldGeneration].Remove(d as FrameworkElement);
                    if (_elements[oldGeneration].Count == 0)
                    {
                        _elements.Remove(oldGeneration);
                    }
                }
                (d as FrameworkElement).SizeChanged -= TreeNodePositionBehaviour_SizeChanged;
            }
            if (e.NewValue == null)
            {
                return;
            }
            var index = (e.NewValue as Person).GenerationIndex;
            var generation = _viewModel.Generations[index];

            if (!_elements.ContainsKey(generation))
            {
                _elements[generation] = new List<FrameworkElement>();
            }

            _elements[generation].Add(d as FrameworkElement);
            (d as FrameworkElement).SizeChanged += TreeNodePositionBehaviour_SizeChanged;
            
        }

        private static void TreeNodePositionBehaviour_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            RedrawLines();
        }

        /// <summary>
        /// Unhooks the owner's and the elements' handlers, releases _owner and empties both maps.
        /// </summary>
        internal static void Shutdown()
        {
            if (_owner != null)
            {
                _owner.Loaded -= _owner_Loaded;
                _owner.SizeChanged -= _owner_SizeChanged;
                _owner.DataContextChanged -= _owner_DataContextChanged;
                _owner = null;
            }
            foreach (var elements in _elements.Values)
            {
                foreach (var element in elements)
                {
                    element.SizeChanged -= TreeNodePositionBehaviour_SizeChanged;
                }
            }
            _elementsRect.Clear();
            _elements.Clear();
        }

        #endregion
    }
}
