namespace ObvoTra.CommonControls.UI.Commands
{
    /// <summary>
    /// A menu item's label, its unique id and its position in the menu.
    /// </summary>
    public class MenuItemIdentification
    {
        public string Label { get; private set; }
        public string Uid { get; private set; }
        public int Order { get; private set; }

        public static MenuItemIdentification Create(string label, string uid, int order)
        {
            return new MenuItemIdentification { Label = label, Uid = uid, Order = order };
        }
    }
}
