/*
 * Base for user controls: it applies the application resource "UserControlStaticStyle" when
 * constructed, and looks up "UserControlBaseTemplate" each time the control is loaded.
 */
using System.Windows;
using System.Windows.Controls;

namespace OBROVIA
{
    public class UserControlBase : UserControl
    {

      
        #region Constructors
        public UserControlBase()
            : base()
        {

            InitializeStyle();

            // Loaded can fire more than once when the control re-enters the visual tree, so this
            // lookup repeats each time.
            this.Loaded += (a, b) =>
                {
                    InitializeEvent();
                };
        }
        #endregion
        #region Methods

        #region Initialize

        private void InitializeStyle()
        {
            // The style must already be in application resources when any derived control is
            // constructed; a missing key yields null and leaves the control unstyled.
            this.Style = (Style)Application.Current.Resources["UserControlStaticStyle"];
        }
        private void InitializeEvent()
        {
            ControlTemplate tp = (ControlTemplate)Application.Current.Resources["UserControlBaseTemplate"];
        }


        #endregion
        #endregion
    }
}
