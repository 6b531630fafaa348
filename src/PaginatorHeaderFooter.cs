/*
 * Wraps another WPF document paginator and overlays a header, a page number and a footer on each
 * page it returns, using the settings in App.PrintPageInfo. GetPage fetches the inner page and
 * draws each enabled element into its own DrawingVisual, placed relative to the page's ContentBox.
 * It then stacks the original visual and the overlays in a new page with the inner page's size and
 * boxes. Page count, size and source are forwarded to the wrapped paginator, and three private
 * helpers choose the font, the horizontal anchor and the page-number text.
 */
using System.Windows.Media;
using System.Windows.Documents;
using System.IO.Packaging;
using System.Windows;
using System.Globalization;
using System.Windows.Xps.Packaging;

namespace OBROVIA
{
    public class PaginatorHeaderFooter : DocumentPaginator
    {
        /// <summary>
        /// Inner paginator that supplies each content page, plus the count, size and source this
        /// wrapper reports.
        /// </summary>
        private readonly DocumentPaginator m_paginator;

        public PaginatorHeaderFooter(DocumentPaginator paginator)
        {
            m_paginator = paginator;
        }

        public override void ComputePageCount()
        {
            base.ComputePageCount();
        }

        public override DocumentPage GetPage(int pageNumber)
        {
            // pageNumber is zero-based here, and the inner page's ContentBox is the reference
            // rectangle for every overlay drawn below.
            DocumentPage page = m_paginator.GetPage(pageNumber);

            ContainerVisual newpage = new ContainerVisual();

            //获取页头高度、纸边高度  
            double headHeight = 0.0, numberHeight = 0.0;

            // Each visual stays null when its element is disabled; the same settings flags decide
            // later which visuals are added to the page.
            DrawingVisual visualHead = null, visualFoot = null, visualNumber = null;
            
            //选中页面页头 
            if (App.PrintPageInfo.IsCheckHead && App.PrintPageInfo.HeadContent != null)
            {
                visualHead = new DrawingVisual();

                using (DrawingContext drawingContext = visualHead.RenderOpen())
                {
                    // Position index 2 means right-aligned: right-to-left flow makes the text
                    // extend leftward from its origin, so drawing it at ContentBox.Right ends it
                    // at the right margin. Other indexes flow left to right.
                    FlowDirection nHeadAlign = (App.PrintPageInfo.HeadPosIndex == 2) ? FlowDirection.RightToLeft : FlowDirection.LeftToRight;
                    double nHeadSize = App.PrintPageInfo.HeadHeight;
                    FormattedText ShowHeadContent = new FormattedText(App.PrintPageInfo.HeadContent, CultureInfo.CurrentCulture,
                        nHeadAlign, new Typeface(GetFontFamilyName(App.PrintPageInfo.HeadFontIndex)), nHeadSize, Brushes.Black);

                    //绘页头文字  
                    double x = GetTextPosX(App.PrintPageInfo.HeadPosIndex, page);
                    // Index 1 centres the text: with a content box from 96 to 696 the anchor is
                    // 396, so a header 100 wide starts at 346.
                    if (App.PrintPageInfo.HeadPosIndex == 1)
                    {
                        x -= ShowHeadContent.Width / 2;
                    }

                    // The header band is taken as twice the font size, so a size of 12 puts the
                    // text's top 24 units above the content top, leaving space above the
                    // underline.
                    headHeight = nHeadSize * 2;

                    drawingContext.DrawText(ShowHeadContent, new Point(x, page.ContentBox.Top - headHeight));

                    //绘页头下划线  
                    drawingContext.DrawLine(
                        new Pen(Brushes.Black, 0.5), 
                        new Point(page.ContentBox.Left, page.ContentBox.Top),
                        new Point(page.ContentBox.Right, page.ContentBox.Top)
                        ); 
                }
            } 

            //选中页码
            if (App.PrintPageInfo.IsPrintNumber)
            {
                visualNumber = new DrawingVisual();

                using (DrawingContext drawingContext = visualNumber.RenderOpen())
                {
                    //绘页码  
                    FlowDirection numberAlign = (App.PrintPageInfo.NumberPosIndex == 2) ? FlowDirection.RightToLeft : FlowDirection.LeftToRight;

                    double numberSize = App.PrintPageInfo.PageNumHeight;

                    FormattedText showPageNumber = new FormattedText(
                        GetPageNumberText(pageNumber + 1), 
                        CultureInfo.CurrentCulture,
                        numberAlign,
                        new Typeface("SimSun"),
                       numberSize,
                        Brushes.Black
                        );

                    double pageNumPos = GetTextPosX(App.PrintPageInfo.NumberPosIndex, page);
                    if (App.PrintPageInfo.NumberPosIndex == 1)
                    {
                        pageNumPos -= showPageNumber.Width / 2;
                    }

                    // The footer block below reads numberHeight, so this block must run first;
                    // when page numbers are off it stays 0 and the footer sits directly at the
                    // content bottom.
                    numberHeight = numberSize * 2;

                    // The number's top edge sits on the content bottom, inside the bottom padding
                    // that LoadDocumentAndRender reserves for it.
                    drawingContext.DrawText(showPageNumber, new Point (pageNumPos, page.ContentBox.Bottom));
                }
            }

            //选中页脚 
            if (App.PrintPageInfo.IsCheckFoot)
            {
                visualFoot = new DrawingVisual();

                using (DrawingContext drawingContext = visualFoot.RenderOpen())
                {
                    //绘页脚  
                    FlowDirection nFootAlign = (App.PrintPageInfo.FootPosIndex == 2) ? FlowDirection.RightToLeft : FlowDirection.LeftToRight;

                    double nFootSize = App.PrintPageInfo.FootHeight;

                    //绘页脚上划线  
                    drawingContext.DrawLine(
                        new Pen(Brushes.Black, 0.5), 
                        new Point(page.ContentBox.Left, page.ContentBox.Bottom + numberHeight),
                        new Point(page.ContentBox.Right, page.ContentBox.Bottom + numberHeight)
                        ); 

                    //绘页脚文字  
                    FormattedText showFootContent = new FormattedText(App.PrintPageInfo.FootContent ?? string.Empty, CultureInfo.CurrentCulture,
                        nFootAlign, new Typeface(GetFontFamilyName(App.PrintPageInfo.FootFontIndex)), nFootSize, Brushes.Black);

                    // The footer rule and text are both placed at Bottom + numberHeight, so with a
                    // number size of 10 they start 20 units below the content box, under the page
                    // number.
                    double pos = GetTextPosX(App.PrintPageInfo.FootPosIndex, page);
                    if (App.PrintPageInfo.FootPosIndex == 1)
                    {
                        pos -= showFootContent.Width / 2;
                    }

                    //绘页脚下划线  
                    drawingContext.DrawLine(
                        new Pen(Brushes.Black, 0.5), 
                        new Point(page.ContentBox.Left, page.ContentBox.Bottom + numberHeight), 
                        new Point(page.ContentBox.Right, page.ContentBox.Bottom + numberHeight)
                        ); 
                    drawingContext.DrawText(showFootContent, new Point(pos, page.ContentBox.Bottom + numberHeight)); 
                }
            }
            

            // The inner page visual is wrapped and added first, so the header, footer and number
            // visuals added after it render on top of the content.
            ContainerVisual con2 = new ContainerVisual();
            con2.Children.Add(page.Visual);

            newpage.Children.Add(con2);

            if (App.PrintPageInfo.IsCheckHead)
            {
                newpage.Children.Add(visualHead);
            }

            if (App.PrintPageInfo.IsCheckFoot)
            {
                newpage.Children.Add(visualFoot);
            }

            if (App.PrintPageInfo.IsPrintNumber)
            {
                newpage.Children.Add(visualNumber);
            }

            // The result keeps the inner page's size, bleed box and content box, so callers see
            // the same geometry as the unwrapped page.
            return new DocumentPage(newpage, page.Size, page.BleedBox, page.ContentBox);
        }

