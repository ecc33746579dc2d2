// Stand-in for CefSharp and CefSharp.WinForms, which are not served here and whose Chromium core
// cannot run under Mono. It renders no page and fetches nothing: ChromiumWebBrowser draws its
// address, and on a right-click it takes CEF's part in the context menu (the handler builds a
// MenuModel, and a WinForms menu shows it and sends the chosen command back to the handler).
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CefSharp
{
    /// <summary>
    /// Empty in this stub, whereas the real CefMenuCommand defines the built-in command ids, so any
    /// command value here can only come from casts.
    /// </summary>
    public enum CefMenuCommand
    {
    }

    public enum CefEventFlags
    {
        None = 0
    }

    public interface IBrowser
    {
    }

    public interface IFrame
    {
    }

    public interface IContextMenuParams
    {
    }

    public interface IRunContextMenuCallback
    {
    }

    public interface IWebBrowser
    {
        void Load(String url);
    }

    public interface IMenuModel
    {
        void Clear();
        void AddItem(CefMenuCommand commandId, String label);
        void AddSeparator();
        IMenuModel AddSubMenu(CefMenuCommand commandId, String label);
        IMenuModel GetSubMenuAt(int index);
    }

    public interface IContextMenuHandler
    {
        void OnBeforeContextMenu(IWebBrowser browserControl, IBrowser browser, IFrame frame, IContextMenuParams parameters, IMenuModel model);
        bool OnContextMenuCommand(IWebBrowser browserControl, IBrowser browser, IFrame frame, IContextMenuParams parameters, CefMenuCommand commandId, CefEventFlags eventFlags);
        void OnContextMenuDismissed(IWebBrowser browserControl, IBrowser browser, IFrame frame);
        bool RunContextMenu(IWebBrowser browserControl, IBrowser browser, IFrame frame, IContextMenuParams parameters, IMenuModel model, IRunContextMenuCallback callback);
    }

    /// <summary>
    /// The menu's entries in order. Items, separators and submenus each take one index.
    /// </summary>
    public class MenuModel : IMenuModel
    {
        public class Entry
        {
            public CefMenuCommand Command;
            public String Label;
            public bool IsSeparator;
            public MenuModel SubMenu;
        }

        public readonly List<Entry> Entries = new List<Entry>();

        public void Clear()
        {
            Entries.Clear();
        }

        public void AddItem(CefMenuCommand commandId, String label)
        {
            Entries.Add(new Entry { Command = commandId, Label = label });
        }

        public void AddSeparator()
        {
            Entries.Add(new Entry { IsSeparator = true });
        }

        public IMenuModel AddSubMenu(CefMenuCommand commandId, String label)
        {
            MenuModel subMenu = new MenuModel();
            Entries.Add(new Entry { Command = commandId, Label = label, SubMenu = subMenu });
            return subMenu;
        }

        public IMenuModel GetSubMenuAt(int index)
        {
            return Entries[index].SubMenu;
        }
    }
}

namespace CefSharp.WinForms
{
    public class ChromiumWebBrowser : Control, IWebBrowser
    {
        public String Address { get; private set; }

        public IContextMenuHandler MenuHandler { get; set; }

        public ChromiumWebBrowser(String address)
        {
            Address = address;
        }

        public void Load(String url)
        {
            Address = url;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, Address, Font, ClientRectangle, ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button != MouseButtons.Right)
            {
                return;
            }
            MenuModel model = new MenuModel();
            // The browser, frame, parameters and callback are always passed as null here, whereas
            // real CefSharp hands the handler live objects for each of them.
            MenuHandler.OnBeforeContextMenu(this, null, null, null, model);
            if (MenuHandler.RunContextMenu(this, null, null, null, model, null))
            {
                return;
            }
            ContextMenuStrip menu = new ContextMenuStrip();
            AddItems(menu.Items, model);
            menu.Closed += (sender, args) => MenuHandler.OnContextMenuDismissed(this, null, null);
            menu.Show(this, e.Location);
        }

        private void AddItems(ToolStripItemCollection items, MenuModel model)
        {
            foreach (MenuModel.Entry entry in model.Entries)
            {
                if (entry.IsSeparator)
                {
                    items.Add(new ToolStripSeparator());
                    continue;
                }
                ToolStripMenuItem item = new ToolStripMenuItem(entry.Label);
                if (entry.SubMenu != null)
                {
                    AddItems(item.DropDownItems, entry.SubMenu);
                }
                else
                {
                    CefMenuCommand command = entry.Command;
                    // The event flags are always None in this stub, whereas real CefSharp reports
                    // the modifier keys that were held when the item was chosen.
                    item.Click += (sender, args) => MenuHandler.OnContextMenuCommand(this, null, null, null, command, CefEventFlags.None);
                }
                items.Add(item);
            }
        }
    }
}
