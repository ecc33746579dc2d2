/*
 * Sizes the window to 1280 by 800 and fills it with a browser opened at the site path for
 * appLanguage, with a custom context menu handler.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CefSharp.WinForms;

namespace BririRex
{
    public class Form1 : Form
    {
        public static String appLanguage;

        public Form1()
        {
            String lng = appLanguage;

            if (lng == "en") lng = "";

            ClientSize = new Size(1280, 800);
            ChromiumWebBrowser browser = new ChromiumWebBrowser("https://broker.example/" + lng);
            browser.Dock = DockStyle.Fill;
            browser.MenuHandler = new CustomMenuHandler();
            Controls.Add(browser);
        }
    }
}
