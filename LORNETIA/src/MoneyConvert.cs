using System;
using System.Globalization;
using System.Text;
using System.Windows.Forms;

namespace LORNETIA
{
    /// <summary>
    /// Chinese capital money, number and date text for the DrawText formats, and the filling of
    /// "[字段:A]" / "[A]" expressions from a data row.
    /// </summary>
    public static class MoneyConvert
    {
        private const string Digits = "零壹贰叁肆伍陆柒捌玖";
        private const string SmallDigits = "〇一二三四五六七八九";
        private static readonly string[] Units = { "", "拾", "佰", "仟" };

        private static decimal ToNumber(string text)
        {
            string s = text.Trim().Replace(",", "").Replace("￥", "").Replace("¥", "");
            return decimal.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        // Reads a whole number with units: 100100 gives 壹拾万零壹佰.
        private static string ReadInteger(string s)
        {
            s = s.TrimStart('0');
            if (s == "")
            {
                return "零";
            }
            StringBuilder sb = new StringBuilder();
            bool zero = false;
            int n = s.Length;
            for (int i = 0; i < n; i++)
            {
                int p = n - 1 - i;
                int d = s[i] - '0';
                if (d == 0)
                {
                    zero = true;
                }
                else
                {
                    if (zero)
                    {
                        sb.Append('零');
                    }
                    zero = false;
                    sb.Append(Digits[d]).Append(Units[p % 4]);
                }
                if (p > 0 && p % 4 == 0)
                {
                    bool groupUsed = s.Substring(Math.Max(0, i - 3), Math.Min(4, i + 1)).Trim('0') != "";
                    if ((p / 4) % 2 == 1 && groupUsed)
                    {
                        sb.Append('万');
                        zero = false;
                    }
                    else if ((p / 4) % 2 == 0 && (groupUsed || s.Substring(0, i + 1).Trim('0') != ""))
                    {
                        sb.Append('亿');
                        zero = groupUsed ? false : zero;
                    }
                }
            }
            return sb.ToString();
        }

        private static string Money(string text, bool cheque)
        {
            decimal v = Math.Round(ToNumber(text), 2, MidpointRounding.AwayFromZero);
            StringBuilder sb = new StringBuilder(v < 0 ? "负" : "");
            v = Math.Abs(v);
            string yuan = decimal.Truncate(v).ToString(CultureInfo.InvariantCulture);
            int cents = (int)((v - decimal.Truncate(v)) * 100);
            int jiao = cents / 10, fen = cents % 10;
            bool hasYuan = yuan != "0";
            if (hasYuan)
            {
                sb.Append(ReadInteger(yuan)).Append('元');
            }
            if (cents == 0)
            {
                return sb.Append(hasYuan ? "整" : "零元整").ToString();
            }
            if (jiao > 0)
            {
                // A cheque writes 零 after 元 when the units digit of the yuan is 0.
                if (cheque && hasYuan && yuan.EndsWith("0"))
                {
                    sb.Append('零');
                }
                sb.Append(Digits[jiao]).Append('角');
            }
            else if (hasYuan)
            {
                sb.Append('零');
            }
            if (fen > 0)
            {
                sb.Append(Digits[fen]).Append('分');
            }
            else if (cheque)
            {
                sb.Append('整');
            }
            return sb.ToString();
        }

        private static string EachDigit(string text, bool keepOthers)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in text.Trim())
            {
                if (c >= '0' && c <= '9')
                {
                    sb.Append(Digits[c - '0']);
                }
                else if (keepOthers)
                {
                    sb.Append(c == '.' ? "点" : c == '-' ? "负" : c.ToString());
                }
            }
            return sb.ToString();
        }

