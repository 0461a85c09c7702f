// Stand-in for the program's hidden-string table. No string is decoded:
// KX0HrYNeb gives the index as text, except where the code needs a value of a given form (a file filter, a column
// name, a value other code compares with), where it gives the plainest value of that form the code beside it implies.
using System;
using System.Collections.Generic;

namespace LORNETIA
{
    internal static class vJiGl01UUJfXfNWas3
    {
        internal static class DyyVDbaRvM1YfIq9il
        {
            static readonly Dictionary<int, string> formed = new Dictionary<int, string>
            {
                { 66350, "*.xls;*.xlsx|*.xls;*.xlsx" },  // Formmain.toopendata: Excel data file
                { 18846, "*.xlsx|*.xlsx" },              // Formmain.tosave_npoi: saved with XSSF
                { 65210, "状态" },                        // the grid's status column (initMaintable)
                { 65276, "已打" },                        // the mark print_repeat writes into it
                { 38668, "新建模板" },                    // Fmguide's "new template" action (Formmain_Load)
                { 51632, "*.docx|*.docx" },              // Fmwordprint: Word template read by XWPF
                { 22240, "onlyfile" },                   // Fmwordprint.printtarget, compared in printAWrod
                { 22280, "open" },                       // the same, preview (compared in Formmain.PrintCommands)
            };

            internal static Func<int, string> KX0HrYNeb = i =>
            {
                string s;
                return formed.TryGetValue(i, out s) ? s : i.ToString();
            };
        }
    }
}
