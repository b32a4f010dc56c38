using System.Drawing;
using System.Windows.Forms;

namespace FenteRa.SeldaNor.Controls
{
    /// <summary>
    /// A TabControl whose page headers are not shown: the pages are switched in code
    /// (SelectedTab). Each page covers the whole control, headers included.
    /// </summary>
    public class HiddenTabsControl : TabControl
    {
        public override Rectangle DisplayRectangle
        {
            get
            {
                // In the designer the headers stay, so the pages can still be picked there.
                return DesignMode ? base.DisplayRectangle : new Rectangle(0, 0, Width, Height);
            }
        }
    }
}
