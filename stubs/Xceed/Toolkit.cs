// Stand-in for the Xceed Extended WPF Toolkit (Xceed.Wpf.Toolkit): keeps only the members OBROVIA
// uses (IntegerUpDown with Value/Minimum/Text/ValueChanged, ColorPicker with SelectedColor).
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Shapes;
using Xceed.Wpf.Toolkit.Primitives;

[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/toolkit", "Xceed.Wpf.Toolkit")]

namespace Xceed.Wpf.Toolkit.Primitives
{
    /// <summary>Base of the input controls: the text the user edits.</summary>
    public abstract class InputBase : Control
    {
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(InputBase),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((InputBase)d).OnTextChanged((string)e.NewValue)));

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        protected virtual void OnTextChanged(string text) { }
    }
}

namespace Xceed.Wpf.Toolkit
{
    /// <summary>A text box for an integer with up/down buttons; Text and Value are kept in step.</summary>
    public class IntegerUpDown : InputBase
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(int?), typeof(IntegerUpDown),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged, CoerceValue));

        public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register("Minimum", typeof(int?), typeof(IntegerUpDown),
            new FrameworkPropertyMetadata(int.MinValue, (d, e) => d.CoerceValue(ValueProperty)));

        public static readonly RoutedEvent ValueChangedEvent = EventManager.RegisterRoutedEvent("ValueChanged", RoutingStrategy.Bubble,
            typeof(RoutedPropertyChangedEventHandler<object>), typeof(IntegerUpDown));

        private static readonly ControlTemplate DefaultTemplate = MakeTemplate();
        private bool syncing;

        public IntegerUpDown()
        {
            Template = DefaultTemplate;
            Focusable = false; // the inner text box takes the focus
            // The value moves only through the two repeat buttons, one step per click. There is no
            // Increment property, no Maximum, and no handling of the Up/Down keys or the mouse
            // wheel. The toolkit's IntegerUpDown supports all of these.
            AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler((s, e) =>
            {
                if (e.OriginalSource is RepeatButton b)
                {
                    Value = (Value ?? 0) + (int)b.Tag;
                }
            }));
        }

        public int? Value
        {
            get { return (int?)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public int? Minimum
        {
            get { return (int?)GetValue(MinimumProperty); }
            set { SetValue(MinimumProperty, value); }
        }

        public event RoutedPropertyChangedEventHandler<object> ValueChanged
        {
            add { AddHandler(ValueChangedEvent, value); }
            remove { RemoveHandler(ValueChangedEvent, value); }
        }

        protected override void OnTextChanged(string text)
        {
            if (syncing)
            {
                return;
            }
            int v;
            syncing = true;
            if (string.IsNullOrEmpty(text))
            {
                Value = null;
            }
            else if (int.TryParse(text, NumberStyles.Integer, CultureInfo.CurrentCulture, out v))
            {
                Value = v;
            }
            syncing = false;
        }

        private static object CoerceValue(DependencyObject d, object value)
        {
            int? min = ((IntegerUpDown)d).Minimum;
            return value != null && min.HasValue && (int)value < min.Value ? min : value;
        }

        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var u = (IntegerUpDown)d;
            if (!u.syncing)
            {
                u.syncing = true;
                u.Text = u.Value?.ToString(CultureInfo.CurrentCulture);
                u.syncing = false;
            }
            u.RaiseEvent(new RoutedPropertyChangedEventArgs<object>(e.OldValue, e.NewValue, ValueChangedEvent));
        }

        private static ControlTemplate MakeTemplate()
        {
            var buttons = new FrameworkElementFactory(typeof(UniformGrid));
            buttons.SetValue(UniformGrid.ColumnsProperty, 1);
            buttons.SetValue(DockPanel.DockProperty, Dock.Right);
            foreach (int step in new[] { 1, -1 })
            {
                var b = new FrameworkElementFactory(typeof(RepeatButton));
                b.SetValue(ContentControl.ContentProperty, step > 0 ? "▲" : "▼");
                b.SetValue(FrameworkElement.TagProperty, step);
                b.SetValue(Control.FontSizeProperty, 6.0);
                b.SetValue(FrameworkElement.WidthProperty, 16.0);
                b.SetValue(UIElement.FocusableProperty, false);
                buttons.AppendChild(b);
            }
            var text = new FrameworkElementFactory(typeof(TextBox));
            text.SetValue(Control.VerticalContentAlignmentProperty, VerticalAlignment.Center);
            text.SetBinding(TextBox.TextProperty, new Binding("Text")
            {
                RelativeSource = RelativeSource.TemplatedParent,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
            });
            var panel = new FrameworkElementFactory(typeof(DockPanel));
            panel.AppendChild(buttons);
            panel.AppendChild(text);
            return new ControlTemplate(typeof(IntegerUpDown)) { VisualTree = panel };
        }
    }

    /// <summary>A drop-down of colour swatches (the named WPF colours plus any colour set from code).</summary>
    public class ColorPicker : ComboBox
    {
        public static readonly DependencyProperty SelectedColorProperty = DependencyProperty.Register("SelectedColor", typeof(Color?), typeof(ColorPicker),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((ColorPicker)d).ShowColor((Color?)e.NewValue)));

        /// <summary>
        /// Unlike the toolkit's ColorPicker, which opens a palette popup with an advanced colour
        /// canvas, this is only a combo box listing one swatch per named WPF colour.
        /// </summary>
        public ColorPicker()
        {
            var swatch = new FrameworkElementFactory(typeof(Rectangle));
            swatch.SetValue(FrameworkElement.HeightProperty, 14.0);
            swatch.SetValue(FrameworkElement.MinWidthProperty, 60.0);
            swatch.SetBinding(Shape.FillProperty, new Binding());
            ItemTemplate = new DataTemplate { VisualTree = swatch };
            foreach (var p in typeof(Colors).GetProperties())
            {
                Items.Add(new SolidColorBrush((Color)p.GetValue(null)));
            }
        }

        public Color? SelectedColor
        {
            get { return (Color?)GetValue(SelectedColorProperty); }
            set { SetValue(SelectedColorProperty, value); }
        }

        private void ShowColor(Color? c)
        {
            if (c == null)
            {
                SelectedItem = null;
            }
            else
            {
                SelectedItem = Items.OfType<SolidColorBrush>().FirstOrDefault(b => b.Color == c.Value)
                    ?? Items[Items.Add(new SolidColorBrush(c.Value))];
            }
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            if (SelectedItem is SolidColorBrush b)
            {
                SelectedColor = b.Color;
            }
        }
    }
}
