using System;
using System.Windows.Forms;

namespace BririRex
{
    static class Program
    {
        /// <summary>
        /// The optional first argument is the site's language code.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            if (args.Length > 0) Form1.appLanguage = args[0];

            Application.EnableVisualStyles();
            Application.Run(new Form1());
        }
    }
}
