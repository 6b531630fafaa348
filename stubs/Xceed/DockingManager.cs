// Stand-in for Xceed AvalonDock (Xceed.Wpf.AvalonDock): keeps only what OBROVIA uses. The manager
// shows its LayoutRoot as nested grids (panels and pane groups) and tab controls (panes), and
// rebuilds them whenever the layout changes.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
using Xceed.Wpf.AvalonDock.Layout;

[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/avalondock", "Xceed.Wpf.AvalonDock")]

namespace Xceed.Wpf.AvalonDock
{
    [ContentProperty("Layout")]
    public class DockingManager : ContentControl
    {
        private LayoutRoot layout;
        private readonly List<TabItem> hosts = new List<TabItem>();

        public LayoutRoot Layout
        {
            get { return layout; }
            set
            {
                if (layout != null)
                {
                    layout.Updated -= OnLayoutUpdated;
                }
                layout = value;
                if (layout != null)
                {
                    layout.Updated += OnLayoutUpdated;
                }
                Rebuild();
            }
        }

        private void OnLayoutUpdated(object sender, EventArgs e)
        {
            Rebuild();
        }

        private void Rebuild()
        {
            // The contents move to new tabs, so free them from the old ones first.
            foreach (TabItem t in hosts)
            {
                t.Content = null;
            }
            hosts.Clear();
            // Each layout change throws away the whole control tree and builds new grids and tab
            // controls. AvalonDock instead keeps its controls and updates them in place.
            Content = layout?.RootPanel == null ? null : Build(layout.RootPanel);
        }

        /// <summary>Returns the control for one layout element, or null when it has nothing to show.</summary>
        private UIElement Build(LayoutElement e)
        {
            switch (e)
            {
                case LayoutPanel p:
                    return Split(p.Children, p.Orientation);
                case LayoutAnchorablePaneGroup g:
                    return Split(g.Children, Orientation.Horizontal);
                case LayoutDocumentPaneGroup g:
                    return Split(g.Children, Orientation.Horizontal);
                case LayoutAnchorablePane p:
                    return p.Children.Count == 0 ? null : Tabs(p.Children, Dock.Bottom);
                case LayoutDocumentPane p:
                    return Tabs(p.Children, Dock.Top);
            }
            return null;
        }

        private UIElement Split(IEnumerable<LayoutElement> children, Orientation orientation)
        {
            var grid = new Grid();
            foreach (LayoutElement c in children)
            {
                UIElement ui = Build(c);
                if (ui == null)
                {
                    continue;
                }
                if (orientation == Orientation.Horizontal)
                {
                    var col = new ColumnDefinition();
                    if (c is LayoutAnchorablePaneGroup g)
                    {
                        col.SetBinding(ColumnDefinition.WidthProperty, new Binding("DockWidth") { Source = g });
                        // As in AvalonDock, a star-sized side group gets a fixed width once laid out.
                        grid.Loaded += (s, a) =>
                        {
                            if (g.DockWidth.IsStar)
                            {
                                g.DockWidth = new GridLength(Math.Min(col.ActualWidth, grid.ActualWidth / 2), GridUnitType.Pixel);
                            }
                        };
                    }
                    grid.ColumnDefinitions.Add(col);
                    Grid.SetColumn(ui, grid.ColumnDefinitions.Count - 1);
                }
                else
                {
                    grid.RowDefinitions.Add(new RowDefinition());
                    Grid.SetRow(ui, grid.RowDefinitions.Count - 1);
                }
                grid.Children.Add(ui);
            }
            return grid.Children.Count == 0 ? null : grid;
        }

        /// <summary>One tab per content; an anchorable's tab header is its hide button.</summary>
        private UIElement Tabs(IEnumerable<LayoutContent> contents, Dock strip)
        {
            var tabs = new TabControl { TabStripPlacement = strip };
            foreach (LayoutContent c in contents)
            {
                var tab = new TabItem { Content = c.Content, Tag = c };
                if (c is LayoutAnchorable a)
                {
                    var hide = new Button { Content = "×", Padding = new Thickness(4, 0, 4, 0) };
                    hide.Click += (s, e) => a.Hide();
                    tab.Header = hide;
                }
                hosts.Add(tab);
                tabs.Items.Add(tab);
            }
            // Selection flows only from the tabs into IsSelected. A new tab control does not show
            // the content whose IsSelected is already true. In AvalonDock, setting that flag picks
            // the shown tab.
            tabs.SelectionChanged += (s, e) =>
            {
                if (e.OriginalSource == tabs)
                {
                    foreach (TabItem t in tabs.Items)
                    {
                        ((LayoutContent)t.Tag).IsSelected = t == tabs.SelectedItem;
                    }
                }
            };
            return tabs;
        }
    }
}
