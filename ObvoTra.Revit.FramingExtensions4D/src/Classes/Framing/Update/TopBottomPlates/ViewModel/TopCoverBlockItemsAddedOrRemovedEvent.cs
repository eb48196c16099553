/*
 * A Prism pub/sub event that carries a CustomConnectionBase from publisher to subscribers, kept
 * separate from the bottom pad event type.
 */
using ObvoTra.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.Model;
using Prism.Events;

namespace ObvoTra.Revit.FramingExtensions4D.Classes.Framing.Update.TopBottomPlates.ViewModel;
public class TopCoverBlockItemsAddedOrRemovedEvent : PubSubEvent<CustomConnectionBase>
{
    /// <summary>
    /// Prism's event aggregator needs a parameterless constructor to create the event.
    /// </summary>
    public TopCoverBlockItemsAddedOrRemovedEvent()
    {
    }
}
