using System.Drawing.Imaging;

namespace LORNETIA
{
    public class Barcodestr
    {
        /// <summary>
        /// 0 marks a Code B character run and 1 an even-length Code C digit run.
        /// </summary>
        public int type;//0:字符1:数字
        public string str;
    }
}
