/*
 * Declares shared value types: enums for layer, roof beam and rebar orientation kinds, and a
 * mutable struct grouping vectors, a plane and offsets for shifting a dimension line.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;

using ObvoTra.CollectionExtensions;
using ObvoTra.Geometry;
using ObvoTra.UnitUtilities;

using System;

namespace ObvoTra.ElementUtils
{
    public enum LayerType
    {
        Undifiend = 0,
        Top,
        Bottom,
        Interior,
        Exterior,
        Side
    }

    public struct ShiftDimensionLineItem
    {
        public XYZ _dimVec;
        public Plane _dimPlane;
        public XYZ _elementToDimVec;
        public XYZ _shiftVec;
        public double _distanceToShift;
        public double _realOffset;
        public double _neededOffset;
    }

    /// <summary>
    /// Each member is a distinct power of two, so kinds combine with bitwise OR, e.g. Hip | Valley
    /// = 6; Undefined = 0 sets no flag.
    /// </summary>
    [Flags]
    public enum RoofBeamType
    {
        Undefined = 0,
        Rafter = 1,
        Hip = 2,
        Valley = 4,
        Ridge = 8,
        Trimer = 16,
        Girder = 32,
        Sleeper = 64
    }

    public enum RebarOrientation
    {
        Horizontal,
        Vertical,
        None
    }
}
