/*
 * Builds a custom right-click menu for a CefSharp WinForms browser and turns each chosen entry
 * into a page load or a process exit. Each time a menu opens, OnBeforeContextMenu calls Translate
 * to fill the label fields from Form1.appLanguage, then adds top-level items and three submenus to
 * the model. When the user picks an entry, OnContextMenuCommand maps its numeric command id to a
 * path, prepends the base address and a language segment, and loads the result into the same
 * browser. The label fields are shared instance state, so Translate has to run before any label is
 * read.
 */
using System;
using CefSharp;
using CefSharp.WinForms;

namespace BririRex
{
    /// <summary>
    /// Registered as the browser's context-menu handler. CEF calls OnBeforeContextMenu first, then
    /// RunContextMenu, then OnContextMenuCommand when an item is chosen, and OnContextMenuDismissed
    /// when the menu closes.
    /// </summary>
    public class CustomMenuHandler : IContextMenuHandler
    {
        /// <summary>
        /// Menu labels for the current language. They start as null and only Translate fills them,
        /// so reading them before Translate has run would hand null labels to the model.
        /// </summary>
        private string CM_TRADING;
        private string CM_DEMO;
        private string CM_FINANCES;
        private string CM_DEPOSIT;
        private string CM_WITHDRAWAL;
        private string CM_HISTORY;
        private string CM_PROFILE_HEADER;
        private string CM_TRADING_PROFILE;
        private string CM_PROFILE;
        private string CM_LIVE_TRADING_HISTORY;
        private string CM_DEMO_TRADING_HISTORY;
        private string CM_HELP;
        private string CM_SUPPORT_REQUESTS;
        private string CM_FAQ;
        private string CM_LIVECHAT;
        private string CM_SIMPLE_GUIDE;
        private string CM_TRADING_STRATEGIES;
        private string CM_EXIT;

        //menu commands
        const int cmdDummy = 1;
        /// <summary>
        /// Command ids tie each menu item to its case in OnContextMenuCommand. A value only has to
        /// be distinct among the items and match its case, so values such as 70 and 150 can sit
        /// outside the running sequence.
        /// </summary>
        const int cmdTrading = 2;
        const int cmdDemo = 3;
        const int cmdDeposit = 4;
        const int cmdWithDrawal = 5;
        const int cmdHistory = 6;
        const int cmdTradingProfile = 70;
        const int cmdProfile = 7;
        const int cmdLiveHistory = 8;
        const int cmdDemoHistory = 9;
        const int cmdTradersRanking = 10;
        const int cmdWatchList = 11;
        const int cmdCopyList = 12;
        const int cmdSupportRequests = 13;
        const int cmdFAQ = 14;
        const int cmdLiveChat = 15;
        const int cmdTradingStrategies = 150;
        const int cmdExit = 16;

