namespace LORNETIA
{
    // 各绘图类“类别”属性返回的名称
    public static class DrawingTools
    {
        /// <summary>
        /// These names are what 类别 returns and what GetCategoryName maps to, so both must stay in
        /// step.
        /// </summary>
        public const string Text = "文本";
        public const string Image = "图片";
        public const string Rectangle = "方框";
        public const string RoundRectangle = "圆角矩形";
        public const string HLine = "水平线";
        public const string VLine = "垂直线";
        public const string Line = "直线";
        public const string Grid = "grid";
        public const string Seal = "合成印章";
        public const string DetailBand = "明细区域";
        public const string Barcode128b = "条形码";
        public const string Barcode39 = "Barcode39";
        public const string Barcode93 = "条码93";
        public const string BarcodeEAN = "条码";
        public const string BarcodeUPC = "BarcodeUPC";
        public const string Barcodeitf14 = "ITF14";
        public const string Barcode128gs1 = "BarcodeGS1_128";
        public const string Qrcode = "二维码";
        /// <summary>
        /// These are static readonly and computed at type initialization, so unlike the constants
        /// above they cannot be switch case labels.
        /// </summary>
        public static readonly string Pdf417 = HZ.Cs[63];
        public static readonly string Combine = DSRCommon.getDesPwd("TextBox");
        public static readonly string Ellipse = DSRCommon.getDesPwd("Ellipse");
    }
}
