// Stand-in for O2S.Components.PDFRender4NET.PDFFile (not served): renders PDF pages through Docnet.Core (pdfium).
// Docnet names stay inside method bodies, so a build without the package still lists every other error.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace O2S.Components.PDFRender4NET
{
    public class PDFFile
    {
        private readonly byte[] data;

        private PDFFile(byte[] data)
        {
            this.data = data;
            using (var doc = Docnet.Core.DocLib.Instance.GetDocReader(data, new Docnet.Core.Models.PageDimensions(1.0)))
                PageCount = doc.GetPageCount();
        }

        public static PDFFile Open(string path)
        {
            return new PDFFile(System.IO.File.ReadAllBytes(path));
        }

        public int PageCount { get; private set; }

        // dpi as in the original: the page is drawn at dpi/72 of its size in points.
        public Bitmap GetPageImage(int pageIndex, float dpi)
        {
            using (var doc = Docnet.Core.DocLib.Instance.GetDocReader(data, new Docnet.Core.Models.PageDimensions(dpi / 72.0)))
            using (var page = doc.GetPageReader(pageIndex))
            {
                int w = page.GetPageWidth(), h = page.GetPageHeight();
                byte[] bgra = page.GetImage(Docnet.Core.Models.RenderFlags.RenderAnnotations);
                var bmp = new Bitmap(w, h, PixelFormat.Format32bppArgb);
                using (var g = Graphics.FromImage(bmp)) g.Clear(Color.White);
                var tmp = new Bitmap(w, h, PixelFormat.Format32bppArgb);
                BitmapData bd = tmp.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
                for (int y = 0; y < h; y++)
                    Marshal.Copy(bgra, y * w * 4, bd.Scan0 + y * bd.Stride, w * 4);
                tmp.UnlockBits(bd);
                using (var g = Graphics.FromImage(bmp)) g.DrawImage(tmp, 0, 0, w, h);
                tmp.Dispose();
                return bmp;
            }
        }
    }
}
