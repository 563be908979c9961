using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using PedigreeTreeLibrary.ViewModel;

namespace PedigreeTreeLibrary.Behaviours
{
    /// <summary>
    ///     This class define behaviour for pedigree tree lines drawning
    /// </summary>
    public static class PedigreeTreeDrawLinesBehaviour
    {
        #region Properties
        /// <summary>
        ///     Depedency property which use for mark controle.
        /// </summary>
        public static readonly DependencyProperty OwnerProperty = DependencyProperty.RegisterAttached("Owner", typeof(bool), typeof(PedigreeTreeDrawLinesBehaviour), new PropertyMetadata(OnOwnerElement));
        /// <summary>
        ///     Depedency property for generation
        /// </summary>
        public static readonly DependencyProperty RegisterProperty = DependencyProperty.RegisterAttached("Register", typeof(Generation), typeof(PedigreeTreeDrawLinesBehaviour), new PropertyMetadata(OnRegisterElement));
        /// <summary>
        ///     List of elements in generation
        /// </summary>
        private static Dictionary<Generation, List<FrameworkElement>> _elements = new Dictionary<Generation, List<FrameworkElement>>();
        /// <summary>
        ///     Frameworkelement (container) for auxiliary object (lines)
        /// </summary>
        private static FrameworkElement _owner;
        /// <summary>
        ///     Coordinates of elements
        /// </summary>
        public static Dictionary<Generation, List<Rect>> _elementsRect = new Dictionary<Generation, List<Rect>>();
        /// <summary>
        ///     ViewModel for draw pedigree tree
        /// </summary>
        private static PedigreeTreeViewModel _viewModel = null;
        /// <summary>
        /// Holds a position into a sequence of connector lines; DrawLines sets it back to 0, but
        /// only when a view model with a non-null Lines collection is present.
        /// </summary>
        private static int lineIndex = 0;
        #endregion Properties

        #region Attached property behaviour

        #region Owner

        /// <summary>
        ///     This method is a dependency poperty accredictor - it gets the value from object.
        /// </summary>
        /// <param name="obj">Dependency object from which we query value</param> 
        /// <returns>setting</returns> 
        public static bool GetOwner(DependencyObject obj)
        {
            return (bool)obj.GetValue(OwnerProperty);
        }

        /// <summary>
        ///     This method is a dependency poperty mutator - it sets the new value in the object
        /// </summary>
        /// <param name="obj">Dependency object</param> 
        /// <param name="value">New value</param> 
        /// <returns>void</returns> 
        public static void SetOwner(DependencyObject obj, bool value)
        {
            obj.SetValue(OwnerProperty, value);
        }

        /// <summary>
        ///     This method is called when view model value change from binding.
        /// </summary>
        /// <param name="d">Dependency object from which we query value</param> 
        /// <param name="e">Dependency object change argument</param> 
        /// <returns>void</returns> 
        private static void OnOwnerElement(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // All fields are static, so only one container and one set of registered elements
            // exist per process. Setting Owner on a second element replaces the first one.
            _owner = d as FrameworkElement;
            _owner.Loaded += _owner_Loaded;

            //check when data context bind
            _owner.DataContextChanged += _owner_DataContextChanged;
        }

