// Stand-in for the maker's TGMTcontrols library (not to be had): written from its callers in this repo.
using System.Drawing;
using System.Windows.Forms;

namespace TGMTcontrols
{
    /// <summary>
    /// A button filled with Inactive1, or Active1 while the mouse is over it, its text centred.
    /// </summary>
    public class DefaultButton : Button
    {
        bool m_hover;

        public Color Active1 { get; set; }
        public Color Active2 { get; set; }
        public Color Inactive1 { get; set; }
        public Color Inactive2 { get; set; }
        public Image Icon { get; set; }
        public Point ImageLocation { get; set; }
        public Size ImageSize { get; set; }
        public int Radius { get; set; }
        public int Stroke { get; set; }
        public Color StrokeColor { get; set; }
        public bool Transparency { get; set; }

        protected override void OnMouseEnter(System.EventArgs e)
        {
            m_hover = true;
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            m_hover = false;
            base.OnMouseLeave(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(Parent != null ? Parent.BackColor : SystemColors.Control);
            using (SolidBrush brush = new SolidBrush(m_hover ? Active1 : Inactive1))
                e.Graphics.FillRectangle(brush, ClientRectangle);
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
