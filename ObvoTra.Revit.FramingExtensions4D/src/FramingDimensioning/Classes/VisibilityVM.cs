/*
 * Holds the front, side and back visibility choices with change notification, plus a read-only
 * flag for the front option. SettingsChangeed keeps them consistent: while side or back is on,
 * front is locked and forced on.
 */
using ObvoTra.Utilities;
using System.ComponentModel;
using System.Xml.Serialization;

namespace ObvoTra.Revit.FramingExtensions4D.FramingDimensioning.Classes
{
	public class VisibilityVM : INotifyPropertyChanged
	{
		private bool _back;
		private bool _front = true;
		private bool _side = true;
		private bool _isMainGeomentryFrontReadOnly = true;
		public VisibilityVM()
		{
		}
		/// <summary>
		/// Copies only the three choices. IsMainGeomentryFrontReadOnly and
		/// IncludePrecastConcreateToConreate keep their defaults of true and false.
		/// </summary>
		public VisibilityVM(VisibilityVM from)
		{
			Back = from.Back;
			Front = from.Front;
			Side = from.Side;
		}
		public bool Front
		{
			get
			{
				return _front;
			}
			set
			{
				_front = value;
				OnPropertyChanged("Front");
			}
		}
		public bool Side
		{
			get
			{
				return _side;
			}
			set
			{
				_side = value;
				OnPropertyChanged("Side");
			}
		}
		public bool Back
		{
			get
			{
				return _back;
			}
			set
			{
				_back = value;
				OnPropertyChanged("Back");
			}
		}
		public event PropertyChangedEventHandler PropertyChanged;
		protected void OnPropertyChanged(string name)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
		}
		/// <summary>
		/// True means the front option is locked. SettingsChangeed sets it whenever Side or Back is
		/// on.
		/// </summary>
		[XmlIgnore] public bool IsMainGeomentryFrontReadOnly
		{
			get
			{
				return _isMainGeomentryFrontReadOnly;
			}
			set
			{
				_isMainGeomentryFrontReadOnly = value;
				OnPropertyChanged("IsMainGeomentryFrontReadOnly");
			}
		}
		/// <summary>
		/// Each property is set only when its value differs, so it notifies only on a real change.
		/// Example: with Front false, Side false and Back true, the front option is locked and
		/// Front becomes true.
		/// </summary>
		public void SettingsChangeed(object sender, PropertyChangedEventArgs e)
		{
			try
			{
				if (!Side && !Back)
				{
					if (IsMainGeomentryFrontReadOnly)
					{
						IsMainGeomentryFrontReadOnly = false;
					}
				}
				else
				{
					if (!IsMainGeomentryFrontReadOnly)
					{
						IsMainGeomentryFrontReadOnly = true;
					}
					if (!Front)
					{
						Front = true;
					}
				}
			}
			catch
			{
			}
		}
		/// <summary>
		/// MemberwiseClone copies every field, including the PropertyChanged delegate, so the copy
		/// notifies the same subscribers.
		/// </summary>
		public VisibilityVM GetCopy()
		{
			return (VisibilityVM)MemberwiseClone();
		}
		public bool IncludePrecastConcreateToConreate { get; set; }
	}
}
