/*
 * Runs a system-tray front end over a random data provider. The constructor starts the provider,
 * wires the exit and mouse-move handlers, builds the menu and shows the icon. The menu copies a
 * provider-made Guid to the clipboard or exits, and exit disposes the provider and the icon.
 */
using System;
using System.Windows.Forms;
using HIDRNG.Library;
using System.Drawing;

namespace HIDRNG.Client
{
    public class Main
    {
        private IRandomDataProvider generator;
        private ContextMenu contextMenu = new ContextMenu();
        private NotifyIcon notifyIcon = new NotifyIcon();

        public Main()
        {
            // Registered before the provider is created, so the exit cleanup is already hooked up
            // once the provider is running.
            Application.ApplicationExit += new EventHandler(Application_ApplicationExit);

            generator = RandomDataProvider.Create();
            generator.Start();

            notifyIcon.MouseMove += new MouseEventHandler(notifyIcon_MouseMove);
            notifyIcon.ContextMenu = contextMenu;

            this.SetupMenu();

            notifyIcon.Visible = true;
            // Loads an embedded resource whose name is resolved relative to this type's namespace.
            notifyIcon.Icon = new Icon(this.GetType(), "Graphics.ApplicationIcon.ico");
        }

        private void Application_ApplicationExit(object sender, EventArgs e)
        {
            if (this.generator != null)
            {
                this.generator.Dispose();
            }
            this.notifyIcon.Dispose();
        }

        private void SetupMenu()
        {
            Menu.MenuItemCollection menuItems = this.contextMenu.MenuItems;

            menuItems.Add(new MenuItem("Guid", new EventHandler(guidMenuItem_Click)));
            menuItems.Add(new MenuItem("-"));
            menuItems.Add(new MenuItem("Exit", new EventHandler(exitMenuItem_Click)));
        }

        private void exitMenuItem_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void guidMenuItem_Click(object sender, EventArgs e)
        {
            Guid guid = this.generator.GetGuid();

            // Clipboard access requires the calling thread to be in single-threaded apartment
            // mode.
            Clipboard.SetData(DataFormats.Text, guid.ToString());
        }

        /// <summary>
        /// The tooltip is only as current as the last mouse move over the icon.
        /// </summary>
        private void notifyIcon_MouseMove(object sender, MouseEventArgs e)
        {
            ((NotifyIcon)sender).Text = string.Format("{0} bytes.", this.generator.AvailableDataCount);
        }
    }
}
