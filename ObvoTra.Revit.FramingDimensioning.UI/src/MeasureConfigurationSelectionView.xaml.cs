/*
 * WPF user control whose content is declared entirely in its XAML markup, with no logic in code.
 */
using System.Windows;
using System.Windows.Controls;

namespace ObvoTra.Revit.FramingDimensioning.UI.Views
{
    /// <summary>
    /// Interaction logic for MeasureConfigurationSelectionView.xaml
    /// </summary>
    public partial class MeasureConfigurationSelectionView : UserControl
    {

        public MeasureConfigurationSelectionView()
        {
            // Loads the XAML and builds its elements, so any named element stays null until this
            // has run.
            this.InitializeComponent();
        }
    }
}
