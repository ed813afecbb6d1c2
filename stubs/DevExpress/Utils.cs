// Stand-in for DevExpress.Utils, DevExpress.LookAndFeel and DevExpress.XtraEditors (not served by
// any registry): the appearance and editor settings that BelvaRio.Forms sets on its grid.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum Trimming { None, Character, Word }

    public enum WordWrap { Default, Wrap, NoWrap }

    public static class FormatInfo
    {
        /// <summary>Cells are formatted with the thread's culture.</summary>
        public static bool AlwaysUseThreadFormat { get; set; }
    }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        public Trimming Trimming { get; set; }
        public WordWrap WordWrap { get; set; }
    }

    public class AppearanceObject
    {
        public Font Font { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
    }

    /// <summary>
    /// Shows the nearest ContextMenu of a control or its parents at a right click, as Windows hands
    /// a child's context menu request on to its parent.
    /// </summary>
    internal static class ContextMenus
    {
        internal static void ShowOnRightClick(Control control, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right) return;
            for (Control c = control; c != null; c = c.Parent)
            {
                if (c.ContextMenu != null)
                {
                    c.ContextMenu.Show(control, e.Location);
                    return;
                }
            }
        }
    }
}

namespace DevExpress.LookAndFeel
{
    public class UserLookAndFeel
    {
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();
        public bool UseWindowsXPTheme { get; set; }
    }
}

namespace DevExpress.XtraEditors
{
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem
    {
    }

    /// <summary>A multi-line text editor: a column that uses it wraps its text.</summary>
    public class RepositoryItemMemoEdit : RepositoryItem
    {
    }
}
