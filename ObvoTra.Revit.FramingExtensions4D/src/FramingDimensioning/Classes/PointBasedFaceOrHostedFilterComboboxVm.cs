/*
 * Backs a combo box that chooses whether point-based elements are filtered to face-based ones,
 * hosted ones or all. The selection is not kept in the view model; it is read and written straight
 * through the FilterElementsConfiguration passed in. Visibility also depends on the global smart
 * dimensions proficiency level.
 */
using System.Collections.ObjectModel;
using System.Windows;
using ObvoTra.CommonControls.UI;
using ObvoTra.Common.Model;
using ObvoTra.CommonControls.UI.DisplayModel;
using ObvoTra.Revit.FramingDimensioning.BusinessLogic.Model.Rule;

namespace ObvoTra.Revit.FramingExtensions4D.FramingDimensioning.Classes
{
	public class PointBasedFaceOrHostedFilterComboboxVm : ComboBoxVm<PointFaceOrHostBasedFilter>
	{
		private readonly FilterElementsConfiguration _model;
		public new Visibility IsVisible
		{
			get
			{
				// This check overrides the stored value, so SetVisibility has no visible effect
				// while the level is NoprofiencyAtAll.
				if (GLOBAL_SETTINGS.UserProficiencySmartDimensions == UserProficiencyLevel.NoprofiencyAtAll)
				{
					return Visibility.Collapsed;
				}
				return _isVisible;
			}
			private set => SetProperty(ref _isVisible, value, "IsVisible");
		}
		private Visibility _isVisible = Visibility.Collapsed;
		public PointBasedFaceOrHostedFilterComboboxVm(FilterElementsConfiguration model)
		{
			_model = model;
			Init();
		}
		/// <summary>
		/// Leaves _model null, so only instances built with a model can read or set CurrentItem.
		/// </summary>
		public PointBasedFaceOrHostedFilterComboboxVm()
		{
			Init();
		}
		private void Init()
		{
			// Each entry pairs the enum name as key, a localized caption and the enum value. The
			// list order follows this order.
			base.AvailableItems = new ObservableCollection<DisplayModel<PointFaceOrHostBasedFilter>>
			{
				new DisplayModel<PointFaceOrHostBasedFilter>(PointFaceOrHostBasedFilter.Any.ToString(), Ac.Mui.Localization.GetString("globalCaptionAll"), PointFaceOrHostBasedFilter.Any),
				new DisplayModel<PointFaceOrHostBasedFilter>(PointFaceOrHostBasedFilter.FaceBased.ToString(), Ac.Mui.Localization.GetString("globalCaptionOnlyFaceBased"), PointFaceOrHostBasedFilter.FaceBased),
				new DisplayModel<PointFaceOrHostBasedFilter>(PointFaceOrHostBasedFilter.Hosted.ToString(), Ac.Mui.Localization.GetString("globalCaptionOnlyHosted"), PointFaceOrHostBasedFilter.Hosted)
			};
		}
		public override PointFaceOrHostBasedFilter CurrentItem
		{
			get
			{
				return _model.FaceOrHostBasedFilter;
			}
			set
			{
				_model.FaceOrHostBasedFilter = value;
				OnPropertyChanged("CurrentItem");
			}
		}
		public void SetVisibility(Visibility visibility)
		{
			IsVisible = visibility;
		}
	}
}
