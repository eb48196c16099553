namespace ObvoTra.Revit.FramingDimensioning.BusinessLogic.Enums
{
    /// <summary>
    /// Kind of framing a measurement is taken on; sloped framing is measured along its slope.
    /// </summary>
    public enum MeasurementCategory
    {
        Straight,
        Sloped
    }
}
