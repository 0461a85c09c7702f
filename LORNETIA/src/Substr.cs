using System;
using System.ComponentModel;

namespace LORNETIA
{
    // 取子串设置
    [Serializable]
    public class Substr
    {
        private int start;
        private int length;
        private int deletelast;
        private string separator = "";

        [Description("开始位置,从0开始;设置了分隔符时为分段序号")]
        public int 开始位置
        {
            get { return start; }
            set { start = value; }
        }

        [Description("长度,0表示不截取")]
        public int 长度
        {
            get { return length; }
            set { length = value; }
        }

        [Description("删除最后的文字个数,-1表示有内容时打印√")]
        public int 删除最后文字个数
        {
            get { return deletelast; }
            set { deletelast = value; }
        }

        [Description("按分隔符分段,开始位置为段号")]
        public string 分隔符
        {
            get { return separator; }
            set { separator = value; }
        }

        public Substr Clone()
        {
            return (Substr)MemberwiseClone();
        }

        public override string ToString()
        {
            return start + "," + length + "," + deletelast + "," + separator;
        }
    }
}