        // A date given as yyyyMMdd or as a spreadsheet date number.
        private static DateTime ToDate(string text)
        {
            string s = text.Trim();
            DateTime d;
            if (DateTime.TryParseExact(s, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out d))
            {
                return d;
            }
            double n;
            if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out n))
            {
                return DateTime.FromOADate(n);
            }
            return Convert.ToDateTime(s);
        }

        /// <summary>Capital money: 1234.5 gives 壹仟贰佰叁拾肆元伍角, 100 gives 壹佰元整.</summary>
        public static string GetUpper(string text)
        {
            return Money(text, false);
        }

        /// <summary>Cheque amount: 1680.3 gives 壹仟陆佰捌拾元零叁角整.</summary>
        public static string CheckUpperMoney(string text)
        {
            return Money(text, true);
        }

        /// <summary>Capital number without money units: 123.45 gives 壹佰贰拾叁点肆伍.</summary>
        public static string GetUpperNoYuan(string text)
        {
            decimal v = ToNumber(text);
            string s = Math.Abs(v).ToString(CultureInfo.InvariantCulture);
            int dot = s.IndexOf('.');
            string result = ReadInteger(dot < 0 ? s : s.Substring(0, dot));
            if (dot >= 0 && s.Substring(dot + 1).TrimEnd('0') != "")
            {
                result += "点" + EachDigit(s.Substring(dot + 1).TrimEnd('0'), false);
            }
            return (v < 0 ? "负" : "") + result;
        }

        /// <summary>Digits only, each in capitals, for boxes with printed units: 120.5 gives 壹贰零伍.</summary>
        public static string GetUpperNoUnit(string text)
        {
            return EachDigit(text, false);
        }

        /// <summary>Each digit in capitals, the rest kept: 120.5 gives 壹贰零点伍.</summary>
        public static string GetUpperNumber(string text)
        {
            return EachDigit(text, true);
        }

        /// <summary>Every digit of the amount down to fen, in capitals: 120.5 gives 壹贰零伍零.</summary>
        public static string GetUpperNoUnitAll(string text)
        {
            decimal v = Math.Round(Math.Abs(ToNumber(text)), 2, MidpointRounding.AwayFromZero);
            return EachDigit(v.ToString("0.00", CultureInfo.InvariantCulture), false);
        }

        /// <summary>Cheque date: 20240115 gives 贰零贰肆年零壹月壹拾伍日.</summary>
        public static string GetUpperDate(string text)
        {
            DateTime d = ToDate(text);
            string month = d.Month < 10 ? Digits[d.Month].ToString() : "壹拾" + (d.Month > 10 ? Digits[d.Month - 10].ToString() : "");
            if (d.Month <= 2 || d.Month == 10)
            {
                month = "零" + month;
            }
            string day = (d.Day >= 10 ? Digits[d.Day / 10] + "拾" : "") + (d.Day % 10 > 0 ? Digits[d.Day % 10].ToString() : "");
            if (d.Day < 10 || d.Day % 10 == 0)
            {
                day = "零" + day;
            }
            return EachDigit(d.Year.ToString(), false) + "年" + month + "月" + day + "日";
        }

        /// <summary>Date in Chinese numerals: 20240315 gives 二〇二四年三月十五日.</summary>
        public static string GetBirthdayDate(string text)
        {
            DateTime d = ToDate(text);
            StringBuilder year = new StringBuilder();
            foreach (char c in d.Year.ToString())
            {
                year.Append(SmallDigits[c - '0']);
            }
            return year + "年" + SmallNumber(d.Month) + "月" + SmallNumber(d.Day) + "日";
        }

        private static string SmallNumber(int n)
        {
            string tens = n < 10 ? "" : (n < 20 ? "十" : SmallDigits[n / 10] + "十");
            return tens + (n % 10 > 0 ? SmallDigits[n % 10].ToString() : "");
        }

        // Column letters as the designer lists them: A is 0, Z is 25, AA is 26.
        private static int ColumnIndex(string name)
        {
            foreach (char c in name)
            {
                if (c < 'A' || c > 'Z')
                {
                    return -1;
                }
            }
            if (name.Length == 1)
            {
                return name[0] - 'A';
            }
            if (name.Length == 2)
            {
                return (name[0] - 'A' + 1) * 26 + (name[1] - 'A');
            }
            return -1;
        }

        /// <summary>
        /// Replaces each "[字段:X]" or "[X]" (X a column letter) with the row's cell text; other
        /// brackets stay as written. With no row, or no such cell, a field gives "".
        /// </summary>
        public static string getMixfieldValue(DataGridViewRow row, string mixfield)
        {
            StringBuilder sb = new StringBuilder();
            int i = 0;
            while (i < mixfield.Length)
            {
                int open = mixfield.IndexOf('[', i);
                int close = open < 0 ? -1 : mixfield.IndexOf(']', open + 1);
                if (close < 0)
                {
                    sb.Append(mixfield, i, mixfield.Length - i);
                    break;
                }
                sb.Append(mixfield, i, open - i);
                string name = mixfield.Substring(open + 1, close - open - 1);
                if (name.StartsWith("字段:") || name.StartsWith("字段："))
                {
                    name = name.Substring(3);
                }
                int col = ColumnIndex(name.Trim());
                if (col < 0)
                {
                    sb.Append(mixfield, open, close - open + 1);
                }
                else if (row != null && col < row.Cells.Count && row.Cells[col].Value != null)
                {
                    sb.Append(row.Cells[col].Value.ToString());
                }
                i = close + 1;
            }
            return sb.ToString();
        }
    }
}
