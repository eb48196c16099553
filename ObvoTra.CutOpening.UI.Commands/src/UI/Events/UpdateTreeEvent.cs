using Prism.Events;

namespace ObvoTra.CutOpening.UI.Events
{
    /// <summary>
    /// The stored openings changed: the Manage Openings list is built again.
    /// </summary>
    public class UpdateTreeEvent : PubSubEvent
    {
    }
}
