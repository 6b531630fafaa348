/*
 * Supplies the display's curve-style list: the constructor builds a single item labelled for an
 * X-Y curve and records a count of one, and both are exposed as read-only properties.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Windows;

namespace OBROVIA
{
    public class DislaySetting
    {
        private CurveStyleItem[] _curveStyleItems;
        private int _curveStyleItemCount = 1;


        public DislaySetting()
        {
            InitilizedCurveStyle();
        }


        private void InitilizedCurveStyle()
        {

            _curveStyleItems = new CurveStyleItem[] { new CurveStyleItem() {sLabelContent = "X-Y曲线" } };
            _curveStyleItemCount = 1;
        }

        /// <summary>
        /// Returns the array itself, so callers can change its items but cannot replace the array.
        /// </summary>
        public CurveStyleItem[] CurveStyleItems
        {
            get { return _curveStyleItems; }
        }

        public int CurveStyleItemCount
        {
            get { return _curveStyleItemCount; }
        }
    }
}
