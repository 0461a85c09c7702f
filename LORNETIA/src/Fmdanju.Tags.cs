
/*
 * Two field-only classes nested in the form each pair lookuptable and copydef strings with either
 * an index or a data array.
 */
namespace LORNETIA
{
    public partial class Fmdanju : System.Windows.Forms.Form
    {
        public class Btntag
        {
            public int index;
            public string lookuptable;
            public string copydef;
        }
        public class ComboBoxtag
        {
            public string lookuptable;
            /// <summary>
            /// Starts as an empty string, whereas Btntag.copydef stays null until assigned.
            /// </summary>
            public string copydef = "";
            public string[] data;
        }
    }
}
