// Stand-in for Xceed AvalonDock (Xceed.Wpf.AvalonDock.Layout): the layout model, keeping only the
// members OBROVIA uses. DockingManager turns it into controls.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/avalondock", "Xceed.Wpf.AvalonDock.Layout")]

namespace Xceed.Wpf.AvalonDock.Layout
{
    public abstract class LayoutElement : INotifyPropertyChanged
    {
        internal LayoutElement Parent;

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        /// <summary>Tells the root (and so the DockingManager) that the layout must be rebuilt.</summary>
        internal void OnLayoutChanged()
        {
            LayoutElement e = this;
            while (e.Parent != null)
            {
                e = e.Parent;
            }
            (e as LayoutRoot)?.RaiseUpdated();
        }
    }

    [ContentProperty("RootPanel")]
    public class LayoutRoot : LayoutElement
    {
        private LayoutPanel rootPanel;
        internal event EventHandler Updated;

        public LayoutPanel RootPanel
        {
            get { return rootPanel; }
            set
            {
                rootPanel = value;
                if (value != null)
                {
                    value.Parent = this;
                }
                OnLayoutChanged();
            }
        }

        internal void RaiseUpdated()
        {
            Updated?.Invoke(this, EventArgs.Empty);
        }
    }

    [ContentProperty("Children")]
    public abstract class LayoutGroup<T> : LayoutElement where T : LayoutElement
    {
        protected LayoutGroup()
        {
            Children.CollectionChanged += (s, e) =>
            {
                if (e.NewItems != null)
                {
                    foreach (T c in e.NewItems)
                    {
                        c.Parent = this;
                    }
                }
                ChildrenCollectionChanged?.Invoke(this, EventArgs.Empty);
                OnLayoutChanged();
            };
        }

        public ObservableCollection<T> Children { get; } = new ObservableCollection<T>();

        public event EventHandler ChildrenCollectionChanged;
    }

    /// <summary>Lays its children side by side (Horizontal) or one above the other.</summary>
    public class LayoutPanel : LayoutGroup<LayoutElement>
    {
        private Orientation orientation;

        public Orientation Orientation
        {
            get { return orientation; }
            set
            {
                orientation = value;
                OnLayoutChanged();
            }
        }
    }

    public class LayoutAnchorablePaneGroup : LayoutGroup<LayoutAnchorablePane>
    {
        private GridLength dockWidth = new GridLength(1, GridUnitType.Star);

        /// <summary>Width of the group inside a horizontal panel; PropertyChanged is raised only on a change.</summary>
        public GridLength DockWidth
        {
            get { return dockWidth; }
            set
            {
                if (dockWidth == value)
                {
                    return;
                }
                dockWidth = value;
                RaisePropertyChanged("DockWidth");
            }
        }
    }

    public class LayoutAnchorablePane : LayoutGroup<LayoutAnchorable> { }

    public class LayoutDocumentPaneGroup : LayoutGroup<LayoutDocumentPane> { }

    public class LayoutDocumentPane : LayoutGroup<LayoutDocument> { }

    [ContentProperty("Content")]
    public abstract class LayoutContent : LayoutElement
    {
        private object content;
        private bool isSelected;

        public object Content
        {
            get { return content; }
            set
            {
                content = value;
                OnLayoutChanged();
            }
        }

        /// <summary>True while this is the shown tab of its pane.</summary>
        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                // Setting this flag touches only this content, so the pane's other contents keep
                // theirs. In AvalonDock, selecting one content clears IsSelected on the other
                // contents of its pane.
                if (isSelected == value)
                {
                    return;
                }
                isSelected = value;
                IsSelectedChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler IsSelectedChanged;
    }

    public class LayoutAnchorable : LayoutContent
    {
        private LayoutAnchorablePane hiddenFrom;

        public event EventHandler<CancelEventArgs> Hiding;
        public event EventHandler IsVisibleChanged;

        public bool IsVisible { get { return hiddenFrom == null; } }

        /// <summary>Raises Hiding and, unless cancelled, takes the anchorable out of its pane.</summary>
        public void Hide()
        {
            var pane = Parent as LayoutAnchorablePane;
            var e = new CancelEventArgs();
            Hiding?.Invoke(this, e);
            if (e.Cancel || pane == null || !IsVisible)
            {
                return;
            }
            hiddenFrom = pane;
            pane.Children.Remove(this);
            IsVisibleChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Puts a hidden anchorable back into the pane it was hidden from.</summary>
        public void Show()
        {
            if (IsVisible)
            {
                return;
            }
            var pane = hiddenFrom;
            hiddenFrom = null;
            // The anchorable is appended at the end of the pane it was hidden from. AvalonDock
            // instead puts it back at its former index in that container.
            pane.Children.Add(this);
            IsVisibleChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public class LayoutDocument : LayoutContent { }
}