        /// <summary>
        /// Rebuilds the whole menu on every opening. A change to Form1.appLanguage therefore shows
        /// up the next time the menu is opened, with no cached model to refresh.
        /// </summary>
        public void OnBeforeContextMenu(IWebBrowser browserControl, IBrowser browser, IFrame frame, IContextMenuParams parameters, IMenuModel model)
        {
            // Clearing first drops Chromium's default entries and anything already in the model,
            // so the menu holds only the items added below.
            model.Clear();

            // Must run before any AddItem call, because each label is read from its field at the
            // moment the item is added.
            Translate();

            // The top-level order fixes the indices used by GetSubMenuAt: Trading is 0, Demo 1,
            // the separator 2, and the three submenus 3, 4 and 5. Inserting or removing a
            // top-level entry above them shifts these indices, and the items below would then go
            // into the wrong submenu.
            model.AddItem((CefMenuCommand)cmdTrading, CM_TRADING);
            model.AddItem((CefMenuCommand)cmdDemo, CM_DEMO);
            model.AddSeparator();
            
            // All three submenu headers share cmdDummy, which is 1. A header only opens its
            // submenu, and OnContextMenuCommand has no case for that id, so it falls through to
            // return false.
            model.AddSubMenu((CefMenuCommand)cmdDummy, CM_FINANCES);
            // Index 3 is the Finances submenu just added, after two items and one separator. Each
            // line looks the submenu up again by position instead of keeping a reference to it.
            model.GetSubMenuAt(3).AddItem((CefMenuCommand)cmdDeposit, CM_DEPOSIT);
            model.GetSubMenuAt(3).AddItem((CefMenuCommand)cmdWithDrawal, CM_WITHDRAWAL);
            model.GetSubMenuAt(3).AddItem((CefMenuCommand)cmdHistory, CM_HISTORY);

            // The Profile submenu lands at index 4, directly after Finances. Its items include
            // cmdTradingProfile (70) and cmdProfile (7), each of which must match its case in
            // OnContextMenuCommand.
            model.AddSubMenu((CefMenuCommand)cmdDummy, CM_PROFILE_HEADER);
            model.GetSubMenuAt(4).AddItem((CefMenuCommand)cmdTradingProfile, CM_TRADING_PROFILE);
            model.GetSubMenuAt(4).AddItem((CefMenuCommand)cmdProfile, CM_PROFILE);
            model.GetSubMenuAt(4).AddItem((CefMenuCommand)cmdLiveHistory, CM_LIVE_TRADING_HISTORY);
            model.GetSubMenuAt(4).AddItem((CefMenuCommand)cmdDemoHistory, CM_DEMO_TRADING_HISTORY);

            // The Help submenu lands at index 5. cmdTradingStrategies (150) is added here and must
            // stay paired with its case below.
            model.AddSubMenu((CefMenuCommand)cmdDummy, CM_HELP);
            model.GetSubMenuAt(5).AddItem((CefMenuCommand)cmdSupportRequests, CM_SUPPORT_REQUESTS);
            model.GetSubMenuAt(5).AddItem((CefMenuCommand)cmdFAQ, CM_FAQ);
            model.GetSubMenuAt(5).AddItem((CefMenuCommand)cmdTradingStrategies, CM_TRADING_STRATEGIES);
            // The closing separator and Exit are added last, so they come after every indexed
            // submenu and leave indices 3 to 5 undisturbed.
            model.AddSeparator();
            model.AddItem((CefMenuCommand)cmdExit, CM_EXIT);

        }

