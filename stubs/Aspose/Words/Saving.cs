// Stand-in for Aspose.Words.Saving keeping only the members OBROVIA calls. DocSaveOptions
// writes WordprocessingML (DocxWriter) whatever the file name ends in; XpsSaveOptions and
// ImageSaveOptions go to the plain page renderer in PageRenderer.cs. Quality settings are
// accepted and ignored.
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace Aspose.Words.Saving
{
    public enum ColorMode { Normal, Grayscale }
    public enum DmlEffectsRenderingMode { Simplified, Fine }

    public abstract class SaveOptions
    {
        public abstract SaveFormat SaveFormat { get; }

        /// <summary>
        /// Aspose returns a matching options class for each format (PdfSaveOptions for PDF,
        /// OoxmlSaveOptions for DOCX), while here every format but Doc and Xps becomes
        /// ImageSaveOptions.
        /// </summary>
        internal static SaveOptions CreateSaveOptions(SaveFormat saveFormat)
        {
            switch (saveFormat)
            {
                case SaveFormat.Doc:
                    return new DocSaveOptions(saveFormat);
                case SaveFormat.Xps:
                    return new XpsSaveOptions();
                default:
                    return new ImageSaveOptions(saveFormat);
            }
        }
    }

    public class DocSaveOptions : SaveOptions
    {
        private readonly SaveFormat _saveFormat;
        public DocSaveOptions(SaveFormat saveFormat)
        {
            _saveFormat = saveFormat;
        }
        public override SaveFormat SaveFormat { get { return _saveFormat; } }
    }

    public class XpsSaveOptions : SaveOptions
    {
        public override SaveFormat SaveFormat { get { return SaveFormat.Xps; } }
    }

    public class GraphicsQualityOptions
    {
        public InterpolationMode InterpolationMode { get; set; }
        public SmoothingMode SmoothingMode { get; set; }
        public CompositingQuality CompositingQuality { get; set; }
        public TextRenderingHint TextRenderingHint { get; set; }
        public CompositingMode CompositingMode { get; set; }
    }

    /// <summary>Renders the page PageIndex (one page per section) as EMF or BMP.</summary>
    public class ImageSaveOptions : SaveOptions
    {
        private readonly SaveFormat _saveFormat;
        public ImageSaveOptions(SaveFormat saveFormat)
        {
            _saveFormat = saveFormat;
        }
        public override SaveFormat SaveFormat { get { return _saveFormat; } }

        public int PageIndex { get; set; }
        public int PageCount { get; set; } = int.MaxValue;
        public float Scale { get; set; } = 1;
        public ColorMode ColorMode { get; set; }
        public bool UseGdiEmfRenderer { get; set; }
        public DmlEffectsRenderingMode DmlEffectsRenderingMode { get; set; }
        public bool UseHighQualityRendering { get; set; }
        public bool PrettyFormat { get; set; }
        public bool UseAntiAliasing { get; set; }
        public bool MemoryOptimization { get; set; }
        public GraphicsQualityOptions GraphicsQualityOptions { get; set; }
    }
}
