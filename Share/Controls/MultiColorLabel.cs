/*
 * Control that builds its Text from an XML file read once, during construction. Each TextBlock
 * element adds its Text to the label and sets ForeColor from its Color. OnPaint then draws the
 * whole text in the current ForeColor.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace Share.Controls
{
    public class MultiColorLabel : Control
    {
        private string xmlFilePath;

        public MultiColorLabel(string xmlFilePath)
        {
            this.xmlFilePath = xmlFilePath;
            this.AutoSize = true;
            // Runs while the constructor is still executing. A missing or malformed file throws
            // here, so the control is never created.
            LoadTextFromXml();
        }

        private void LoadTextFromXml()
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(xmlFilePath);

            foreach (XmlNode textBlock in xmlDoc.SelectNodes("//TextBlock"))
            {
                // Every TextBlock needs both a Text and a Color child. If one is missing, the
                // indexer gives null and reading InnerText throws.
                string text = textBlock["Text"].InnerText;
                Color color = ColorTranslator.FromHtml(textBlock["Color"].InnerText);

                AppendColoredText(text, color);
            }
        }

        /// <summary>
        /// Appends the text and replaces ForeColor, so ForeColor holds the color of the most
        /// recently read block.
        /// </summary>
        private void AppendColoredText(string text, Color color)
        {
            this.Text += text;
            this.ForeColor = color;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Clears the paint area before the text is drawn at the top-left corner.
            e.Graphics.Clear(Color.Transparent);
            using Brush brush = new SolidBrush(this.ForeColor);
            e.Graphics.DrawString(Text, this.Font, brush, new PointF(0, 0));
        }
    }
}
