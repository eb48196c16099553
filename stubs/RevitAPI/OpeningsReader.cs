// Stand-in for the Revit API (Autodesk.Revit.UI Idling event, entity deletion, the project information element
// and the command result): Revit is a host program that cannot be had here. The host's part raises Idling.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.UI.Events;

namespace Autodesk.Revit.UI
{
    public partial class UIApplication
    {
        public event EventHandler<IdlingEventArgs> Idling;

        /// <summary>The host's part: Revit raises Idling with the application as sender when it has nothing to do.</summary>
        public void RaiseIdling() => Idling?.Invoke(this, new IdlingEventArgs());
    }
}

namespace Autodesk.Revit.UI.Events
{
    public partial class IdlingEventArgs : EventArgs
    {
    }
}

namespace Autodesk.Revit.DB
{
    public partial class Element
    {
        public bool DeleteEntity(Schema schema) => _entities.Remove(schema.GUID);
    }

    public partial class ProjectInfo : Element
    {
    }

    public partial class Document
    {
        private ProjectInfo _projectInformation;

        public ProjectInfo ProjectInformation => _projectInformation ?? (_projectInformation = AddElement(new ProjectInfo()));
    }
}

namespace Autodesk.Revit.UI
{
    /// <summary>How an external command ended.</summary>
    public enum Result
    {
        Failed = -1,
        Succeeded = 0,
        Cancelled = 1
    }
}
