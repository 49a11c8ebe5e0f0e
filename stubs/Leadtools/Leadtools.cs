// Stand-in for the LEADTOOLS imaging toolkit (a commercial library NuGet does not serve here),
// with only the members the content browser calls. It decodes through WPF's own image decoder.
using System;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Leadtools
{
    /// <summary>A decoded image.</summary>
    public class RasterImage : IDisposable
    {
        internal BitmapSource Source;

        internal RasterImage(BitmapSource source)
        {
            Source = source;
        }

        public void Dispose()
        {
            Source = null;
        }
    }
}

namespace Leadtools.Codecs
{
    public class RasterCodecs
    {
        /// <summary>Decodes the first frame of any format WPF knows.</summary>
        public RasterImage Load(Stream stream)
        {
            BitmapDecoder decoder = BitmapDecoder.Create(stream, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.OnLoad);
            return new RasterImage(decoder.Frames[0]);
        }
    }
}

namespace Leadtools.Windows.Media
{
    public enum RasterImageMediaConverterFromFlags
    {
        None = 0,
        AssignAlphaChannel = 1,
    }

    public static class RasterImageMediaConverter
    {
        /// <summary>The image as a WPF image; AssignAlphaChannel gives it a 32-bit BGRA format.</summary>
        public static ImageSource ConvertFrom(RasterImage image, RasterImageMediaConverterFromFlags flags)
        {
            BitmapSource source = image.Source;
            if (flags == RasterImageMediaConverterFromFlags.AssignAlphaChannel && source.Format != PixelFormats.Bgra32)
                source = new FormatConvertedBitmap(source, PixelFormats.Bgra32, null, 0);
            source.Freeze();
            return source;
        }
    }
}
