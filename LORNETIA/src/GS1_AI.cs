using System.Collections.Generic;

namespace LORNETIA
{
    // GS1 应用标识符表: 数据长度(定长含校验位, 变长为最大长度), 是否变长(其后需 FNC1), 是否重算校验位
    public static class GS1_AI
    {
        /// <summary>
        /// These are parallel arrays: index i in each describes the same identifier. They are
        /// filled once, in the static constructor.
        /// </summary>
        public static string[] ai;
        public static int[] datalength;
        public static bool[] variableLength;
        public static bool[] checkcodeRequired;

        // "标识符 长度 标志": f 定长, c 定长且末位为校验位, v 变长
        static readonly string[] table = {
            "00 18 c", "01 14 c", "02 14 c", "10 20 v", "11 6 f", "12 6 f", "13 6 f", "15 6 f", "16 6 f", "17 6 f",
            "20 2 f", "21 20 v", "22 20 v", "235 28 v", "240 30 v", "241 30 v", "242 6 v", "243 20 v", "250 30 v",
            "251 30 v", "253 30 v", "254 20 v", "255 25 v", "30 8 v", "37 8 v", "400 30 v", "401 30 v", "402 17 v",
            "403 30 v", "410 13 c", "411 13 c", "412 13 c", "413 13 c", "414 13 c", "415 13 c", "416 13 c", "417 13 c",
            "420 20 v", "421 12 v", "422 3 v", "423 15 v", "424 3 v", "425 15 v", "426 3 v", "427 3 v",
            "7001 13 v", "7002 30 v", "7003 10 v", "7004 4 v", "7005 12 v", "7006 6 v", "7007 12 v", "7008 3 v",
            "7009 10 v", "7010 2 v", "7020 20 v", "7021 20 v", "7022 20 v", "7023 30 v", "8001 14 v", "8002 20 v",
            "8003 30 v", "8004 30 v", "8005 6 v", "8006 18 v", "8007 34 v", "8008 12 v", "8010 30 v", "8011 12 v",
            "8012 20 v", "8013 25 v", "8017 18 v", "8018 18 v", "8019 10 v", "8020 25 v", "8110 70 v", "8111 4 v",
            "8112 70 v", "8200 70 v", "90 30 v", "91 90 v", "92 90 v", "93 90 v", "94 90 v", "95 90 v", "96 90 v",
            "97 90 v", "98 90 v", "99 90 v"
        };

        static GS1_AI()
        {
            // Hand-listed entries come first, then the generated 31nn-36nn entries, then the 39nn
            // entries. For example, 310 with d=3 adds "3103 6 f".
            List<string> list = new List<string>(table);
            // 计量标识符 31nn-36nn 为定长 6 位, 39nn 金额为变长
            foreach (int p in new int[] { 310, 311, 312, 313, 314, 315, 316, 320, 321, 322, 323, 324, 325, 326, 327,
                328, 329, 330, 331, 332, 333, 334, 335, 336, 337, 340, 341, 342, 343, 344, 345, 346, 347, 348, 349,
                350, 351, 352, 353, 354, 355, 356, 357, 360, 361, 362, 363, 364, 365, 366, 367, 368, 369 })
                for (int d = 0; d <= 5; d++) list.Add(p.ToString() + d + " 6 f");
            // This adds 40 entries: 3900-3909, 3910-3919, 3920-3929 and 3930-3939.
            for (int d = 0; d <= 9; d++)
            {
                list.Add("390" + d + " 15 v");
                list.Add("391" + d + " 18 v");
                list.Add("392" + d + " 15 v");
                list.Add("393" + d + " 18 v");
            }
            int n = list.Count;
            ai = new string[n];
            datalength = new int[n];
            variableLength = new bool[n];
            checkcodeRequired = new bool[n];
            for (int i = 0; i < n; i++)
            {
                // Every entry needs exactly three space-separated parts. A bad entry throws inside
                // the static constructor, and the first use of the class then fails with
                // TypeInitializationException.
                string[] s = list[i].Split(' ');
                ai[i] = s[0];
                datalength[i] = int.Parse(s[1]);
                variableLength[i] = s[2] == "v";
                checkcodeRequired[i] = s[2] == "c";
            }
        }

        // 返回标识符在表中的序号, 未知时返回 -1
        public static int queryAiID(string id)
        {
            // The match is an exact string match, so "1" or "010" does not find "01". If an
            // identifier were listed twice, the first index would win.
            return System.Array.IndexOf(ai, id);
        }
    }
}
