using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ObvoTra.Revit.Extentions.Common.Controls.Modify2.SideBar
{
    /// <summary>
    /// A row of coloured labels that tells what the colours of the grid rows mean.
    /// </summary>
    public class ColorsLegendBase : UserControl
    {
        public FlowLayoutPanel flowLayoutPanelColorValues;

        public ColorsLegendBase()
        {
            flowLayoutPanelColorValues = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
            Controls.Add(flowLayoutPanelColorValues);
            Height = 30;
        }

        /// <summary>
        /// The colour every grid shows its selected rows in.
        /// </summary>
        public void InitializeDefaultColors()
        {
            AddColor("Selected", SystemColors.Highlight);
        }

        public void InitializeAdditionalColors<T>(Dictionary<T, Color> colors)
        {
            foreach (var color in colors)
            {
                AddColor(color.Key.ToString(), color.Value);
            }
        }

        private void AddColor(string text, Color color)
        {
            flowLayoutPanelColorValues.Controls.Add(new Label
            {
                Text = text,
                BackColor = color,
                AutoSize = true,
                Padding = new Padding(4),
                BorderStyle = BorderStyle.FixedSingle
            });
        }
    }
}
