// Stand-in for the maker's TGMTcontrols library (not to be had): written from its callers in this repo.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TGMTcontrols
{
    /// <summary>
    /// A text box with a button that picks a folder; Text is the folder.
    /// </summary>
    public class BrowseDir : UserControl
    {
        TextBox m_textBox = new TextBox();
        Button m_button = new Button();

        public Color BackgroundColor { get; set; }
        public Color BorderColor { get; set; }

        public BrowseDir()
        {
            m_textBox.Dock = DockStyle.Fill;
            m_button.Text = "...";
            m_button.Width = 40;
            m_button.Dock = DockStyle.Right;
            m_button.Click += (sender, e) =>
            {
                using (FolderBrowserDialog dialog = new FolderBrowserDialog() { SelectedPath = Text })
                {
                    if (dialog.ShowDialog() == DialogResult.OK)
                        Text = dialog.SelectedPath;
                }
            };
            Controls.Add(m_textBox);
            Controls.Add(m_button);
        }

        [Browsable(true)]
        public override string Text
        {
            get { return m_textBox.Text; }
            set { m_textBox.Text = value; }
        }
    }
}
