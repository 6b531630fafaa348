/*
 * Holds the application's settings with their starting values and hands them out through plain
 * get/set properties, which the settings dialog reads on opening and writes on OK. Fields fall
 * into system values (zoom, move steps, refinement, two flags), display values (System.Drawing
 * colours, line types, decimal count) and curve view state (extend indices and the curve style
 * list). The constructor builds the curve style array that CurveStyleItems exposes. The file also
 * defines a tree-view converter that reports whether an item is the last one under its parent.
 */
using System;
using System.Windows.Controls;
using System.Windows.Media;
using System.Drawing;

namespace OBROVIA
{
    public class SystemSetData
    {
        public float FAmendRate
        {
            get { return _fAmendRate; }
            set { _fAmendRate = (float)value; }
        }
     

        public int Int32AvgWaveExtendIndex
        {
            get { return _Int32AvgWaveExtendIndex; }
            set { _Int32AvgWaveExtendIndex = value; }
        }

        /// <summary>
        /// The settings dialog accepts only 1 to 4 for this maximum; the default is 3.
        /// </summary>
        public int INt32ExtendIndexMax
        {
            get { return _Int32ExtendIndexMax; }
            set { _Int32ExtendIndexMax= value; }
        }
        /// <summary>
        /// Current extend step; starts at 1 and is reset to 1, together with
        /// Int32AvgWaveExtendIndex, when the dialog changes the maximum.
        /// </summary>
        public int INt32ExtendIndex
        {
            get { return _Int32ExtendIndex; }
            set { _Int32ExtendIndex = value; }
        }
        #region  系统设置
        /// <summary>
        /// Defaults until other values are assigned: zoom 100, 10 points left/right, 10 up/down,
        /// refinement 8, amend rate 1; both flags start false.
        /// </summary>
        int _Int32WaveZoomCof = 100;
        int _Int32WavelRMovePoints = 10;
        int _Int32WaveUDMovePre = 10;
        int _Int32RefinementIndex = 8;
        float _fAmendRate = 1f;
        bool _BIsModifyTestDateTime;
        bool _BIsModeifyExCompressStatus;

        public int Int32ZoonRate
        {
            get { return _Int32ZoonRate; }
            set { _Int32ZoonRate = value; }
        }
        public int Int32WaveZoomCof
        {
            get { return _Int32WaveZoomCof; }
            set { _Int32WaveZoomCof = value; }
        }

        public int Int32WavelRMovePoints
        {
            get { return _Int32WavelRMovePoints; }
            set { _Int32WavelRMovePoints = value; }
        }
        public int Int32WaveUDMovePre
        {
            get { return _Int32WaveUDMovePre; }
            set { _Int32WaveUDMovePre = value; }
        }
        public int Int32RefinementIndex
        {
            get { return _Int32RefinementIndex; }
            set { _Int32RefinementIndex = value; }
        }

        public bool BIsModifyTestDateTime
        {
            get { return _BIsModifyTestDateTime; }
            set { _BIsModifyTestDateTime = value; }
        }
        public bool BIsModeifyExCompressStatus
        {
            get { return _BIsModeifyExCompressStatus; }
            set { _BIsModeifyExCompressStatus = value; }
        }
        #endregion
        #region 显示设置
        /// <summary>
        /// Display defaults: blue wave, black middle line with MidLineType 1, green defects,
        /// LineType 0 and PileLengthDecimal 2.
        /// </summary>
        System.Drawing.Color _WaveColor = System.Drawing.Color.Blue;
        int _LineType;

        System.Drawing.Color _MidLineColor = System.Drawing.Color.Black;
        int _MidLineType = 1;

        int _PileLengthDecimal = 2;
        int _Int32ZoonRate = 100;

        System.Drawing.Color _DefectColor = System.Drawing.Color.Green;

