using System.Windows.Forms;
using ObvoTra.CutOpening.Mui;
using ObvoTra.CutOpening.Structural.Persistance.MepOpeningFamilies;

namespace ObvoTra.CutOpening.Structural.MepOpenings.UI.Forms.UC
{
    /// <summary>
    /// Lets the user pick the opening families for rectangular and for round openings among the library's.
    /// </summary>
    public class UCSelectedFamily : UserControl
    {
        public ComboBox comboBoxRectangularFamily;
        public ComboBox comboBoxRoundFamily;

        public UCSelectedFamily(SelectedOpeningFamilyNames openingsFamilyConfig)
        {
            OpeningsFamilyConfig = openingsFamilyConfig;
            comboBoxRectangularFamily = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };
            comboBoxRoundFamily = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };
            comboBoxRectangularFamily.SelectedIndexChanged += (sender, e) => OpeningsFamilyConfig.RectangularFamilyName = (string)comboBoxRectangularFamily.SelectedItem;
            comboBoxRoundFamily.SelectedIndexChanged += (sender, e) => OpeningsFamilyConfig.RoundFamilyName = (string)comboBoxRoundFamily.SelectedItem;
            var panel = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoSize = true, WrapContents = false };
            panel.Controls.Add(new Label { Text = CutOpeningMui.GetString("labelRectangularOpeningFamily", "Rectangular:"), AutoSize = true, Anchor = AnchorStyles.Left });
            panel.Controls.Add(comboBoxRectangularFamily);
            panel.Controls.Add(new Label { Text = CutOpeningMui.GetString("labelRoundOpeningFamily", "Round:"), AutoSize = true, Anchor = AnchorStyles.Left });
            panel.Controls.Add(comboBoxRoundFamily);
            Controls.Add(panel);
            AutoSize = true;
        }

        public SelectedOpeningFamilyNames OpeningsFamilyConfig { get; }

        /// <summary>
        /// Offers the library's families, with the selected ones chosen.
        /// </summary>
        public void FillComboboxesWithFamilies()
        {
            foreach (var comboBox in new[] { comboBoxRectangularFamily, comboBoxRoundFamily })
            {
                comboBox.Items.Clear();
                OpeningsFamilyConfig.AvailableFamilies.ForEach(x => comboBox.Items.Add(x));
            }
            string rectangular = OpeningsFamilyConfig.RectangularFamilyName, round = OpeningsFamilyConfig.RoundFamilyName;
            comboBoxRectangularFamily.SelectedItem = rectangular;
            comboBoxRoundFamily.SelectedItem = round;
        }
    }
}
