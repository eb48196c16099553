using ObvoTra.CommonControls.UI.TreeConfiguration.Classes;
using ObvoTra.Wpf.Extensions.EventsHandlers.WeakAction;

namespace ObvoTra.Revit.FramingExtensions4D.Forms
{
    /// <summary>
    /// A configuration tab whose pictures are named from a base path and a base name: the 2D picture
    /// inside the page and the plain one beside it.
    /// </summary>
    public class MouseMoveChangeImageTabBase : TreeViewTabProviderWithAddRemove
    {
        public MouseMoveChangeImageTabBase() : base(null, null)
        {
        }

        public MouseMoveChangeImageTabBase(WeakAction<TreeViewTabProviderWithAddRemove> addTabAction,
            WeakAction<TreeViewTabProviderWithAddRemove> removeTabAction, WeakFunc<bool> canAddTab, WeakFunc<bool> canRemoveTab)
            : base(addTabAction, removeTabAction, canAddTab, canRemoveTab)
        {
        }

        /// <summary>
        /// Folder of the tab's pictures, ending in its separator.
        /// </summary>
        public string BaseImagePath { get; set; }

        /// <summary>
        /// Name of the tab's pictures without suffix and extension.
        /// </summary>
        public string BaseImageName { get; set; }

        /// <summary>
        /// Sets the tab's pictures from the base path and name, e.g. "…\CNC\CNC_Nailing_Tab1_2D.png" inside
        /// and "…\CNC\CNC_Nailing_Tab1.png" beside the page.
        /// </summary>
        public void SetDefaultImages()
        {
            TabInnerImage = BaseImagePath + BaseImageName + "_2D.png";
            TabOutterImage = BaseImagePath + BaseImageName + ".png";
        }
    }
}