        /// <summary>
        /// Base address that starts every loaded route. The language segment and then a path
        /// beginning with a slash are joined onto it by plain string concatenation.
        /// </summary>
        String DOMAIN = "https://broker.example/";
        /// <summary>
        /// Returns true after loading a page for the chosen id, which tells CEF the command is
        /// handled. A false result leaves the command to CEF's default handling.
        /// </summary>
        public bool OnContextMenuCommand(IWebBrowser browserControl, IBrowser browser, IFrame frame, IContextMenuParams parameters, CefMenuCommand commandId, CefEventFlags eventFlags)
        {
            // The direct cast throws InvalidCastException if this handler is attached to a browser
            // control of another type, because Load is called on ChromiumWebBrowser.
            ChromiumWebBrowser CB = (ChromiumWebBrowser)browserControl;

            // Read when the item is clicked, not when the menu is built, so the URL follows the
            // language setting at the moment of the click.
            String lng = Form1.appLanguage;

            // English is served without a language segment. For example, "ru" gives the base, then
            // ru, then /cabinet/high-low, while "en" gives the base followed directly by
            // /cabinet/high-low. Any other value, including a code that Translate does not know,
            // is used unchanged as the segment. A null value concatenates as empty, the same as
            // English.
            if (lng == "en") lng = "";


            // Each handled case loads its route into the same browser that showed the menu and
            // returns true at once, so no case falls through to another.
            switch(commandId)
            {
                case (CefMenuCommand)cmdTrading: 
                    CB.Load(DOMAIN + lng + "/cabinet/high-low");
                    return true;
                case (CefMenuCommand)cmdDemo:
                    CB.Load(DOMAIN + lng + "/cabinet/demo-60-seconds/?try-demo=1");
                    return true;
                case (CefMenuCommand)cmdDeposit:
                    CB.Load(DOMAIN + lng + "/cabinet/deposit-step-1/");
                    return true;
                case (CefMenuCommand)cmdWithDrawal:
                    CB.Load(DOMAIN + lng + "/cabinet/withdrawal/");
                    return true;
                case (CefMenuCommand)cmdHistory:
                    CB.Load(DOMAIN + lng + "/cabinet/balance-history/");
                    return true;
                // The id here is 70, not 7. This case and the AddItem call in the Profile submenu
                // must keep using the same constant, or picking the item would do nothing.
                case (CefMenuCommand)cmdTradingProfile:
                    CB.Load(DOMAIN + lng + "/cabinet/trading-profile/");
                    return true;
                case (CefMenuCommand)cmdProfile:
                    CB.Load(DOMAIN + lng + "/cabinet/profile/");
                    return true;
                case (CefMenuCommand)cmdLiveHistory:
                    CB.Load(DOMAIN + lng + "/cabinet/trading-history/");
                    return true;
                case (CefMenuCommand)cmdDemoHistory:
                    CB.Load(DOMAIN + lng + "/cabinet/demo-trading-history/");
                    return true;
                case (CefMenuCommand)cmdTradersRanking:
                    CB.Load(DOMAIN + lng + "/cabinet/ranking/");
                    return true;
                case (CefMenuCommand)cmdWatchList:
                    CB.Load(DOMAIN + lng + "/cabinet/social-trading/watch-list");
                    return true;
                case (CefMenuCommand)cmdCopyList:
                    CB.Load(DOMAIN + lng + "/cabinet/social-trading/copy-list");
                    return true;
                case (CefMenuCommand)cmdSupportRequests:
                    CB.Load(DOMAIN + lng + "/cabinet/support/");
                    return true;
                case (CefMenuCommand)cmdFAQ:
                    CB.Load(DOMAIN + lng + "/cabinet/faq/");
                    return true;
                // The id here is 150. It is matched only through the constant, so renumbering it
                // stays safe as long as the AddItem call in the Help submenu uses the same name.
                case (CefMenuCommand)cmdTradingStrategies:
                    CB.Load(DOMAIN + lng + "/cabinet/trading-strategies/");
                    return true;
                // Ends the process with exit code 0 directly, rather than through the form's
                // normal close path.
                case (CefMenuCommand)cmdExit:
                    Environment.Exit(0);
                    return false;
            }
            // Ids with no case, such as the submenu headers' cmdDummy, reach this point and are
            // reported as not handled.
            return false;
        }

