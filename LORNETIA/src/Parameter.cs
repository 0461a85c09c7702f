using System;
using System.Drawing.Printing;

namespace LORNETIA
{
    // 全局参数. m1..m60 hold hidden strings of the original; these are stand-ins:
    // the decrypted/licence ones are empty, a value the code needs in a given form has the plainest such
    // value, the others are the number as text.
    public static class Parameter
    {
        public static float scale = 1f;                 // 显示缩放
        public static float dpiX = 96f, dpiY = 96f;      // 屏幕分辨率
        public static float ratex = 25.4f / 96f, ratey = 25.4f / 96f; // 每个像素的毫米数
        public static int pagewidth, pageheight;
        public static Printmode printmode = Printmode.design;
        public static int printResolutionX = 300;       // 打印机分辨率
        public static bool requireChange;                // 模板分辨率与当前不同
        private static double changeRateX = 1, changeRateY = 1;

        public static string statement2 = "";
        public static string controlTEXT = DrawingTools.Text;
        public static string controlBarCode128B = DrawingTools.Barcode128b;
        public static string controlBarCode128 = DrawingTools.Barcode128gs1;
        public static string controlQrcode = DrawingTools.Qrcode;

        public static string m1 = "", m2 = "", m3 = "", m4 = "", m5 = "", m11 = "", m12 = "", m15 = "";
        public static string m41 = "", m42 = "";
        public static bool m10;
        public static int m13;
        public static string m30 = "Templates";
        public static string m38 = "printnumber";
        public static string m39 = "39";
        public static string m43 = "43", m44 = " ", m45 = "45";
        public static string m47 = ".fpa", m48 = ".xlsx";
        public static string m49 = "49", m50 = "50", m51 = "51", m52 = "52";
        public static string m53 = "*.fpa|*.fpa";
        public static string m56 = "56", m57 = "57", m58 = " ", m59 = "59", m60 = "60";

        // 打开模板前比较模板与当前屏幕的分辨率
        public static void judgeDpi(double sourceDpiX, double sourceDpiY)
        {
            changeRateX = dpiX / sourceDpiX;
            changeRateY = dpiY / sourceDpiY;
            requireChange = sourceDpiX != dpiX || sourceDpiY != dpiY;
        }

        public static int changePixelX(int x)
        {
            return Convert.ToInt32(x * changeRateX);
        }

        public static int changePixelY(int y)
        {
            return Convert.ToInt32(y * changeRateY);
        }

        // 读取打印机的水平分辨率
        public static void getPrintResolution(string printerName)
        {
            try
            {
                PrinterSettings ps = new PrinterSettings();
                if (!string.IsNullOrEmpty(printerName)) ps.PrinterName = printerName;
                int x = ps.DefaultPageSettings.PrinterResolution.X;
                if (x > 0) printResolutionX = x;
            }
            catch (Exception) { }
        }
    }
}
