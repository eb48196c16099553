// Stand-in for the Revit API (external commands, their data and attributes):
// Revit is a host program that cannot be had here. The host's part creates the command data and calls Execute.
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.Attributes
{
    public enum TransactionMode
    {
        Manual,
        ReadOnly
    }

    /// <summary>How Revit wraps the command: with Manual, the command opens its own transactions.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class TransactionAttribute : Attribute
    {
        public TransactionAttribute(TransactionMode mode)
        {
            Mode = mode;
        }

        public TransactionMode Mode { get; }
    }
}

namespace Autodesk.Revit.DB
{
    /// <summary>Elements handed to a command, to be highlighted when it fails.</summary>
    public partial class ElementSet : List<Element>
    {
    }
}

namespace Autodesk.Revit.UI
{
    public partial class ExternalCommandData
    {
        public ExternalCommandData(UIApplication application)
        {
            Application = application;
        }

        public UIApplication Application { get; }
    }

    public interface IExternalCommand
    {
        Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements);
    }
}
