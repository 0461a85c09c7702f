namespace LORNETIA
{
    //用于存储字符类型和具体字符串
    class Barcodestr
    {
        public int type;
        public string str;
    }    
}
