/*
 * Property metadata that also carries a set of flags; the enum values are powers of two, so
 * options combine with bitwise or.
 */
namespace OBROVIA
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Media3D;
	
	public enum SampleMetadataOptions
	{
        None = 0,
        AffectsRender = 1,
        AffectsMeasure = 2,
        AffectsArrange = 4,
        AffectsParentMeasure = 8,
        AffectsParentArrange = 16,
        Inherits = 32,
        SampleOption = 64,
	}

	public class SampleMetadata : FrameworkPropertyMetadata
	{
        private SampleMetadataOptions _options;
        public SampleMetadata(object defaultValue, SampleMetadataOptions options)
            :base(defaultValue)
        {
            // Only the default value reaches the base class; the flags are kept in Options alone.
            _options = options;
        }

        public SampleMetadataOptions Options
        {
            get{return _options;}
        }
	}
}
