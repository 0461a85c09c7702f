/*
 * Rewrites one row of fields, held as a string array and reached by name through Invoke. When
 * fieldlist[0] is "A1", it computes an age from fieldlist[1] and writes it to fieldlist[2]. When
 * fieldlist[0] is "A3", "A4" or "A5", it adds three months to the date held in fieldlist[3..5] and
 * writes the result to fieldlist[6..8]. The array is changed in place and returned, and null means
 * the input could not be used.
 */
using System;
using System.Reflection;

namespace Dynamicly
{
    public class UserCode : MarshalByRefObject, RemoteAccess.IRemoteInterface
    {
        /// <summary>
        /// Parameters becomes the argument list, so a caller of fun must wrap its string array as
        /// the single element, e.g. new object[] { fields }.
        /// </summary>
        public object Invoke(string strMethod, object[] Parameters)
        {
            return this.GetType().InvokeMember(strMethod,
BindingFlags.InvokeMethod,
null,
this,
Parameters);
        }
        
        #region 具体函数
        public object fun(string[] fieldlist)//返回改写后的字段内容字符串数组
        { 
            int idField_ID = 1;      //安检号 作为字段名标识 
            int idProcessField = 2;  //待转换字段位置            

            string ProcessField_ID = "A" + idField_ID;   //安检号标识

            // Needs at least three elements. A null fieldlist[1] throws outside the try blocks
            // instead of returning null.
            if (fieldlist[0] == ProcessField_ID)
            {
                //获取身份证号码
                string CardNo = fieldlist[1];

                //根据身份证号码计算年龄
                if (CardNo.Length == 18)
                {
                    try
                    {
                        // Characters 6–9, 10–11 and 12–13 are joined as year-month-day before
                        // parsing.
                        string sBirthDay = CardNo.Substring(6, 4) + "-" + CardNo.Substring(10, 2) + "-" + CardNo.Substring(12, 2);
                        // Convert.ToDateTime parses with the current culture.
                        DateTime dtstrBirthday = System.Convert.ToDateTime(sBirthDay);
                        DateTime dtNow = System.DateTime.Now;
                        // Age is whole calendar years elapsed, less one before this year's birthday.
                        int iAge = dtNow.Year - dtstrBirthday.Year;
                        // A birthday in March of year Y, checked in February of year Y+34, gives
                        // 34 and then 33.
                        if (dtNow.Date < dtstrBirthday.AddYears(iAge)) iAge--;

                        //修改数组中对应的值
                        fieldlist[idProcessField] = iAge.ToString();
                    }
                    catch
                    {
                        // An impossible month or day fails the parse and yields null rather than
                        // the array.
                        return null;
                    }

                    return fieldlist;
                }
                else if (CardNo.Length <= 10 && CardNo.Length >= 8)
                {
                    try
                    {
                        // A string of 8 to 10 characters is parsed directly as a whole date.
                        string sBirthDay = CardNo;
                        DateTime dtstrBirthday = System.Convert.ToDateTime(sBirthDay);
                        DateTime dtNow = System.DateTime.Now;
                        int iAge = dtNow.Year - dtstrBirthday.Year;
                        if (dtNow.Date < dtstrBirthday.AddYears(iAge)) iAge--;

                        //修改数组中对应的值
                        fieldlist[idProcessField] = iAge.ToString();
                    }
                    catch
                    {
                        return null;
                    }

                    return fieldlist;
                }
                else
                {
                    return null;
                }

            }
            else
            {
                // These numbers are both array indices and the suffixes of the "A" labels.
                int idField_CD = 3;      //处方编号 作为字段名标识 
                int idField_YEAR = 4;
                int idField_MONTH = 5;
                int idField_YEAR1 = 6, idField_MONTH1 = 7, idField_DAY1 = 8;

                string Field_ID = fieldlist[0];

                string ProcessField_CD = "A" + idField_CD;   //处方编号标识
                string ProcessField_YEAR = "A" + idField_YEAR;   //fu字段年份标识
                string ProcessField_MONTH = "A" + idField_MONTH;   //fu字段月份标识

                if (Field_ID == ProcessField_CD || Field_ID == ProcessField_YEAR || Field_ID == ProcessField_MONTH)
                {
                    //获取服用日期
                    string Fu_Year = fieldlist[idField_CD];
                    // Positions 3, 4 and 5 hold year, month and day in that order.
                    string Fu_Month = fieldlist[idField_YEAR];
                    string Fu_Day = fieldlist[idField_MONTH];

                    // Only empty strings are caught here, while unparseable text is caught by the
                    // try below.
                    if (Fu_Year == "" || Fu_Month == "" || Fu_Day == "")
                    {
                        return null;
                    }

                    //计算失效年月日 = 服用日期 + 3个月
                    string sFu_Date = Fu_Year + "-" + Fu_Month + "-" + Fu_Day;
                    try
                    {
                        DateTime dtstrFu_Date = System.Convert.ToDateTime(sFu_Date);
                        // AddMonths clamps to the end of the month, so the 30th of November gives
                        // the last day of February.
                        DateTime dtFu_Date3 = dtstrFu_Date.AddMonths(3);
                        // The fixed yyyy-MM-dd format keeps the offsets 0, 5 and 8 valid and
                        // zero-pads month and day.
                        string sFu_Date3 = dtFu_Date3.ToString("yyyy-MM-dd");

                        fieldlist[idField_YEAR1] = sFu_Date3.Substring(0, 4);
                        fieldlist[idField_MONTH1] = sFu_Date3.Substring(5, 2);
                        fieldlist[idField_DAY1] = sFu_Date3.Substring(8, 2);

                    }
                    catch
                    {
                        return null;
                    }

                    return fieldlist;
                }
                else
                {
                    // Unrecognised labels also return null, just as parse failures do.
                    return null;
                }
            }

        }
        #endregion

    }
}
