// Stand-in for the maker's TGMTcontrols library (not to be had): written from its callers in this repo.
using System.Drawing;
using System.Windows.Forms;

namespace TGMTcontrols
{
    /// <summary>
    /// A plain group box holding the colour settings that the designer gives it.
    /// </summary>
    public class ColorGroupBox : GroupBox
    {
        public Color BorderColor { get; set; }
        public int BorderThickness { get; set; }
        public bool Checked { get; set; }
        public Color InsideColor { get; set; }
        public int Radius { get; set; }
        public bool ShowCheckbox { get; set; }
    }
}
