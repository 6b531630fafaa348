// Stand-in for Aspose.Words.Drawing keeping only the members OBROVIA calls: an image shape
// (PNG bytes taken from a stream or a System.Drawing image, sized in points with its aspect
// ratio kept) and a text box holding paragraphs. Only inline images and a floating,
// horizontally aligned text box are written; other wrap and position settings are kept but
// not used.
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Aspose.Words.Drawing
{
    public enum ShapeType { Image, TextBox }
    public enum HorizontalAlignment { None, Left, Center, Right }
    public enum VerticalAlignment { None, Center }
    public enum WrapSide { Both, Largest }
    public enum WrapType { None, Inline }

    public class ImageData
    {
        private readonly Shape _shape;
        internal ImageData(Shape shape)
        {
            _shape = shape;
        }

        /// <summary>PNG bytes of the image; null until SetImage.</summary>
        internal byte[] Png;
        internal int PixelWidth, PixelHeight;

        /// <summary>Reads the whole stream from its start (callers hand it over still positioned at the end).</summary>
        public void SetImage(Stream stream)
        {
            stream.Position = 0;
            using (var image = Image.FromStream(stream))
            {
                SetImage(image);
            }
        }

        /// <summary>Copies the image at once, so the caller may dispose it afterwards.</summary>
        public void SetImage(Image image)
        {
            using (var ms = new MemoryStream())
            {
                image.Save(ms, ImageFormat.Png);
                Png = ms.ToArray();
            }
            PixelWidth = image.Width;
            PixelHeight = image.Height;
            // Natural size in points from the image's resolution.
            _shape.SetSize(image.Width * 72.0 / Dpi(image.HorizontalResolution), image.Height * 72.0 / Dpi(image.VerticalResolution));
        }

        private static double Dpi(float resolution)
        {
            return resolution > 1 ? resolution : 96;
        }
    }

    public class Shape : CompositeNode
    {
        private double _width, _height;

        public Shape(Document doc, ShapeType shapeType) : base(doc)
        {
            ShapeType = shapeType;
            ImageData = new ImageData(this);
        }

        public ShapeType ShapeType { get; }
        public ImageData ImageData { get; }
        public Font Font { get; } = new Font();

        /// <summary>Width in points. For an image, setting it scales the height to keep the aspect ratio.</summary>
        public double Width
        {
            get { return _width; }
            set
            {
                if (ShapeType == ShapeType.Image && _width > 0)
                {
                    _height *= value / _width;
                }
                _width = value;
            }
        }

        /// <summary>Height in points. For an image, setting it scales the width to keep the aspect ratio.</summary>
        public double Height
        {
            get { return _height; }
            set
            {
                if (ShapeType == ShapeType.Image && _height > 0)
                {
                    _width *= value / _height;
                }
                _height = value;
            }
        }

        public HorizontalAlignment HorizontalAlignment { get; set; }
        public VerticalAlignment VerticalAlignment { get; set; }
        public WrapSide WrapSide { get; set; }
        public WrapType WrapType { get; set; }
        public bool IsLayoutInCell { get; set; }
        public double DistanceTop { get; set; }
        public double DistanceBottom { get; set; }
        public double DistanceLeft { get; set; }
        public double DistanceRight { get; set; }
        public bool Filled { get; set; } = true;
        public bool Stroked { get; set; } = true;
        public double StrokeWeight { get; set; } = 0.75;

        internal void SetSize(double width, double height)
        {
            _width = width;
            _height = height;
        }

        internal override Node CloneNode()
        {
            var copy = CopyChildrenTo(new Shape(Document, ShapeType));
            copy._width = _width;
            copy._height = _height;
            copy.ImageData.Png = ImageData.Png;
            copy.ImageData.PixelWidth = ImageData.PixelWidth;
            copy.ImageData.PixelHeight = ImageData.PixelHeight;
            copy.HorizontalAlignment = HorizontalAlignment;
            copy.VerticalAlignment = VerticalAlignment;
            copy.Font.Name = Font.Name;
            copy.Font.Size = Font.Size;
            copy.WrapType = WrapType;
            copy.Filled = Filled;
            copy.Stroked = Stroked;
            copy.StrokeWeight = StrokeWeight;
            return copy;
        }
    }
}
