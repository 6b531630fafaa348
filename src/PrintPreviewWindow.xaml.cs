/*
 * Shows a print preview. A FlowDocument template is loaded and given its page size, margins and
 * line height from App.PrintPageInfo, then wrapped by PaginatorHeaderFooter and written as XPS
 * into a memory stream. That stream is reopened and bound to docViewer. The template constructor
 * builds the document immediately but defers the XPS step to the dispatcher's idle time. PreView
 * is a second path: it takes an XPS stream produced by CMyWord and shows it the same way.
 */
using System;
using System.Windows;
using System.Windows.Xps.Packaging;
using System.Windows.Controls;
using System.Windows.Media;
using System.IO.Packaging;
using System.Windows.Media.Imaging;
using System.IO;
using System.Drawing.Imaging;
using System.Windows.Xps.Serialization;
using System.Printing;
using System.Windows.Documents;
using System.Windows.Threading;
using Xceed.Wpf.Toolkit;
using System.Windows.Xps;


namespace OBROVIA
{
    public partial class PrintPreviewWindow : Window
    {
        private delegate void LoadXpsMethod();

        private readonly object m_data;

        private readonly FlowDocument m_doc;

        /// <summary>
        /// Converts millimetre settings to WPF units of 1/96 inch, so a 25.4 mm margin becomes 96.
        /// Header and footer heights are treated as points, so 12 becomes 16, while the page-number
        /// band adds twice its size, matching the numberHeight used by PaginatorHeaderFooter.
        /// </summary>
        public static FlowDocument LoadDocumentAndRender(string strTmplName, object data, IDocumentRenderer renderer = null)
        {
            //加载模板  
            FlowDocument doc = (FlowDocument)Application.LoadComponent(new Uri(strTmplName, UriKind.RelativeOrAbsolute));

            //计算页边距   
            double left = App.PrintPageInfo.LeftMargin / 25.4 * 96;
            double right = App.PrintPageInfo.RightMargin / 25.4 * 96;
            double top = App.PrintPageInfo.TopMargin / 25.4 * 96;
            double bottom = App.PrintPageInfo.BottomMargin / 25.4 * 96;

            //计算页眉总高度
            if (App.PrintPageInfo.IsCheckHead)
            {
                top += App.PrintPageInfo.HeadHeight / 72 * 96;
            }

            //计算页码、脚总高度
            if (App.PrintPageInfo.IsPrintNumber)
            {
                bottom += App.PrintPageInfo.PageNumHeight * 2;
            }

            if (App.PrintPageInfo.IsCheckFoot)
            {
                bottom += App.PrintPageInfo.FootHeight / 72 * 96;
            }

            doc.ColumnGap = 0;

            //纸张宽度高度  
            doc.PageWidth = App.PrintPageInfo.PageWidth / 25.4 * 96;
            doc.PageHeight = App.PrintPageInfo.PageHeight / 25.4 * 96;

            doc.PagePadding = new Thickness(left, top, right, bottom);

            //设置行间距  
            doc.LineHeight = App.PrintPageInfo.LineHeight / 25.4 * 96;
            doc.LineStackingStrategy = LineStackingStrategy.BlockLineHeight;

            doc.DataContext = data;

            // The optional renderer runs last, so it sees the final layout settings and
            // DataContext.
            if (renderer != null)
            {
                renderer.Render(doc, data);
            }

            return doc;
        }

        public static DocumentPaginator GetPaginator(FlowDocument doc)
        {
            // Returns a PaginatorHeaderFooter from either branch; its GetPage skips the header,
            // footer or number whose flag is off.
            if (App.PrintPageInfo.IsCheckFoot || App.PrintPageInfo.IsCheckHead || App.PrintPageInfo.IsPrintNumber)
            {
                return new PaginatorHeaderFooter(((IDocumentPaginatorSource)doc).DocumentPaginator);
            }
            else
            {
                return new PaginatorHeaderFooter(((IDocumentPaginatorSource)doc).DocumentPaginator);
            }
        }

        public PrintPreviewWindow(string strTmplName, object data, IDocumentRenderer renderer = null)
        {
            this.Owner = App.Current.MainWindow;

            InitializeComponent();

            m_data = data;
            m_doc = LoadDocumentAndRender(strTmplName, data, renderer);
            // Invoke the delegate using Dispatcher.BeginInvoke.
            // This causes the method to be invoked asynchronously on this thread
            //  the next time it's idle.
            this.Dispatcher.BeginInvoke(
                   new LoadXpsMethod(LoadXps),
                   DispatcherPriority.ApplicationIdle);
        }

        /// <summary>
        /// Leaves m_doc null, so LoadXps() cannot build a paginator; fill the viewer with
        /// LoadXps(stream) or PreView instead.
        /// </summary>
        public PrintPreviewWindow()
        {
            InitializeComponent();
        }

        public void LoadXps()
        {
            // The rendered document is written as XPS into a new in-memory package, then shown.
            MemoryStream ms = new MemoryStream();
            Package pPackage = Package.Open(ms, FileMode.Create, FileAccess.ReadWrite);

            XpsDocument xpsDoc = new XpsDocument(pPackage);
            XpsDocument.CreateXpsDocumentWriter(xpsDoc).Write(GetPaginator(m_doc));

            // Closing the document and package flushes their parts into ms, and rewinding to 0
            // lets the reopen read from the start.
            xpsDoc.Close();
            pPackage.Close();
            ms.Position = 0;
            LoadXps(ms);
        }

        public void LoadXps(MemoryStream ms)
        {
            Package pPackage = Package.Open(ms, FileMode.Open, FileAccess.ReadWrite);
            Uri packageUri = new Uri("E://bin");
            // PackageStore.AddPackage rejects a URI that is already registered, so the previous
            // package is removed first to allow repeated loads.
            PackageStore.RemovePackage(packageUri);
            PackageStore.AddPackage(packageUri, pPackage);

            XpsDocument doc = new XpsDocument(pPackage, CompressionOption.SuperFast, packageUri.AbsoluteUri);
            docViewer.Document = doc.GetFixedDocumentSequence();
            doc.Close();
        }

        public static ImageSource ConvertDrawingImage2MediaImageSource(System.Drawing.Image image)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                BitmapImage bi = new BitmapImage();
                bi.BeginInit();

                image.Save(ms, System.Drawing.Imaging.ImageFormat.Bmp);
                ms.Seek(0, SeekOrigin.Begin);
                // OnLoad decodes the image during EndInit, so the bitmap stays usable after the
                // using block disposes the stream.
                bi.CacheOption = BitmapCacheOption.OnLoad;
                bi.StreamSource = ms;
                bi.EndInit();
                return bi;
            }
        }

        private void PrintPreviewWindow_Loaded(object sender, RoutedEventArgs e)
        {

        }

        public void PreView()
        {
            // The wait indicator covers only XPS generation; msXps is filled by reference before
            // it is loaded.
            CustomWait.Start();

            CMyWord myWord = new CMyWord();
            MemoryStream msXps = new MemoryStream();
            myWord.GengrageMGDXps(ref msXps, App.MGDPrintSetInfo, App.MGDExportDataMng);

            CustomWait.Stop();

            LoadXps(msXps);
        }

    }
}
