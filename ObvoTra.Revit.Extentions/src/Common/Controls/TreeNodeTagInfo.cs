/*
 * Carries a Revit category id, type id, optional family id and a preview bitmap together as one
 * mutable record, with a NoImage flag kept apart from the bitmap; nothing here validates or links
 * these values.
 */
using System.Drawing;
using Autodesk.Revit.DB;

namespace ObvoTra.Revit.Extentions.Common.Controls
{
    public class TreeNodeTagInfo
    {
        #region Fields
        ElementId _categoryId;
        /// <summary>
        /// Holds the bitmap reference as passed in; this class neither copies nor disposes it.
        /// </summary>
        Bitmap _previewImage;
        ElementId _typeId;
        ElementId _familyId;
        #endregion Fields
      
        #region Constructors and Initializers
        

        /// <summary>
        /// Leaves the family id unset, so FamilyId returns null until it is assigned.
        /// </summary>
        public TreeNodeTagInfo( ElementId catId, ElementId typeId, Bitmap image )
        {
            this._categoryId = catId;
            this._typeId = typeId;
            this._previewImage = image;
        }

        /// <summary>
        /// The family id comes second, before the type id, so arguments must follow that order.
        /// </summary>
        public TreeNodeTagInfo( ElementId catId, ElementId famId, ElementId typeId, Bitmap image )
        {
            this._categoryId = catId;
            this._typeId = typeId;
            this._familyId = famId;
            this._previewImage = image;
        }
        #endregion Constructors and Initializers

        #region Properties

        /// <summary>
        /// Set independently of PreviewImage; nothing here keeps the flag and the bitmap
        /// consistent.
        /// </summary>
        public bool NoImage { get; set; } = false;
        
        public ElementId TypeId
        {
            get { return _typeId; }
            set { _typeId = value; }
        }

        public ElementId FamilyId
        {
            get { return _familyId; }
            set { _familyId = value; }
        }

        public Bitmap PreviewImage
        {
            get { return _previewImage; }
            set { _previewImage = value; }
        }

        public ElementId CategoryId
        {
            get
            {
                return _categoryId;
            }

            set
            {
                _categoryId = value;
            }
        }
        #endregion
    }
}
