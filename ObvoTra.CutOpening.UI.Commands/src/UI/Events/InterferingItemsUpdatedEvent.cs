using System.Collections.Generic;
using ObvoTra.CutOpening.Domain.DataStructures.ParsingResults;
using Prism.Events;

namespace ObvoTra.CutOpening.UI.Events
{
    /// <summary>
    /// Entries left the Manage Openings list (their changes were accepted); carries them.
    /// </summary>
    public class InterferingItemsUpdatedEvent : PubSubEvent<List<IInterferenceResult>>
    {
    }
}
