namespace LORNETIA
{
    // 矩形类及条码类保存时使用的键名
    public static class Legacy
    {
        public static readonly string rectangle = "Rectangle";
        public static readonly string printreadable = "printreadable";
        public static readonly string pageScale = "pageScale";
        public static readonly string isfill = "isfill";
        public static readonly string angle = "angle";
    }
}
