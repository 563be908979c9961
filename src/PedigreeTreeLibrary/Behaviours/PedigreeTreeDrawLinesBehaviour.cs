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
            // exist per process. Setting Owner on a second element replaces the first one, and
            // clearing it on the owner releases it; either way the first one's handlers go.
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

                    //check when data context bind
                    _owner.DataContextChanged += _owner_DataContextChanged;
                }
            }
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
                            var position = element.TranslatePoint(new Point(0, 0), _owner);
                            _elementsRect[keyValue.Key].Add(new Rect(position.X, position.Y, element.ActualWidth, element.ActualHeight));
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
        ///     This method draws the lines between the nodes from their coordinates (the view
        ///     model's rule, which loads where WPF does not).
        /// </summary>
        /// <returns>void</returns> 
        private static void DrawLines()
        {
            if (_viewModel == null || _viewModel.Lines == null)
            {
                return;
            }
            _viewModel.DrawLines(_elementsRect);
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
            // Clearing or changing Register takes this element, and its size handler, off the list
            // of its old generation; a list left empty goes.
            if (e.OldValue != null && _elements.ContainsKey((Generation)e.OldValue))
            {
                _elements[(Generation)e.OldValue].Remove((FrameworkElement)d);
                if (_elements[(Generation)e.OldValue].Count == 0)
                {
                    _elements.Remove((Generation)e.OldValue);
                }
            }
            ((FrameworkElement)(d)).SizeChanged -= TreeNodePositionBehaviour_SizeChanged;
            if (e.NewValue == null)
            {
                return;
            }
            // A list is created on the first element for a generation.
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
            // Unhooks the owner's and the elements' handlers and empties the static collections,
            // so elements from a closed view are not measured again or kept. The view model field
            // is kept.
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
    }
}
