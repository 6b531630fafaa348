namespace OBROVIA
{
    /// <summary>
    /// Page layout of the print preview and of the report header and footer. Margins and page
    /// size in millimetres, text heights in points; font indices follow FontFamilyNames.
    /// </summary>
    public class PrintPageInfo
    {
        public double PageWidth { get; set; } = 210;
        public double PageHeight { get; set; } = 297;
        public double LeftMargin { get; set; } = 25.4;
        public double RightMargin { get; set; } = 25.4;
        public double TopMargin { get; set; } = 25.4;
        public double BottomMargin { get; set; } = 25.4;
        public double LineHeight { get; set; } = 5;

        public bool IsCheckHead { get; set; }
        public string HeadContent { get; set; }
        public int HeadPosIndex { get; set; }
        public double HeadHeight { get; set; } = 12;
        public int HeadFontIndex { get; set; }

        public bool IsCheckFoot { get; set; }
        public string FootContent { get; set; }
        public int FootPosIndex { get; set; }
        public double FootHeight { get; set; } = 10.5;
        public int FootFontIndex { get; set; }

        public bool IsPrintNumber { get; set; }
        public int NumberPosIndex { get; set; } = 1;
        public double PageNumHeight { get; set; } = 10.5;
        /// <summary>
        /// 0: Arabic page numbers, otherwise Roman.
        /// </summary>
        public int PageNumType { get; set; }
        public int StartPageNum { get; set; } = 1;

        public string[] FontFamilyNames { get; } = { "宋体", "黑体", "隶书", "仿宋_GB2312", "楷体_GB2312" };
    }
}
