using System;
using System.Windows.Forms;

namespace LORNETIA
{
    /// <summary>
    /// FieldSetup opened on a field definition row (todatarow, column A holds the letter) or,
    /// without a row, as the editor of the lookup tables. On OK the chosen table goes to "rule".
    /// </summary>
    public class FmSelectLookup : FieldSetup
    {
        public Button button3 { get { return Find<Button>("button3"); } }
        public Button button4 { get { return Find<Button>("button4"); } }

        private T Find<T>(string name) where T : Control
        {
            return (T)Controls.Find(name, true)[0];
        }

        protected override void OnLoad(EventArgs e)
        {
            int n = 0;
            if (todatarow != null)
            {
                foreach (char c in todatarow["A"].ToString().ToUpper())
                {
                    n = n * 26 + (c - 'A' + 1);
                }
                n--;
            }
            boxname = "txt" + Math.Max(n, 0);
            base.OnLoad(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (todatarow != null && DialogResult == DialogResult.OK)
            {
                todatarow["rule"] = Find<CheckBox>("cbxInputLookup").Checked ? Find<TextBox>("txtlookuptable").Text : "";
            }
            base.OnFormClosed(e);
        }
    }
}
