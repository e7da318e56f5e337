// Stand-in for Microsoft-WindowsAPICodePack-Shell (ShellFile and its thumbnail): only the members LordeRa uses.
using System;
using System.Drawing;
using System.IO;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media.Imaging;

namespace Microsoft.WindowsAPICodePack.Shell
{
    public enum ShellThumbnailFormatOption
    {
        Default,
        ThumbnailOnly,
        IconOnly
    }

    public class ShellFile : IDisposable
    {
        private ShellFile(string path)
        {
            Thumbnail = new ShellThumbnail(path);
        }

        public ShellThumbnail Thumbnail { get; private set; }

        public static ShellFile FromFilePath(string path)
        {
            if (!File.Exists(path))
            {
                throw new FileNotFoundException("File not found.", path);
            }
            return new ShellFile(path);
        }

        public void Dispose()
        {
        }
    }

    public class ShellThumbnail
    {
        private readonly string path;

        internal ShellThumbnail(string path)
        {
            this.path = path;
        }

        public ShellThumbnailFormatOption FormatOption { get; set; }

        // The file's own icon, as Windows shows it.
        public BitmapSource BitmapSource
        {
            get
            {
                using (Icon icon = Icon.ExtractAssociatedIcon(path))
                {
                    return Imaging.CreateBitmapSourceFromHIcon(icon.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
                }
            }
        }
    }
}
