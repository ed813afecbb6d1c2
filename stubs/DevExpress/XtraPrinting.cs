// Stand-in for the DevExpress XtraPrinting members that BelvaRio.Forms calls (not served by any
// registry). It has no printing engine of its own: the preview shows a picture of the component's
// control on a page through Windows Forms' PrintPreviewDialog.
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;

namespace DevExpress.XtraPrinting
{
    public class TextExportOptions
    {
        public TextExportOptions(string separator, Encoding encoding)
        {
            Separator = separator;
            Encoding = encoding;
        }

        public string Separator { get; }

        public Encoding Encoding { get; }
    }

    public class PrintingSystem
    {
    }

    public class PrintableComponentLink
    {
        public PrintableComponentLink(PrintingSystem printingSystem)
        {
        }

        /// <summary>The control to print.</summary>
        public object Component { get; set; }

        public bool Landscape { get; set; }

        public void ShowPreview()
        {
            Control control = (Control)Component;
            using (Bitmap picture = new Bitmap(control.Width, control.Height))
            using (PrintDocument document = new PrintDocument())
            using (PrintPreviewDialog dialog = new PrintPreviewDialog())
            {
                control.DrawToBitmap(picture, new Rectangle(Point.Empty, picture.Size));
                document.DefaultPageSettings.Landscape = Landscape;
                document.PrintPage += (sender, e) => e.Graphics.DrawImage(picture, e.MarginBounds.Location);
                dialog.Document = document;
                dialog.ShowDialog();
            }
        }
    }
}
