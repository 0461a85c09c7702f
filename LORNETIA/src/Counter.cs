/*
 * Keeps a page-driven counter and renders its value as text. Setting Curpage derives curvalue from
 * the initial value, the increment and how many pages share one value, and setcurrentvalue turns
 * curvalue into curvaluestr. Setters for the initial value, format length, prefix and digit set
 * re-render the string at once. Those for the increment and pages-per-step only store their value,
 * so Curpage must be set again for them to take effect.
 */
using System;

namespace LORNETIA
{
    [Serializable]
    public class Counter
    {

        public int initialvalue = 1;//计数器初始值
        public int increment = 1;//计数器增量
        public int everypage = 1;//几页递增
        public int curpage = 1;//当前页
        public bool iscounter = false;//是否计数器设置有效

        public string prefix = "";//前缀

        public int curvalue = 1;   //取得当前计数器值
        public string curvaluestr;//输出的计数器字符串值
        public bool independent = true;// 独立计数  ,计数器值是否是独立标识符数据(GS1-128条码有多个标识符时区分)

        public int pos = 1;//插入到其他文本的位置 0 在最后面, -1 最前面

        public int formatlen = 0;//数字格式化时占位数,0为不格式化


        public string initialvalueField = "";//计数器初始值字段
        public string incrementField = "";//计数器递增量字段


        //进制设置  16: 0123456789ABCDEF
        public string carrybit ="";

        
        /// <summary>
        /// Pages are grouped in runs of everypage. With initial 1, increment 1 and everypage 3,
        /// pages 1 to 3 give 1 and page 4 gives 2, because a page that ends a run (3 % 3 == 0) is
        /// pulled back into that run. An everypage of 0 throws DivideByZeroException.
        /// </summary>
        public int Curpage
        {
            set {
                curpage = value;
                int nn = this.curpage / everypage;
                if (this.curpage % everypage == 0)
                {
                    nn--;
                }
                this.curvalue = this.initialvalue + nn * this.increment;
                setcurrentvalue();
            }
        }
        public bool 是否计数器
        {
            get { return iscounter; }
            set { this.iscounter = value; }
        }

        public int 初始值
        {
            get { return initialvalue; }
            // Also resets curvalue to the new start, so the text shows the start value until
            // Curpage is set again.
            set {
                initialvalue = value;
                curvalue = value;
                setcurrentvalue();
            }
        }
        
        [System.ComponentModel.Description("指计数器初始值所在字段名称,如 A")]
        public string 初始值字段 {
            get {
                return initialvalueField;

            }
            // Uppercases the input and keeps it only if every character lies from 'A' through '['.
            // Otherwise the old value stays and no error is raised. An empty string passes and
            // clears the field.
            set {
                string v = value.ToUpper();
                for (int m = 0; m < v.Length; m++)
                {
                    if (v[m] < 'A' || v[m] > '[')
                    {
                        return;
                    }
                }
                
                this.initialvalueField = v;
            
            }
        }

        
        public int 递增值 {
            get { return increment; }
            set { this.increment = value; }
        }
        
        [System.ComponentModel.Description("指计数器递增值所在字段名称,如 A")]
        public string 递增值字段
        {
            get {
                return incrementField;

            }
            // Same check as 初始值字段: letters are stored uppercase, and anything outside the range is
            // ignored.
            set
            {
                string v = value.ToUpper();
                for (int m = 0; m < v.Length; m++)
                {
                    if (v[m] < 'A' || v[m] > '[')
                    {
                        return;
                    }
                }
                
                this.incrementField = v ;

            }
        }

        public int 每几页更新
        {
            get { return everypage; }
            set { everypage = value; }
        }

        [System.ComponentModel.Description("指计数器值插入到其他文本的位置,0 在最后面, -1 最前面,n 第n个位置")]
        public int 插入位置
        {
            get { return pos; }
            set { pos = value; }
        }



        public int 格式化长度
        {
            get { return formatlen; }//格式化长度

            set {
                formatlen = value;
                setcurrentvalue();
            }
        }
        public string 前缀
        {
            get { return prefix; }

            set
            {
                prefix = value;
                setcurrentvalue();
            }
        }

      
        /// <summary>
        /// With no digit set, formats curvalue in decimal after the prefix. For example, prefix
        /// "No.", formatlen 4 and curvalue 7 give "No.0007", and formatlen 0 gives no padding.
        /// </summary>
        void setcurrentvalue()
        {

            if (this.carrybit == null || this.carrybit == "")
            {
                string f = "{0:D" + formatlen.ToString() + "}";
                this.curvaluestr = prefix + string.Format(f, curvalue);
                return;
            }
            // Otherwise converts curvalue to the base given by the length of carrybit, taking
            // digits from it by index. With "0123456789ABCDEF" and 255, 255 % 16 = 15 gives "F"
            // and 255 / 16 = 15 leaves the lead digit "F", so the result is "FF".
            string result = "";
            int doc = carrybit.Length;
            int number = curvalue;

            while (number >= doc)
            {
                result = carrybit[number % doc] + result;
                number = number / doc;
            }
            // A negative curvalue skips both digit steps and leaves only the padding.
            if (number >= 0)
            {
                result = carrybit[number] + result;
            }

          
            // Pads with the character '0' up to formatlen, whatever carrybit's first digit is, and
            // this path builds curvaluestr without the prefix.
            while (result.Length < formatlen)
            {
                result = "0" + result;
            }
            this.curvaluestr = result;
            

        }

        [System.ComponentModel.Description("指计数器值采用非10进制时设置,16进制设为:0123456789ABCEDF")]
        public string 进制参数 {
            get { return this.carrybit; }
            set
            {
                this.carrybit = value;
               
                setcurrentvalue();
            
            }
        }

        
        [System.ComponentModel.Description("指计数器值是否是独立标识符数据(GS1-128条码有多个标识符时区分)")]
        public bool 独立标识符数据 {
            set { this.independent = value; }
            get {
                return independent;
            }
        }

        /// <summary>
        /// Gives the initial value, increment and pages per step joined by semicolons, e.g. "1;1;1"
        /// for the defaults.
        /// </summary>
        public override string ToString()
        {
            return this.initialvalue.ToString() + ";" + this.increment.ToString() + ";" + this.everypage.ToString();
        }
    }
}
