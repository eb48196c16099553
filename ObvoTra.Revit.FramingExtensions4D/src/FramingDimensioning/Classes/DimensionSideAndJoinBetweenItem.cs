/*
 * Holds, for one position of elements in a view, whether dimensions are created and whether
 * dimensions are joined between positions, with a localized label for that position.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using ObvoTra.Revit.FramingExtensions4D.Annotations;

namespace ObvoTra.Revit.FramingExtensions4D.FramingDimensioning.Classes
{
	public class DimensionSideAndJoinBetweenItem : INotifyPropertyChanged
	{
		public DimensionElementsInViewPosition Position;
		private bool _createDimensions;
		/// <summary>
		/// Only this property raises PropertyChanged. JoinDimensionsBetweenPositions and Position
		/// change without notification.
		/// </summary>
		public bool CreateDimensions
		{
			get
			{
				return _createDimensions;
			}
			set
			{
				_createDimensions = value;
				OnPropertyChanged("CreateDimensions");
			}
		}
		public bool JoinDimensionsBetweenPositions { get; set; }
		/// <summary>
		/// Not serialized because it is derived from Position. Front, Back and Sides map to
		/// localized strings, and any other value falls back to the enum member name.
		/// </summary>
		[XmlIgnore] public string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				switch (Position)
				{
					case DimensionElementsInViewPosition.Front:
						return Ac.Mui.Localization.GetString("labelFrontElementsInView");
					case DimensionElementsInViewPosition.Back:
						return Ac.Mui.Localization.GetString("labelBackElementsInView");
					case DimensionElementsInViewPosition.Sides:
						return Ac.Mui.Localization.GetString("labelSideElementsInView");
					default:
						return Position.ToString();
				}
			}
		}
		public DimensionSideAndJoinBetweenItem()
		{
		}
		public event PropertyChangedEventHandler PropertyChanged;
		[NotifyPropertyChangedInvocator]
		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
