/*
 * Holds one curve's display style as a bindable object: a label, a color, and two integer indices
 * for line style and line width. Each setter stores the value and raises PropertyChanged only when
 * the value differs, so a bound list updates per changed field. The copy constructor and Copy
 * duplicate the same four values. The constructor makes a fresh snapshot without events, while
 * Copy writes back into a live instance with events.
 */
namespace OBROVIA
{
    using System;
    using System.Windows.Media;
    using System.ComponentModel;
	
	public class CurveStyleItem : INotifyPropertyChanged
	{
        /// <summary>
        /// A new item defaults to index 0 for style and width, an empty label, and black.
        /// </summary>
        private int _styleIndex = 0;
        private int _widthIndex = 0;
        private string _sLabelContent = "";
        private Color _clr = Colors.Black;
        public CurveStyleItem()
        {
        }

        /// <summary>
        /// Assigns the backing fields directly, so no PropertyChanged is raised; a newly built
        /// object has no subscribers yet anyway.
        /// </summary>
        public CurveStyleItem(CurveStyleItem other)
        {
            _sLabelContent = other.sLabelContent;
            _clr = other.clrValue;
            _styleIndex = other.lineStyleIndex;
            _widthIndex = other.lineWidthIndex;
           
        }

        /// <summary>
        /// Writes through the properties, so PropertyChanged is raised for each value that
        /// changes and bound views are refreshed.
        /// </summary>
        public void Copy(CurveStyleItem other)
        {
            sLabelContent = other.sLabelContent;
            clrValue = other.clrValue;
            lineStyleIndex = other.lineStyleIndex;
            lineWidthIndex = other.lineWidthIndex;
        }
       
        public string sLabelContent
        {
            get{ return _sLabelContent; }
            set
            {
                // Equal values are ignored, so a Copy from an identical item raises nothing.
                if(_sLabelContent != value)
                {
                    _sLabelContent = value;
                    this.OnPropertyChanged("sLabelContent");
                }
            }
        }

        public Color clrValue
        {
            get { return _clr; }
            set
            {
                if(_clr != value)
                {
                    _clr = value;
                    this.OnPropertyChanged("clrValue");
                }
            }
        }

        public int lineStyleIndex
        {
            get { return _styleIndex; }
            set
            {
                if(_styleIndex != value)
                {
                    _styleIndex = value;
                    this.OnPropertyChanged("lineStyleIndex");
                }
            }
        }

        public int lineWidthIndex
        {
            get { return _widthIndex; }
            set
            {
                if(_widthIndex != value)
                {
                    _widthIndex = value;
                    this.OnPropertyChanged("lineWidthIndex");
                }
            }
        }
        private void OnPropertyChanged(String PropertyName)
        {
            // This is null when nothing has subscribed, and the change is then stored silently.
            if(PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(PropertyName));
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
	}
}
