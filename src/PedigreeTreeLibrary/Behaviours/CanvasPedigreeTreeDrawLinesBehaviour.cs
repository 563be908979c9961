using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using PedigreeTreeLibrary.ViewModel;

namespace PedigreeTreeLibrary.Behaviours
{
    /// <summary>
    /// Tracks person node elements per generation and calls RedrawLines on owner load, owner
    /// resize, data context change and node resize. All state is static, so the last element given
    /// Owner replaces the previous one.
    /// </summary>
    public static class CanvasPedigreeTreeDrawLinesBehaviour
    {
        public static readonly DependencyProperty OwnerProperty =
            DependencyProperty.RegisterAttached("Owner", typeof(bool), typeof(CanvasPedigreeTreeDrawLinesBehaviour), new PropertyMetadata(OnOwnerElement));
        private static FrameworkElement _owner;

        public static bool GetOwner(DependencyObject obj)
        {
            return (bool)obj.GetValue(OwnerProperty);
        }

        public static void SetOwner(DependencyObject obj, bool value)
        {
            obj.SetValue(OwnerProperty, value);
        }

        /// <summary>
        /// Runs on any change of Owner, including to false. d must be a FrameworkElement.
        /// </summary>
        private static void OnOwnerElement(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            _owner = d as FrameworkElement;
            _owner.Loaded += _owner_Loaded;
            _owner.DataContextChanged += _owner_DataContextChanged;
        }

        private static void _owner_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue != null)
            {
                _viewModel = e.NewValue as PedigreeTreeViewModel;
                RedrawLines();
            }
        }

        private static void _owner_Loaded(object sender, RoutedEventArgs e)
        {
            // Unsubscribing Loaded keeps the SizeChanged handler from being added again each time
            // the owner reloads.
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
                var lines = _viewModel.Lines;
            }
        }

        /// <summary>
        /// Lines start 1 px inside the upper right node's left edge, at its vertical centre. When
        /// the gap exceeds 10, they elbow at its midpoint and end at leftRect's right centre.
        /// Example: edges at 200 and 260 put the elbow at x = 231. Otherwise they run to leftRect's
        /// horizontal centre and up to half its height above its top.
        /// </summary>
        private static List<NodeLine> MakeLines(Rect leftRect, Tuple<Rect, Rect> rightRects)
        {
            List<NodeLine> result = new List<NodeLine>();
            double lineX1 = rightRects.Item1.Left + 1;
            double lineY1 = rightRects.Item1.Top + 0.5 * rightRects.Item1.Height;

            double deltaX = rightRects.Item1.Left - leftRect.Right;
            double deltaY = rightRects.Item2.Top - rightRects.Item1.Top;
            if (deltaX > 10)
            {
                double midValue = 0.5 * deltaX;
                double lineX2 = leftRect.Right;
                double lineY2 = leftRect.Top + 0.5 * leftRect.Height;
                result.Add(new NodeLine(lineX1, lineY1, lineX1 - midValue, lineY1));
                result.Add(new NodeLine(lineX1 - midValue, lineY1, lineX1 - midValue, lineY2));
                double midY = lineY1 + deltaY;
                // Segments 3 and 4 repeat segments 1 and 2 shifted down by deltaY for the lower
                // right node. They rely on the order of result[0] and result[1].
                result.Add(new NodeLine(result[0].X1, midY, result[0].X2, midY));
                result.Add(new NodeLine(result[1].X1, midY, result[1].X2, result[1].Y1));
                result.Add(new NodeLine(lineX1 - midValue, lineY2, lineX2, lineY2));
            }
            else
            {
                double rightX = leftRect.Left + leftRect.Width * 0.5;
                double rightY = leftRect.Top - leftRect.Height * 0.5;
                result.Add(new NodeLine(lineX1, lineY1, rightX, lineY1));//first
                result.Add(new NodeLine(rightX, lineY1, rightX, rightY));//second
                double midY = lineY1 + deltaY;
                result.Add(new NodeLine(result[0].X1, midY, result[0].X2, midY));
                result.Add(new NodeLine(result[1].X1, midY, result[1].X2, result[1].Y2));
            }
            return result;
        }

        private static void UpdateLines(Rect leftRect, Tuple<Rect, Rect> rightRects)
        {
            double lineX1 = rightRects.Item1.Left + 1;
            double lineY1 = rightRects.Item1.Top + 0.5 * rightRects.Item1.Height;
            double deltaX = rightRects.Item1.Left - leftRect.Right;
            double deltaY = rightRects.Item2.Top - rightRects.Item1.Top;
            int index = lineIndex;
        }

        public static Dictionary<Generation, List<Rect>> _elementsRect = new Dictionary<Generation, List<Rect>>();
        private static Dictionary<Generation, List<FrameworkElement>> _elements = new Dictionary<Generation, List<FrameworkElement>>();
        public static readonly DependencyProperty RegisterProperty =
            DependencyProperty.RegisterAttached("Register", typeof(Person), typeof(CanvasPedigreeTreeDrawLinesBehaviour), new PropertyMetadata(OnRegisterElement));


        private static PedigreeTreeViewModel _viewModel = null;
        public static Person GetRegister(DependencyObject obj)
        {
            return (Person)obj.GetValue(RegisterProperty);
        }

        public static void SetRegister(DependencyObject obj, Generation value)
        {
            obj.SetValue(RegisterProperty, value);
        }

        private static int lineIndex = 0;
        /// <summary>
        /// Clearing Register removes the whole generation's list. _viewModel must be set by the
        /// owner's DataContext first, and GenerationIndex must index Generations.
        /// </summary>
        private static void OnRegisterElement(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if ((e.NewValue == null) && (e.OldValue != null))
            {
                int gen = (e.OldValue as Person).GenerationIndex;
                Generation generation = _viewModel.Generations[gen];
                _elements.Remove(generation);
                return;
            }

            int genIdx = (e.NewValue as Person).GenerationIndex;
            Generation key = _viewModel.Generations[genIdx];
            if (!_elements.ContainsKey(key))
            {
                _elements[key] = (new List<FrameworkElement>());
            }
            _elements[key].Add(d as FrameworkElement);

            (d as FrameworkElement).SizeChanged += TreeNodePositionBehaviour_SizeChanged;
        }

        private static void TreeNodePositionBehaviour_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            RedrawLines();
        }

        /// <summary>
        /// Clears both static caches; _owner and _viewModel are kept.
        /// </summary>
        internal static void Shutdown()
        {
            _elementsRect.Clear();
            _elements.Clear();
        }
    }
}
