/*
 * Captures screen pixels into new 32-bit ARGB bitmaps and saves bitmaps as PNG or JPEG files. Both
 * capture methods copy from the screen itself, so they record whatever is visible in the area,
 * including windows lying over it.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;

namespace SolsaFen.Export
{
    public static class Screenshot
    {
        /// <summary>
        /// Copies the area covered by the form's outer bounds, in screen coordinates.
        /// </summary>
        public static Bitmap CopyApplication(Form form)
        {
            var left = form.Left;
            var top = form.Top;
            var width = form.Width;
            var height = form.Height;
            var bitmapScreenShot = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            var graph = Graphics.FromImage(bitmapScreenShot);
            graph.CopyFromScreen(left, top, 0, 0, new Size(width, height), CopyPixelOperation.SourceCopy);
            return bitmapScreenShot;
        }

        /// <summary>
        /// Covers the virtual screen spanning all monitors, whose left and top can be negative when
        /// a monitor sits left of or above the primary one.
        /// </summary>
        public static Bitmap CopyScreen()
        {
            var left = SystemInformation.VirtualScreen.Left;
            var top = SystemInformation.VirtualScreen.Top;
            var width = SystemInformation.VirtualScreen.Width;
            var height = SystemInformation.VirtualScreen.Height;
            var bitmapScreenShot = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            var graph = Graphics.FromImage(bitmapScreenShot);
            graph.CopyFromScreen(left, top, 0, 0, new Size(width, height), CopyPixelOperation.SourceCopy);
            return bitmapScreenShot;
        }

        public static void SaveToPng(string filename, Bitmap image)
        {
            image.Save(filename, ImageFormat.Png);
        }

        /// <summary>
        /// compression is passed as the JPEG quality setting. When no encoder reports the
        /// image/jpeg MIME type, nothing is written and no error is raised.
        /// </summary>
        public static void SaveToJpg(string filename, Bitmap image, long compression)
        {
            var param = new EncoderParameters(1);
            param.Param[0] = new EncoderParameter(Encoder.Quality, compression);
            var encoders = ImageCodecInfo.GetImageEncoders();
            var jpegEncoder = encoders.FirstOrDefault(t => t.MimeType == "image/jpeg");
            if (jpegEncoder != null)
                image.Save(filename, jpegEncoder, param);
        }
    }
}
