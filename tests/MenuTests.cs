/*
 * Checks, for several site languages, the context menu the handler builds and the pages its
 * commands open, without any right-click. OpenMenu calls OnBeforeContextMenu on a fresh MenuModel,
 * and Choose sends an entry's command to OnContextMenuCommand. Browser passes the language to
 * Form1 through the static appLanguage, so the value must be set before the form is built, and
 * each call overwrites whatever an earlier test left there. A chosen command is judged by the
 * Address it leaves on the browser.
 */
using System;
using System.Linq;
using CefSharp;
using CefSharp.WinForms;
using Xunit;

namespace BririRex.Tests
{
    public class MenuTests
    {
        private static ChromiumWebBrowser Browser(String language)
        {
            Form1.appLanguage = language;
            // Single throws unless the form's direct controls hold exactly one ChromiumWebBrowser.
            return new Form1().Controls.OfType<ChromiumWebBrowser>().Single();
        }

        private static MenuModel OpenMenu(ChromiumWebBrowser browser)
        {
            MenuModel model = new MenuModel();
            browser.MenuHandler.OnBeforeContextMenu(browser, null, null, null, model);
            return model;
        }

        private static String[] Labels(MenuModel model)
        {
            // Separators carry no label, so each one becomes "-", which lets the expected arrays
            // read like the menu.
            return model.Entries.Select(entry => entry.IsSeparator ? "-" : entry.Label).ToArray();
        }

        private static bool Choose(ChromiumWebBrowser browser, MenuModel.Entry entry)
        {
            // The returned bool is the handler's answer to whether it took the command. The stub's
            // click path discards that answer, so only these tests check it.
            return browser.MenuHandler.OnContextMenuCommand(browser, null, null, null, entry.Command, CefEventFlags.None);
        }

        [Fact]
        public void RussianMenuLoadsRussianPages()
        {
            ChromiumWebBrowser browser = Browser("ru");
            Assert.Equal("https://broker.example/ru", browser.Address);

            MenuModel model = OpenMenu(browser);
            Assert.Equal(new[] { "Торговля", "Демо", "-", "Финансы", "Профиль", "Помощь", "-", "Выход" }, Labels(model));
            // Index 2 is a separator and takes an index of its own, so Finance, Profile and Help,
            // the entries that own submenus, sit at 3, 4 and 5.
            Assert.Equal(new[] { "Пополнение баланса", "Вывод средств", "История" }, Labels(model.Entries[3].SubMenu));
            Assert.Equal(new[] { "Торговый профиль", "Профиль", "История торговли на Реальном счете", "История торговли на Демо счете" }, Labels(model.Entries[4].SubMenu));
            Assert.Equal(new[] { "Обращения в поддержку", "Частые вопросы", "Торговые стратегии" }, Labels(model.Entries[5].SubMenu));

            Assert.True(Choose(browser, model.Entries[3].SubMenu.Entries[0]));
            Assert.Equal("https://broker.example/ru/cabinet/deposit-step-1/", browser.Address);
            Assert.True(Choose(browser, model.Entries[4].SubMenu.Entries[1]));
            Assert.Equal("https://broker.example/ru/cabinet/profile/", browser.Address);
            Assert.True(Choose(browser, model.Entries[5].SubMenu.Entries[1]));
            Assert.Equal("https://broker.example/ru/cabinet/faq/", browser.Address);
        }

        /// <summary>
        /// For "en" and null the language part is empty, so the expected trading address keeps two
        /// slashes after the host. An unknown code such as "xx" stays in the URL, yet the labels
        /// still fall back to English.
        /// </summary>
        [Theory]
        [InlineData("en", "https://broker.example/", "https://broker.example//cabinet/high-low")]
        [InlineData("xx", "https://broker.example/xx", "https://broker.example/xx/cabinet/high-low")]
        [InlineData(null, "https://broker.example/", "https://broker.example//cabinet/high-low")]
        public void OtherLanguagesFallBackToEnglishLabels(String language, String start, String trading)
        {
            ChromiumWebBrowser browser = Browser(language);
            Assert.Equal(start, browser.Address);

            MenuModel model = OpenMenu(browser);
            Assert.Equal(new[] { "Trading", "Demo", "-", "Finance", "Profile", "Help", "-", "Exit" }, Labels(model));

            Assert.True(Choose(browser, model.Entries[0]));
            Assert.Equal(trading, browser.Address);
        }

        [Theory]
        [InlineData("es", "Ayuda", "Estrategias de trading", "Salir")]
        [InlineData("pt", "Ajuda", "Estratégias de trading", "Sair")]
        [InlineData("ar", "مساعدة", "استراتيجيات التداول", "إنهاء")]
        public void LabelsAreInTheChosenLanguage(String language, String help, String strategies, String exit)
        {
            MenuModel model = OpenMenu(Browser(language));

            // Entry 5 is the Help header, its third item is the strategies page, and entry 7
            // follows the second separator as Exit.
            Assert.Equal(help, model.Entries[5].Label);
            Assert.Equal(strategies, model.Entries[5].SubMenu.Entries[2].Label);
            Assert.Equal(exit, model.Entries[7].Label);
        }

        [Fact]
        public void SubmenuHeaderIsNotHandled()
        {
            ChromiumWebBrowser browser = Browser("ru");
            MenuModel model = OpenMenu(browser);

            // Entries[3] is the Finance submenu header. Choosing its command must return false and
            // leave the start address unchanged.
            Assert.False(Choose(browser, model.Entries[3]));
            Assert.Equal("https://broker.example/ru", browser.Address);
        }
    }
}
