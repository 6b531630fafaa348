/*
 * Holds one curve's display style: label text, colour, line-style index and line-width index.
 * Setting any of them to a different value raises PropertyChanged, so WPF bindings can track the
 * change. The copy constructor fills the backing fields directly, while Copy goes through the
 * setters; both take the same four values from the other item.
 */
using System.Windows.Media;
using System.ComponentModel;

namespace OBROVIA.MGDSet
{
    public class CurveStyleItem : INotifyPropertyChanged
    {
        public CurveStyleItem()
        {
        }

        /// <summary>
        /// Writes the backing fields directly, so no PropertyChanged is raised; a freshly built
        /// instance has no subscribers yet in any case.
        /// </summary>
        public CurveStyleItem(CurveStyleItem other)
        {
            _sLabelContent =other.sLabelContent;
            _clr=other.clrValue;
            _styleIndex=other.lineStyleIndex;
            _widthIndex=other.lineWidthIndex; 
        }

        /// <summary>
        /// Backing field for lineWidthIndex. It starts at 0, whereas the style index below starts
        /// at 1 and the colour starts as black.
        /// </summary>
        private int _widthIndex = 0;
        /// <summary>
        /// Copy writes through the properties, so PropertyChanged is raised for each value that
        /// changes and bound views are refreshed.
        /// </summary>
        public void Copy(CurveStyleItem other)
        {
            sLabelContent = other.sLabelContent;
            clrValue = other.clrValue;
            lineStyleIndex = other.lineStyleIndex;
            lineWidthIndex = other.lineWidthIndex; 
        } 


        private string _sLabelContent = "";
        public string sLabelContent
        {
            get
            {
                return _sLabelContent;
            }
            set
            {
                // Assigning an equal string returns without notifying, so re-setting the same
                // label does not refresh bound views; the other three setters follow the same
                // rule.
                if (this._sLabelContent != value)
                {
                    this._sLabelContent = value;
                    this.OnPropertyChanged("sLabelContent");
                }
            }
        }

        private Color _clr=Colors.Black;
        public Color clrValue
        {
            get
            {
                return _clr;
            }
            set
            {
                if (this._clr != value)
                {
                    this._clr = value;
                    this.OnPropertyChanged("clrValue");
                }
            }
        }

        private int _styleIndex=1;
        public int lineStyleIndex //1 实心线
        {
            get { return _styleIndex; }
            set 
            {
                if(_styleIndex!=value)
                {
                    _styleIndex=value;
                    this.OnPropertyChanged("lineStyleIndex");
                }
            }
        }

        public int lineWidthIndex
        {
            get { return _widthIndex; }
            set
            {
                if (_widthIndex != value)
                {
                    _widthIndex = value;
                    this.OnPropertyChanged("lineWidthIndex");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string PropertyName)
        {
            // The handler is read once into a local, so a subscriber removed between the null
            // check and the call cannot turn the invocation into a null call.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(PropertyName));
            }
        }
    }
}
