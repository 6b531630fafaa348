using System.Windows;
using System.Windows.Controls;

namespace OBROVIA
{
    /// <summary>
    /// A window whose template (WindowBaseStyle in the theme) shows the content above an OK and a
    /// Cancel button, the YesButton and NoButton parts. Like UserControlBase, the style is looked
    /// up at construction, so the theme dictionaries must be merged first.
    /// </summary>
    public class WindowBase : Window
    {
        public WindowBase()
            : base()
        {
            this.Style = (Style)Application.Current.Resources["WindowBaseStyle"];
        }

        /// <summary>
        /// Null until the template is applied, which happens before Loaded.
        /// </summary>
        public Button YesButton { get; private set; }

        public Button NoButton { get; private set; }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            YesButton = GetTemplateChild("YesButton") as Button;
            NoButton = GetTemplateChild("NoButton") as Button;
        }
    }
}