        /// <summary>
        ///     This event handler is called when data context bind.
        /// </summary>
        /// <param name="sender">Sender object</param> 
        /// <param name="e">Dependency object property change argument</param> 
        /// <returns>void</returns> 
        private static void _owner_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue != null)
            {
                // A data context that is not a PedigreeTreeViewModel leaves _viewModel null, and
                // DrawLines then returns early.
                _viewModel = e.NewValue as PedigreeTreeViewModel;
                RedrawLines();
            }
        }

        /// <summary>
        ///     This event handler is called when the container is loaded.
        /// </summary>
        /// <param name="sender">Sender object</param> 
        /// <param name="e">Event argument</param> 
        /// <returns>void</returns> 
        private static void _owner_Loaded(object sender, RoutedEventArgs e)
        {
            // The handler unsubscribes itself so SizeChanged is only hooked once, even if the
            // element is loaded again.
            _owner.Loaded -= _owner_Loaded;
            _owner.SizeChanged += _owner_SizeChanged;
            RedrawLines();
        }

        /// <summary>
        ///     This method defines coordinates for lines.
        /// </summary>
        /// <returns>void</returns> 
        private static void RedrawLines()
        {
            try
            {
                // Rects are rebuilt from scratch for every registered generation, so each list
                // matches the current layout. Collapsed elements are skipped, which means a list
                // index need not match the index of the element in _elements.
                foreach (var keyValue in _elements)
                {
                    if (_elementsRect.ContainsKey(keyValue.Key))
                    {
                        _elementsRect[keyValue.Key].Clear();
                    }
                    else
                    {
                        _elementsRect[keyValue.Key] = new List<Rect>();
                    }

                    foreach (var element in keyValue.Value)
                    {
                        if (element.Visibility != Visibility.Collapsed)
                        {
                            // Positions are taken relative to the container, so the rects share
                            // one coordinate space with the lines. This needs _owner to be set and
                            // to share a visual tree with the element; otherwise the call throws
                            // and the catch below drops the whole pass.
                            var osition = element.TranslatePoint(new Point(0, 0), (UIElement)_owner);
                            _elementsRect[keyValue.Key].Add(new Rect(osition.X, osition.Y, element.ActualWidth, element.ActualHeight));
                        }
                    }
                }

                // Runs only after every generation's rects have been rebuilt.
                DrawLines();
            }
            catch (Exception)
            {
                
            }
        }

        /// <summary>
        ///     This event handler is called when container change size.
        /// </summary>
        /// <param name="sender">Sender object</param> 
        /// <param name="e">Event argument</param> 
        /// <returns>void</returns> 
        private static void _owner_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            RedrawLines();
        }

        /// <summary>
        ///     This method resets the line index when lines are available.
        /// </summary>
        /// <returns>void</returns> 
        private static void DrawLines()
        {
            if (_viewModel == null || _viewModel.Lines == null)
            {
                return;
            }
            lineIndex = 0;
        }

        /// <summary>
        ///     This method make lines for nodes.
        /// </summary>
        /// <param name="leftRect">Left node</param> 
        /// <param name="rightRects">Right node</param> 
        /// <returns>List of line</returns> 
        private static List<NodeLine> MakeLines(Rect leftRect, Tuple<Rect, Rect> rightRects)
        {
            var result = new List<NodeLine>();

            // The connector starts 1 unit inside the father's left edge, at his vertical centre.
            var x_father = rightRects.Item1.Left + 1;
            var y_father = rightRects.Item1.Top + 0.5 * rightRects.Item1.Height;

            // Horizontal gap between the right edge of the person's box and the left edge of the
            // father's box. Example: person Right = 200, father Left = 230 gives field = 30, which
            // is over 10, so the wide layout is used.
            var field = rightRects.Item1.Left - leftRect.Right;

            // Vertical offset from the father's box to the mother's box. Each mother line is the
            // matching father line shifted down by this amount, so Item1 must be the father and
            // Item2 the mother.
            var diff = rightRects.Item2.Top - rightRects.Item1.Top;

            // For a gap wider than 10 the connectors step through a vertical spine at mid-gap.
            // Otherwise the parents' boxes are treated as sitting above the person, and the lines
            // drop from the person's horizontal centre.
            if (field > 10)
            {
                // With field = 30, temp_x = 15, so the spine stands 15 units left of x_father.
                var temp_x = 0.5 * (field);
                var x_right = leftRect.Right;
                var y_right = leftRect.Top + 0.5 * leftRect.Height;
                result.Add(new NodeLine(x_father, y_father, x_father - temp_x, y_father));
                result.Add(new NodeLine(x_father - temp_x, y_father, x_father - temp_x, y_right));
                var y_mother = y_father + diff;
                // Entries 2 and 3 reuse the X values of entries 0 and 1, so they must be added in
                // this order. Moving an Add would make result[0] or result[1] point at the wrong
                // line.
                result.Add(new NodeLine(result[0].X1, y_mother, result[0].X2, y_mother));
                // This line runs back up the spine from the mother's level to the father's level
                // (result[1].Y1 is y_father).
                result.Add(new NodeLine(result[1].X1, y_mother, result[1].X2, result[1].Y1));
                result.Add(new NodeLine(x_father - temp_x, y_right, x_right, y_right));
            }
            else
            {
                var x_right = leftRect.Left + leftRect.Width * 0.5;
                // The target Y is half a box height above the person's box, not the box centre.
                // Example: Top = 100, Height = 40 gives y_right = 80.
                var y_right = leftRect.Top - leftRect.Height * 0.5;
                result.Add(new NodeLine(x_father, y_father, x_right, y_father));
                result.Add(new NodeLine(x_right, y_father, x_right, y_right));
                var y_mother = y_father + diff;
                result.Add(new NodeLine(result[0].X1, y_mother, result[0].X2, y_mother));
                // Closes at result[1].Y2 (y_right). The wide branch closes at Y1 instead.
                result.Add(new NodeLine(result[1].X1, y_mother, result[1].X2, result[1].Y2));
            }

            return result;
        }

        /// <summary>
        ///     This method reads node coordinates for line update.
        /// </summary>
        /// <param name="leftRect">Left node</param> 
        /// <param name="rightRects">Right node</param> 
        /// <returns>void</returns> 
        private static void UpdateLines(Rect leftRect, Tuple<Rect, Rect> rightRects)
        {
            var x_father = rightRects.Item1.Left + 1;
            var y_father = rightRects.Item1.Top + 0.5 * rightRects.Item1.Height;

            var field = rightRects.Item1.Left - leftRect.Right;

            var diff = rightRects.Item2.Top - rightRects.Item1.Top;

            var index = lineIndex;
        }
        #endregion

        #region Register

        /// <summary>
        ///     This method is a dependency poperty accredictor - it gets the value from object.
        /// </summary>
        /// <param name="obj">Dependency object from which we query value</param> 
        /// <returns>setting</returns> 
        public static Generation GetRegister(DependencyObject obj)
        {
            return (Generation)obj.GetValue(RegisterProperty);
        }

        /// <summary>
        ///     This method is a dependency poperty mutator - it sets the new value in the object
        /// </summary>
        /// <param name="obj">Dependency object</param> 
        /// <param name="value">New value</param> 
        /// <returns>void</returns> 
        public static void SetRegister(DependencyObject obj, Generation value)
        {
            obj.SetValue(RegisterProperty, value);
        }

        /// <summary>
        ///     This method is called when view model value change from binding.
        /// </summary>
        /// <param name="d">Dependency object from which we query value</param> 
        /// <param name="e">Dependency object change argument</param> 
        /// <returns>void</returns> 
        private static void OnRegisterElement(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Clearing Register on any element removes the whole list for that old generation,
            // including the other elements in it.
            if (e.NewValue == null && e.OldValue != null)
            {
                _elements.Remove((Generation)e.OldValue);
                return;
            }
            // A list is created on the first element for a generation. The same element registered
            // twice is added twice.
            if (!_elements.ContainsKey((Generation)e.NewValue))
            {
                _elements[(Generation)e.NewValue] = new List<FrameworkElement>();
            }
            // Each node's own size change also triggers a full recomputation, because the node can
            // move or grow without the container changing size.
            _elements[(Generation)e.NewValue].Add((FrameworkElement)d);
            ((FrameworkElement)(d)).SizeChanged += TreeNodePositionBehaviour_SizeChanged;
        }

        /// <summary>
        ///     This event handler is called when node container change size.
        /// </summary>
        /// <param name="sender">Sender object</param> 
        /// <param name="e">Event argument</param> 
        /// <returns>void</returns> 
        private static void TreeNodePositionBehaviour_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            RedrawLines();
        }

        #endregion
        #endregion

        /// <summary>
        ///     This method clear element dictionaries
        /// </summary>
        ///  <returns>void</returns>
        internal static void Shutdown()
        {
            // Empties the static collections so elements from a closed view are not measured
            // again. The owner and view model fields are kept.
            _elementsRect.Clear();
            _elements.Clear();
        }
    }
}