        public System.Drawing.Color WaveColor
        {
            get { return _WaveColor; }
            set { _WaveColor = value; }
        }
        public int LineType
        {
            get { return _LineType; }
            set { _LineType = value; }
        }
        public System.Drawing.Color MidLineColor
        {
            get { return _MidLineColor; }
            set { _MidLineColor = value; }
        }
        public int MidLineType
        {
            get { return _MidLineType; }
            set { _MidLineType = value; }
        }
        public int PileLengthDecimal
        {
            get { return _PileLengthDecimal; }
            set { _PileLengthDecimal = value; }
        }
        public System.Drawing.Color DefectColor
        {
            get { return _DefectColor; }
            set { _DefectColor = value; }
        }
        #endregion
        #region 曲线显示视图
        private int _curveStyleItemCount = 9;
        private CurveStyleItem[] _curveStyleItems;
        private int _Int32ExtendIndex = 1;
        private int _Int32AvgWaveExtendIndex = 1;
        private int _Int32ExtendIndexMax = 3;
        /// <summary>
        /// Building the curve style list here means CurveStyleItems is non-null from construction
        /// on.
        /// </summary>
        public SystemSetData()
        {
            InitializeCurveStyle();
        }
        /// <summary>
        /// Clears the first _curveStyleItemCount slots by index, then drops the array reference.
        /// </summary>
        ~SystemSetData()
        {
            for (int i = 0; i < _curveStyleItemCount; i++)
            {
                _curveStyleItems[i] = null;
            }
            _curveStyleItems = null;
        }
        private void InitializeCurveStyle()
        {
            // Nine entries, each a label with the WPF colour Black; their position is their array
            // index.
            _curveStyleItems = new CurveStyleItem[]
            {
                new CurveStyleItem(){sLabelContent="波形",
                    clrValue = System.Windows.Media.Colors.Black},
                new CurveStyleItem(){sLabelContent="横坐标",
                    clrValue = System.Windows.Media.Colors.Black},
                new CurveStyleItem(){sLabelContent="纵坐标",
                    clrValue = System.Windows.Media.Colors.Black},
                new CurveStyleItem(){sLabelContent="中心轴",
                    clrValue = System.Windows.Media.Colors.Black},
                new CurveStyleItem(){sLabelContent="杆头",
                    clrValue = System.Windows.Media.Colors.Black},
                new CurveStyleItem(){sLabelContent="杆底",
                    clrValue = System.Windows.Media.Colors.Black},
                new CurveStyleItem(){sLabelContent="自由端",
                    clrValue = System.Windows.Media.Colors.Black},
                new CurveStyleItem(){sLabelContent="缺陷",
                    clrValue = System.Windows.Media.Colors.Black},
                new CurveStyleItem(){sLabelContent="模拟杆",
                    clrValue = System.Windows.Media.Colors.Black}
            };
            // After construction the count is 3, which bounds the finalizer's clearing loop while
            // the array keeps nine entries.
            _curveStyleItemCount = 3;

        }
        public void InitializeData()
        {
            
        }
        /// <summary>
        /// Returns the array itself, so a caller that changes its items changes this object's curve
        /// styles.
        /// </summary>
        public CurveStyleItem[] CurveStyleItems
        {
            get { return _curveStyleItems; }
        }
        #endregion
    }
    /// <summary>
    /// Convert gives true when the item is the last container under its parent ItemsControl.
    /// </summary>
    public class TreeViewLineConverter : System.Windows.Data.IValueConverter
    {
        #region IValueConverter 成员

        /// <summary>
        /// value must be a TreeViewItem or the cast throws. Under a parent with 4 items, the
        /// container at index 3 gives 3 == 4 - 1, true; index 1 gives false.
        /// </summary>
        public object Convert(object value, Type targetType,
            object parameter, System.Globalization.CultureInfo culture)
        {
            System.Windows.Controls.TreeViewItem item = (TreeViewItem)value;
            System.Windows.Controls.ItemsControl parent =
                ItemsControl.ItemsControlFromItemContainer(item);
            return parent.ItemContainerGenerator.IndexFromContainer(item)
                == (parent.Items.Count - 1);


        }

        /// <summary>
        /// Always throws, so the converter supports only source-to-target conversion.
        /// </summary>
        public object ConvertBack(object value, Type targetType,
            object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.Exception("The method or operation is not implemented.");
        }

        #endregion
    }
}
