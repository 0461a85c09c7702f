using System;
using System.Windows.Forms;

namespace LORNETIA
{
    static class Program
    {
        /// <summary>
        /// args[0], when given, is a template to open.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Formmain(args));
        }
    }
}
