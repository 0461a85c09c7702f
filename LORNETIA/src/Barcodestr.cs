/*
 * Pairs a run's kind with its characters for the Code 128 encoders.
 */
namespace LORNETIA
{
    //用于存储字符类型和具体字符串
    public class Barcodestr
    {
        public int type;//0:字符1:数字
        public string str;
    }
}
