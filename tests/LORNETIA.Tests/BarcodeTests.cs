/*
 * Draws each barcode kind into a bitmap the way the designer and then the printer would, and
 * decodes the bitmap with ZXing to check the text the printed symbol carries. A second test checks
 * how a GS1-128 element splits bracketed application identifiers into display text and encoded
 * data. Both tests change the static Parameter settings, so they rely on the assembly-wide switch
 * that turns off parallel test runs.
 */
using System.Collections.Generic;
using System.Drawing;
using LORNETIA;
using Xunit;
using ZXing;

namespace LORNETIA.Tests
{
    public class BarcodeTests
    {
        /// <summary>
        /// Maps a test kind to a fresh element. Code 128 B and C share one class and differ only in
        /// 字符集. Any kind not listed, "QR" included, falls through to the QR code.
        /// </summary>
        static DrawObject Make(string kind)
        {
            switch (kind)
            {
                case "128B": return new Barcode128b(40, 20, 300, 60) { 字符集 = Barcode128b.Code128Set.B };
                case "128C": return new Barcode128b(40, 20, 300, 60) { 字符集 = Barcode128b.Code128Set.C };
                case "39": return new Barcode39(40, 20, 300, 60);
                case "93": return new Barcode93(40, 20, 300, 60);
                case "EAN13": return new BarcodeEAN(40, 20, 300, 60);
                case "UPCA": return new BarcodeUPC(40, 20, 300, 60);
                case "ITF14": return new Barcodeitf14(60, 20, 300, 60);
                case "GS1": return new BarcodeGS1_128(40, 20, 300, 60);
                case "PDF417": return new Pdf417(40, 20, 300, 100);
                default: return new Qrcode(40, 20, 150, 150);
            }
        }

        // The element is placed in the designer (design mode fits its module width to the printer's dots),
        // then printed at scale 1 into a 300 dpi page and read back with ZXing.
        [Theory]
        [InlineData("128B", "Ab-12 x", BarcodeFormat.CODE_128, "Ab-12 x")]
        [InlineData("128C", "20240607", BarcodeFormat.CODE_128, "20240607")]
        [InlineData("39", "LOT-42A", BarcodeFormat.CODE_39, "LOT-42A")]
        [InlineData("93", "CODE93 X", BarcodeFormat.CODE_93, "CODE93 X")]
        [InlineData("EAN13", "690123456789", BarcodeFormat.EAN_13, "6901234567892")]
        [InlineData("UPCA", "03600029145", BarcodeFormat.UPC_A, "036000291452")]
        [InlineData("ITF14", "1234567890123", BarcodeFormat.ITF, "12345678901231")]
        [InlineData("GS1", "(01)0123456789012(10)AB12(21)X9", BarcodeFormat.CODE_128, "]C1010123456789012810AB12\u001d21X9")]
        [InlineData("PDF417", "PDF417 label 2024", BarcodeFormat.PDF_417, "PDF417 label 2024")]
        [InlineData("QR", "二维码 QR-7", BarcodeFormat.QR_CODE, "二维码 QR-7")]
        public void PrintedBarcodeDecodesToItsText(string kind, string text, BarcodeFormat format, string expected)
        {
            DrawObject o = Make(kind);
            o.Text = text;
            // Parameter is static and shared by every element, so scale, resolution and mode are
            // set before the first Draw. The scratch draw below matters only for what it leaves on
            // the element, not for its pixels.
            Parameter.scale = 1f;
            Parameter.printResolutionX = 300;
            Parameter.printmode = Printmode.design;
            using (Bitmap scratch = new Bitmap(10, 10))
            using (Graphics g = Graphics.FromImage(scratch))
                o.Draw(g);
            Parameter.printmode = Printmode.print;
            // At 300 dpi a 1400 by 700 pixel page is about 4.7 by 2.3 inches, which leaves room
            // for the widest symbol at its offset.
            using (Bitmap page = new Bitmap(1400, 700))
            {
                page.SetResolution(300, 300);
                using (Graphics g = Graphics.FromImage(page))
                {
                    g.Clear(Color.White);
                    o.Draw(g);
                }
                // Design mode is put back before the assertions, so a failed decode does not leave
                // print mode set for later tests.
                Parameter.printmode = Printmode.design;
                var reader = new BarcodeReader();
                reader.Options.TryHarder = true;
                // Only the GS1 row reads with AssumeGS1. Its expected text starts with "]C1" and
                // has a group separator after the (10) field.
                reader.Options.AssumeGS1 = kind == "GS1";
                reader.Options.PossibleFormats = new List<BarcodeFormat> { format };
                // For EAN13, UPCA and ITF14 the expected text is the input plus one trailing check
                // digit; for example, 690123456789 becomes 6901234567892.
                Result r = reader.Decode(page);
                Assert.NotNull(r);
                Assert.Equal(expected, r.Text);
            }
        }

        [Fact]
        public void Gs1TextWithSeveralIdentifiersParsesIntoElements()
        {
            var b = new BarcodeGS1_128(0, 0, 300, 60);
            string gs = b.delimiter;
            string[] d = b.getdatatext("(00)12345678901234567(17)251231(10)L-7(414)123456789012");
            // The 17-digit (00) value and the 12-digit (414) value each gain a check digit, 5 and
            // 8. The display text keeps the brackets. The data text drops them and puts the
            // element's delimiter only between the (10) lot value and the identifier after it.
            Assert.Equal("(00)123456789012345675(17)251231(10)L-7(414)1234567890128", d[0]);
            Assert.Equal("00123456789012345675" + "17251231" + "10L-7" + gs + "4141234567890128", d[1]);
        }
    }
}
