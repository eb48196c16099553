/*
 * Wraps a Revit host object type for display in a list, adding a small WPF preview image, the type
 * itself and a curtain wall option. The constructor converts the preview from a GDI bitmap, and
 * the curtain wall setting is shown only for curtain wall types.
 */
using System.Windows;
using System.Windows.Media.Imaging;
using ObvoTra.Revit.FramingExtensions4D.FrameHost.HostObjAttributes;
using Autodesk.Revit.DB;
using System.Drawing;
using System.Windows.Interop;
using System.Xml.Serialization;
using WallType = Autodesk.Revit.DB.WallType;

namespace Ac.Revit.Framing4D.UI.ViewModels
{
	public class HostObjAttributesInfoExtended : HostObjAttributesInfoBase
	{
		/// <summary>
		/// Imported from gdi32 to release the HBITMAP handle made by GetHbitmap, which the garbage
		/// collector does not free.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("gdi32.dll", EntryPoint = "DeleteObject")]
		public static extern bool DeleteObject(System.IntPtr hObject);
		[XmlIgnore] public BitmapSource PreviewImage { get; set; }
		public HostObjAttributesInfoExtended()
		{
		}
		[XmlIgnore] public HostObjAttributes FrameHostType { get; set; }
		/// <summary>
		/// Collapsed for any other host type and when FrameHostType is null, because the type
		/// pattern fails on null.
		/// </summary>
		[XmlIgnore] public Visibility IsCurtainWallSettingsVisible
		{
			get
			{
				if (FrameHostType is WallType wallType && wallType.Kind == WallKind.Curtain)
				{
					return Visibility.Visible;
				}
				return Visibility.Collapsed;
			}
		}
		public bool CurtainWallCenterlineIsInCoreLayer { get; set; }
		public HostObjAttributesInfoExtended(HostObjAttributes frameHostType, bool curtainWallCenterlineIsInCoreLayer) : base(frameHostType)
		{
			CurtainWallCenterlineIsInCoreLayer = curtainWallCenterlineIsInCoreLayer;
			FrameHostType = frameHostType;
			// The preview is rendered at 256×256 and then scaled to 32×32 for the list. Without a
			// preview image PreviewImage stays null. The HBITMAP from GetHbitmap and the bitmap are
			// freed once the source is made.
			Bitmap previewImage = frameHostType.GetPreviewImage(new System.Drawing.Size(256, 256));
			if (previewImage != null)
			{
				System.IntPtr hBitmap = previewImage.GetHbitmap();
				// A null palette and Int32Rect.Empty convert the whole bitmap.
				PreviewImage = Imaging.CreateBitmapSourceFromHBitmap(hBitmap, System.IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromWidthAndHeight(32, 32));
				DeleteObject(hBitmap);
				previewImage.Dispose();
			}
		}
	}
}
