namespace ObvoTra.Revit.Extentions.VB
{

internal class FormElementsBid 
{

 /// <summary>
 /// Private, so only this class can use these modes; None is the default value, zero, of a field of
 /// this type.
 /// </summary>
 private enum ModificationModes
 {
 None, ChangeValues, ChangeMaterial, ChangeFamilyType, ChangeEnergyGroup }


 /// <summary>
 /// Internal, so code elsewhere in this assembly can name these codes; None is the zero default.
 /// </summary>
 internal enum ExitCodes
 {
 None, AdjustView, PickElement, Configuration, AnalyseAreas, ChooseCategory, Changed, AnalyseQuantities, ConfigureGrouping, InsertComponents, RoomNumbering, SpaceNumbering, SetAreaName, SetAreaNumber, BackToEnergy, CalculateThermalLossParameters, Loading, ReplaceWindowWithWindow, ReplaceCurtWallWithWindow, ReplaceDoorWithDoor, ModifyWindowAssembly, ModifyDoorAssembly, AddWindowToCurtainWall, ResizeAssemblyByWindow, ResizeWindowByAssembly, DataInit, ExplodeWall }

public FormElementsBid() : base()
{
}


/// <summary>
/// Public, but nested in an internal class, so it can only be reached from within this assembly;
/// Normal is the zero default.
/// </summary>
public enum WorkMode
{
 Normal, FromAnalyseEnergy, ModifyEnergy }


}
}
