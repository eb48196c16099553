/*
 * Reads the compound layer structure of a wall's type and reports the material at one end of the
 * layer list as a name, writing its element id through the ref parameter. Both methods walk the
 * same layers and resolve each layer's material id to an element in the wall's document, keeping
 * only elements that are materials. The interior lookup keeps the last such material, and the
 * exterior lookup keeps the first. When no layer yields a material, both return an empty string
 * and leave id as it was.
 */
using Autodesk.Revit.DB;
using ObvoTra.ElementUtils;
using ObvoTra.Utilities.Extensions;
using System.Collections.Generic;

namespace ObvoTra.Revit.Extentions.Common.Controls.RoomData.HellperClasses
{
    class WallMaterials
    {
        /// <summary>
        /// Get Wall Interior Layer Material
        /// </summary>
        public static string GetWallInteriorMaterial(ref Wall oWall, ref long id)
        {
            Material oMaterial = null;
            if (oWall.WallType != null)
            {
                CompoundStructure oCompoundStructure = oWall.WallType.GetCompoundStructure();
                if (oCompoundStructure != null)
                {
                    IList<CompoundStructureLayer> layers = oCompoundStructure.GetLayers(); // order by outside -> inside
                    if (layers != null)
                    {
                        // There is no break, so each material found overwrites the previous one
                        // and the last one in the list wins. For layers A, B, C where C's id
                        // resolves to no Material, B is returned.
                        foreach (var item in layers)
                        {
                            Element oElement = CollectorUtils.GetElement(oWall.Document, item.MaterialId.IntOrLong());
                            if (oElement is Material)
                            {
                                oMaterial = oElement as Material;
                            }
                        }
                    }
                }
            }
            if (oMaterial == null)
            {
                // id is not assigned on this path, so the caller's value stays unchanged and is
                // only meaningful when the returned name is non-empty.
                return "";
            }
            id = oMaterial.Id.IntOrLong();
            return oMaterial.Name;
        }
        /// <summary>
        /// Get Wall Exterior Layer Material
        /// </summary>
        public static string GetWallExteriorMaterial(ref Wall oWall, ref long id)
        {
            Material oMaterial = null;
            if (oWall.WallType != null)
            {
                CompoundStructure oCompoundStructure = oWall.WallType.GetCompoundStructure();
                if (oCompoundStructure != null)
                {
                    IList<CompoundStructureLayer> layers = oCompoundStructure.GetLayers(); // order by outside -> inside
                    if (layers != null)
                    {
                        foreach (var item in layers)
                        {
                            Element oElement = CollectorUtils.GetElement(oWall.Document, item.MaterialId.IntOrLong());
                            if (oElement is Material)
                            {
                                oMaterial = oElement as Material;
                                // Stopping here returns the first layer whose id resolves to a
                                // Material, and later layers are never looked up.
                                break;
                            }
                        }
                    }
                }
            }
            if (oMaterial == null)
            {
                return "";
            }
            id = oMaterial.Id.IntOrLong();
            return oMaterial.Name;
        }
    }
}
