namespace ObvoTra.CommonControls.UI.ItemsSelection;

/// <summary>
/// Interaction logic for SimpleMultiSelectionUserControl.xaml
/// </summary>
public partial class SimpleMultiSelectionUserControl
{
	public SimpleMultiSelectionUserControl()
	{
		// Loads the XAML; its bindings use a DataContext this constructor never sets.
		InitializeComponent();
	}
}
