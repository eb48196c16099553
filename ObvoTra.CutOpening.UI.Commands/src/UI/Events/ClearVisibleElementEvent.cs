using Prism.Events;

namespace ObvoTra.CutOpening.UI.Events
{
    /// <summary>
    /// Clears the elements shown highlighted in the model.
    /// </summary>
    public class ClearVisibleElementEvent : PubSubEvent
    {
    }
}