        /// <summary>
        /// Sets the label fields from Form1.appLanguage. Matching is exact and case-sensitive, so
        /// "RU" or "ru-RU" gets the English labels from the default branch.
        /// </summary>
        private void Translate()
        {
            // A null language also goes to the default branch, because a switch on a null string
            // matches no case label.
            switch (Form1.appLanguage)
            {
                // Each branch assigns the same set of label fields, so switching languages fully
                // replaces the previous language's labels. A new language needs its own case that
                // assigns all of these fields, or it keeps labels left over from the last call.
                case "ru":
                    CM_TRADING = "Торговля";
                    CM_DEMO = "Демо";
                    CM_FINANCES = "Финансы";
                    CM_DEPOSIT = "Пополнение баланса";
                    CM_WITHDRAWAL = "Вывод средств";
                    CM_HISTORY = "История";
                    CM_PROFILE_HEADER = "Профиль";
                    CM_TRADING_PROFILE = "Торговый профиль";
                    CM_PROFILE = "Профиль";
                    CM_LIVE_TRADING_HISTORY = "История торговли на Реальном счете";
                    CM_DEMO_TRADING_HISTORY = "История торговли на Демо счете";
                    CM_HELP = "Помощь";
                    CM_SUPPORT_REQUESTS = "Обращения в поддержку";
                    CM_FAQ = "Частые вопросы";
                    CM_LIVECHAT = "LiveChat";
                    CM_TRADING_STRATEGIES = "Торговые стратегии";
                    CM_EXIT = "Выход";
                    break;
                case "tr":
                    CM_TRADING = "İşlem";
                    CM_DEMO = "Demo";
                    CM_FINANCES = "Finans";
                    CM_DEPOSIT = "Para Yatırma";
                    CM_WITHDRAWAL = "Para Çekme";
                    CM_HISTORY = "Kayıtlar";
                    CM_PROFILE_HEADER = "Profil";
                    CM_TRADING_PROFILE = "İşlem profili";
                    CM_PROFILE = "Profil";
                    CM_LIVE_TRADING_HISTORY = "Canlı İşlem Geçmişi";
                    CM_DEMO_TRADING_HISTORY = "Demo İşlem Geçmişi";
                    CM_HELP = "Yardım";
                    CM_SUPPORT_REQUESTS = "Destek talepleri";
                    CM_FAQ = "SSS";
                    CM_LIVECHAT = "CanlıSohbet";
                    CM_TRADING_STRATEGIES = "İşlem stratejileri";
                    CM_EXIT = "Çıkış";
                    break;
                case "fr":
                    CM_TRADING = "Trading";
                    CM_DEMO = "Démo";
                    CM_FINANCES = "Finances";
                    CM_DEPOSIT = "Alimenter";
                    CM_WITHDRAWAL = "Retrait de fonds";
                    CM_HISTORY = "Historique";
                    CM_PROFILE_HEADER = "Profil";
                    CM_TRADING_PROFILE = "Profil de transactions";
                    CM_PROFILE = "Profil";
                    CM_LIVE_TRADING_HISTORY = "Historique de mises réelles";
                    CM_DEMO_TRADING_HISTORY = "Historique de mises démo";
                    CM_HELP = "Assistance";
                    CM_SUPPORT_REQUESTS = "Demandes d'assistance";
                    CM_FAQ = "Foire aux questions";
                    CM_LIVECHAT = "LiveChat";
                    CM_TRADING_STRATEGIES = "Stratégies de transactions";
                    CM_EXIT = "Sortie";
                    break;
                case "pt":
                    CM_TRADING = "Trading";
                    CM_DEMO = "Demo";
                    CM_FINANCES = "Finance";
                    CM_DEPOSIT = "Deposit";
                    CM_WITHDRAWAL = "Withdrawal";
                    CM_HISTORY = "History";
                    CM_PROFILE_HEADER = "Perfil";
                    CM_TRADING_PROFILE = "Perfil de trading";
                    CM_PROFILE = "Perfil";
                    CM_LIVE_TRADING_HISTORY = "Histórico de operações na conta Real";
                    CM_DEMO_TRADING_HISTORY = "Histórico de operações na conta Demo";
                    CM_HELP = "Ajuda";
                    CM_SUPPORT_REQUESTS = "Pedidos para o Serviço de Apoio ao Cliente";
                    CM_FAQ = "Perguntas frequentes";
                    CM_LIVECHAT = "LiveChat";
                    CM_TRADING_STRATEGIES = "Estratégias de trading";
                    CM_EXIT = "Sair";
                    break;
                case "es":
                    CM_TRADING = "Trading";
                    CM_DEMO = "Demo";
                    CM_FINANCES = "Finance";
                    CM_DEPOSIT = "Depósito";
                    CM_WITHDRAWAL = "Retiro";
                    CM_HISTORY = "History";
                    CM_PROFILE_HEADER = "Perfil";
                    CM_TRADING_PROFILE = "Perfil de trading";
                    CM_PROFILE = "Perfil";
                    CM_LIVE_TRADING_HISTORY = "Historial de trading real";
                    CM_DEMO_TRADING_HISTORY = "Historial de trading demo";
                    CM_HELP = "Ayuda";
                    CM_SUPPORT_REQUESTS = "Peticiones de soporte";
                    CM_FAQ = "FAQ";
                    CM_LIVECHAT = "LiveChat";
                    CM_TRADING_STRATEGIES = "Estrategias de trading";
                    CM_EXIT = "Salir";
                    break;
                case "pl":
                    CM_TRADING = "Trading";
                    CM_DEMO = "Demo";
                    CM_FINANCES = "Finance";
                    CM_DEPOSIT = "Deposit";
                    CM_WITHDRAWAL = "Withdrawal";
                    CM_HISTORY = "History";
                    CM_PROFILE_HEADER = "Profil";
                    CM_TRADING_PROFILE = "Profil handlowy";
                    CM_PROFILE = "Profil";
                    CM_LIVE_TRADING_HISTORY = "Historia handlu na koncie rzeczywistym";
                    CM_DEMO_TRADING_HISTORY = "Historia handlu na koncie demo";
                    CM_HELP = "Pomoc";
                    CM_SUPPORT_REQUESTS = "Prośby o pomoc";
                    CM_FAQ = "Najczęściej zadawane pytania (FAQ)";
                    CM_LIVECHAT = "LiveChat";
                    CM_TRADING_STRATEGIES = "Strategie handlowe";
                    CM_EXIT = "zakończyć";
                    break;
                case "id":
                    CM_TRADING = "Trading";
                    CM_DEMO = "Demo";
                    CM_FINANCES = "Finance";
                    CM_DEPOSIT = "Deposit";
                    CM_WITHDRAWAL = "Penarikan";
                    CM_HISTORY = "History";
                    CM_PROFILE_HEADER = "Profil";
                    CM_TRADING_PROFILE = "Profil perdagangan";
                    CM_PROFILE = "Profil";
                    CM_LIVE_TRADING_HISTORY = "Riwayat Perdagangan Live";
                    CM_DEMO_TRADING_HISTORY = "Riwat Perdagangan Demo";
                    CM_HELP = "Bantuan";
                    CM_SUPPORT_REQUESTS = "Permintaan bantuan";
                    CM_FAQ = "Pertanyaan yang Sering Diajukan";
                    CM_LIVECHAT = "LiveChat";
                    CM_TRADING_STRATEGIES = "Strategi perdagangan";
                    CM_EXIT = "Keluar";
                    break;
                case "th":
                    CM_TRADING = "Trading";
                    CM_DEMO = "เดโม";
                    CM_FINANCES = "Finance";
                    CM_DEPOSIT = "Deposit";
                    CM_WITHDRAWAL = "Withdrawal";
                    CM_HISTORY = "History";
                    CM_PROFILE_HEADER = "โปรไฟล์";
                    CM_TRADING_PROFILE = "โปรไฟล์การซื้อขาย";
                    CM_PROFILE = "โปรไฟล์";
                    CM_LIVE_TRADING_HISTORY = "ประวัติการซื้อขายจริง";
                    CM_DEMO_TRADING_HISTORY = "ประวัติการซื้อขายทดลอง";
                    CM_HELP = "ช่วยเหลือ";
                    CM_SUPPORT_REQUESTS = "คำขอซัพพอร์ท";
                    CM_FAQ = "FAQ";
                    CM_LIVECHAT = "LiveChat";
                    CM_TRADING_STRATEGIES = "กลยุทธ์การซื้อขาย";
                    CM_EXIT = "ยุติ";
                    break;
                case "de":
                    CM_TRADING = "Trading";
                    CM_DEMO = "Demo";
                    CM_FINANCES = "Finance";
                    CM_DEPOSIT = "Deposit";
                    CM_WITHDRAWAL = "Withdrawal";
                    CM_HISTORY = "History";
                    CM_PROFILE_HEADER = "Profil";
                    CM_TRADING_PROFILE = "Handelsprofil";
                    CM_PROFILE = "Profil";
                    CM_LIVE_TRADING_HISTORY = "Live-Handelshistorie";
                    CM_DEMO_TRADING_HISTORY = "Demo-Handelshistorie";
                    CM_HELP = "Hilfe";
                    CM_SUPPORT_REQUESTS = "Kundendienst-Anfragen";
                    CM_FAQ = "FAQ";
                    CM_LIVECHAT = "LiveChat";
                    CM_TRADING_STRATEGIES = "Handelsstrategien";
                    CM_EXIT = "Beenden";
                    break;
                case "vt":
                    CM_TRADING = "Trading";
                    CM_DEMO = "Bản giới thiệu";
                    CM_FINANCES = "Finance";
                    CM_DEPOSIT = "Deposit";
                    CM_WITHDRAWAL = "Withdrawal";
                    CM_HISTORY = "History";
                    CM_PROFILE_HEADER = "Hồ sơ";
                    CM_TRADING_PROFILE = "Hồ sơ giao dịch";
                    CM_PROFILE = "Hồ sơ";
                    CM_LIVE_TRADING_HISTORY = "Lịch sử giao dịch live";
                    CM_DEMO_TRADING_HISTORY = "Lịch sử giao dịch Demo";
                    CM_HELP = "Trợ giúp";
                    CM_SUPPORT_REQUESTS = "Yêu cầu hỗ trợ";
                    CM_FAQ = "Hỏi đáp";
                    CM_LIVECHAT = "LiveChat";
                    CM_TRADING_STRATEGIES = "Chiến lược giao dịch";
                    CM_EXIT = "kết liểu";
                    break;
                case "ar":
                    CM_TRADING = "Trading";
                    CM_DEMO = "تجريبى";
                    CM_FINANCES = "Finance";
                    CM_DEPOSIT = "الإيداع";
                    CM_WITHDRAWAL = "السحب";
                    CM_HISTORY = "التاريخ";
                    CM_PROFILE_HEADER = "الملف الشخصى";
                    CM_TRADING_PROFILE = "الملف الشخصي للتداول";
                    CM_PROFILE = "الملف الشخصى";
                    CM_LIVE_TRADING_HISTORY = "تاريخ التداول الحقيقى";
                    CM_DEMO_TRADING_HISTORY = "تاريخ التداول التجريبى";
                    CM_HELP = "مساعدة";
                    CM_SUPPORT_REQUESTS = "طلبات الدعم";
                    CM_FAQ = "الأسئلة المتكررة";
                    CM_LIVECHAT = "LiveChat";
                    CM_TRADING_STRATEGIES = "استراتيجيات التداول";
                    CM_EXIT = "إنهاء";
                    break;
                case "ms":
                    CM_TRADING = "Trading";
                    CM_DEMO = "Demo";
                    CM_FINANCES = "Finance";
                    CM_DEPOSIT = "Deposit";
                    CM_WITHDRAWAL = "Withdrawal";
                    CM_HISTORY = "History";
                    CM_PROFILE_HEADER = "Profil";
                    CM_TRADING_PROFILE = "Profil Perdagangan";
                    CM_PROFILE = "Profil";
                    CM_LIVE_TRADING_HISTORY = "Rekod perdagangan Live";
                    CM_DEMO_TRADING_HISTORY = "Rekod perdagangan Demo";
                    CM_HELP = "Bantuan";
                    CM_SUPPORT_REQUESTS = "Permintaan sokongan";
                    CM_FAQ = "FAQ";
                    CM_LIVECHAT = "LiveChat";
                    CM_TRADING_STRATEGIES = "Strategi perdagangan";
                    CM_EXIT = "Keluar";
                    break;
                // Covers "en" and any code with no case above, and gives English labels.
                default:
                    CM_TRADING = "Trading";
                    CM_DEMO = "Demo";
                    CM_FINANCES = "Finance";
                    CM_DEPOSIT = "Deposit";
                    CM_WITHDRAWAL = "Withdrawal";
                    CM_HISTORY = "History";
                    CM_PROFILE_HEADER = "Profile";
                    CM_TRADING_PROFILE = "Trading profile";
                    CM_PROFILE = "Profile";
                    CM_LIVE_TRADING_HISTORY = "Live trading history";
                    CM_DEMO_TRADING_HISTORY = "Demo trading history";
                    CM_HELP = "Help";
                    CM_SUPPORT_REQUESTS = "Support requests";
                    CM_FAQ = "FAQ";
                    CM_LIVECHAT = "LiveChat";
                    CM_TRADING_STRATEGIES = "Trading strategies";
                    CM_EXIT = "Exit";
                    break;

            }

        }

        /// <summary>
        /// The handler holds nothing for the lifetime of the menu, so there is nothing to release
        /// when it closes.
        /// </summary>
        public void OnContextMenuDismissed(IWebBrowser browserControl, IBrowser browser, IFrame frame)
        {
           
        }

        /// <summary>
        /// Returning false lets CEF display its own menu from the model built in
        /// OnBeforeContextMenu. The callback is only used for custom display, and it is ignored
        /// here.
        /// </summary>
        public bool RunContextMenu(IWebBrowser browserControl, IBrowser browser, IFrame frame, IContextMenuParams parameters, IMenuModel model, IRunContextMenuCallback callback)
        {
            return false;
        }
    }
}
