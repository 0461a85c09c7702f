/*
 * Maps a value to a replacement by its position in two comma-separated lists. When nothing
 * matches, it falls back to a default, or to the value itself if the default is empty.
 */
using System;
using System.ComponentModel;

namespace LORNETIA
{
    [Serializable()]
    public class ConvertData
    {
       public bool isconvert;
       public string sourcedata;
       public string destdata;
       public string defaultvalue;   
        
        public ConvertData() {
            sourcedata = "";
            destdata = "";
            defaultvalue = "";
        }
        [Description("原始数据,用逗号分隔,如:1,2")]
        public string 源数据串
        {
            get {
                return sourcedata; 
            }
            set {
                sourcedata = value;
                // isconvert is true only while both lists are non-empty. Both setters recalculate
                // it, but getConvertdata does not read it.
                if (sourcedata != "" && destdata != "")
                    isconvert = true;
                else
                    isconvert = false;
            }
        }        
        [Description("转换后的数据,用逗号分隔,如:  男,女")]
        public string 目标数据串
        {
            get {
                return destdata;
            }
            set {
                destdata = value;
                if (sourcedata != "" && destdata != "")
                    isconvert = true;
                else
                    isconvert = false;
            }
        }
        [Description("没有匹配到源数据时使用缺省值,缺省值为空,返回原数据")]
        public string 缺省值
        {
            get
            {
                return defaultvalue;
            }
            set
            {
                defaultvalue = value;
            }
        }

        public override string ToString()
        {
            return sourcedata + "," + destdata + "," + defaultvalue;
        }

        /// <summary>
        /// Example: with source "1,2" and destination "男,女", data "2" matches index 1 and returns
        /// "女". Data "3" matches nothing and returns the default, or "3" itself when the default is
        /// empty. Source entries are trimmed before comparing, but data and the returned
        /// destination entry are not.
        /// </summary>
        public string getConvertdata(string data)
        {
                string[] arrsource = sourcedata.Split(',');
                string[] arrdest = destdata.Split(',');
                string def = defaultvalue;
                if(def=="")
                    def = data;
                int sourcelen = arrsource.Length;
                int destlen = arrdest.Length;
                // When the lists differ in length no lookup is attempted and the fallback is
                // returned.
                if (sourcelen == destlen)
                {
                    int pos=-1;
                    for (int i = 0; i < sourcelen; i++)
                    {
                        if (data == arrsource[i].Trim())
                        {
                            pos=i;
                            // With duplicate source entries the first match wins.
                            break;
                        }

                    }
                    if(pos!=-1)
                        return arrdest[pos];
                    return def;
                }
                else
                {
                    return def;
                }
  
        }
    }
}
