/*
 * Holds an optional character template in which each '?' is replaced by the next character of a
 * value; formatText does the substitution.
 */
using System;

namespace LORNETIA
{
    [Serializable()]
    public class Chartemplate
    {
       public bool usetemplate;
       public string prefix;//用"?"来作为占位符

       public Chartemplate()
       {
            prefix = "";
       }

       public bool 使用字符模板
        {
            get { 
                return usetemplate; 
            }
            set {
                usetemplate = value;
                // Turning the template on with an empty prefix supplies six '?' placeholders.
                if (value && prefix == "")
                    prefix = "??????";
            }
        }

       public string 字符模板
       {
            get {
                return prefix; 
            }
            set
            {
                prefix = value;
            }
        }

       /// <summary>
       /// Example: s "123456" with prefix "??-??" gives "12-34", then the unused "56" is appended,
       /// giving "12-3456". Literal characters are written only while s has characters left, so s
       /// "1" gives just "1".
       /// </summary>
       public static string formatText(string s, string prefix)
        {
            string format = prefix;
            string ret = "";
            int i = 0;
            for (int j = 0; j < format.Length; j++)
            {
                char ch = format[j];
                if (ch == '?')
                {
                    if (i < s.Length)
                        ret += s[i];
                    i++;
                }
                else
                {
                    if (i < s.Length)
                        ret += ch;
                }
            }
            if (i < s.Length)
            {
                ret += s.Substring(i);
            }
            return ret;
        }

       public override string ToString()
        {
               return prefix;
        }
    }
}
