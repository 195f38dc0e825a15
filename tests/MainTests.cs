/*
 * Clicks the first item of Main's private context menu twice and expects two different Guids on
 * the clipboard.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using HIDRNG.Client;
using Xunit;

namespace HIDRNG.Tests
{
    public class MainTests
    {
        [Fact]
        public void GuidCopiesNewGuids()
        {
            Main main = new Main();
            // Reached by reflection on the private contextMenu field, so renaming that field
            // breaks this test.
            MenuItem guidMenuItem = ((ContextMenu)typeof(Main).GetField("contextMenu", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main)).MenuItems[0];

            guidMenuItem.PerformClick();
            Guid first = Guid.Parse(Clipboard.GetText());
            guidMenuItem.PerformClick();

            Assert.NotEqual(first, Guid.Parse(Clipboard.GetText()));
        }
    }
}