        /// <summary>
        /// Count validity, count, size and source all pass straight through to the inner paginator;
        /// this wrapper adds no pages.
        /// </summary>
        public override bool IsPageCountValid { get { return m_paginator.IsPageCountValid; } }

        public override int PageCount { get { return m_paginator.PageCount; } }

        public override Size PageSize
        {
            get { return m_paginator.PageSize; }
            // Setting the size here changes the inner paginator's size, and that paginator is the
            // one that lays out the content.
            set { m_paginator.PageSize = value; }
        }

        public override IDocumentPaginatorSource Source { get { return m_paginator.Source; } }

        /// <summary>
        /// 获得字体名称
        /// </summary>
        /// <param name="nIndex"></param>
        /// <returns></returns>
        private string GetFontFamilyName(int nIndex)
        {
            // Maps font setting indexes 0 to 4 to a font family name; any other index falls back
            // to the name returned after the switch.
            switch (nIndex)
            {
                case 0:
                    return "宋体";
                case 1:
                    return "黑体";
                case 2:
                    return "隶书";
                case 3:
                    return "仿宋_GB2312";
                case 4:
                    return "楷体_GB2312";
            }
            return "SimSun";
        }

        /// <summary>
        /// 获得位置
        /// </summary>
        /// <param name="nPosIndex"></param>
        /// <param name="page"></param>
        /// <returns></returns>
        private double GetTextPosX(int nPosIndex, DocumentPage page)
        {
            // Returns the x anchor for a position index: 0 is the content's left edge, 2 its right
            // edge, and any other value the horizontal midpoint. Callers shift the anchor by half
            // the text width only for index 1.
            if (nPosIndex == 0)
            {
                return page.ContentBox.Left;
            }
            if (nPosIndex == 2)
            {
                return page.ContentBox.Right;
            }
            return page.ContentBox.Left + (page.ContentBox.Right - page.ContentBox.Left) / 2;
        }

        /// <summary>
        /// 获取页码
        /// </summary>
        /// <param name="pagenumber"></param>
        /// <returns></returns>
        private string GetPageNumberText(int pagenumber)
        {
            // Adds the configured start offset to the one-based number from GetPage: with
            // StartPageNum 0 the first page shows 1, and with StartPageNum 4 it shows 5. Type 0
            // prints decimal digits; any other type passes the value to ShareElement.DecToRoman.
            int value = App.PrintPageInfo.StartPageNum + pagenumber;
            if (App.PrintPageInfo.PageNumType == 0)
            {
                return value.ToString();
            }

            return ShareElement.DecToRoman(value);
        }

    }
}
