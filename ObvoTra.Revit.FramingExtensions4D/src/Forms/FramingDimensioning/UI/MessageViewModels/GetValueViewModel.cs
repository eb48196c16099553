/*
 * Holds one text value edited in a dialog, and enables OK only when that value differs from its
 * starting value, is not in an optional reserved list, and passes the FileNameUtils check. Each
 * change to Value raises PropertyChanged, which re-queries OkCommand so the button follows typing.
 * OK closes the view with true.
 */
using System;
using System.Linq;
using System.Windows;
using ObvoTra.CommonControls;
using ObvoTra.Revit.Extentions.Utilities;
using ObvoTra.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Base;
using ObvoTra.Wpf.Extensions.Base;
using MessageBox = ObvoTra.CommonControls.MessageBox;
using MessageBoxButton = ObvoTra.CommonControls.MessageBoxButton;
using MessageBoxImage = ObvoTra.CommonControls.MessageBoxImage;
using MessageBoxResult = ObvoTra.CommonControls.MessageBoxResult;

namespace ObvoTra.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.MessageViewModels
{
    public class GetValueViewModel : ViewModelBaseForDetails
    {
        #region fields

        private string _initialValue;
        private string _value;

        /// <summary>
        /// When null, no reserved-value check is made; SetReservedValues supplies the list after
        /// construction.
        /// </summary>
        private string[] _reservedValues;

        #endregion

        #region constructors

        public GetValueViewModel():this("")
        {
            
        }

        public void SetReservedValues(string[] reservedValues)
        {
            _reservedValues = reservedValues;
        }

        public GetValueViewModel(string initialValue) 
            
        {
            _initialValue = initialValue;
            // Value is assigned before the commands and the handler exist, so this first change
            // never reaches the still-null OkCommand.
            Value = _initialValue;
            InitializeCommands();
            InitializeHandlers();
        }

        #endregion

        #region

        public string Value
        {
            get => _value;
            set
            {
                _value = value;
                OnPropertyChanged();
            }
        }

        #endregion

        #region commands

        public RelayCommand OkCommand { get; private set; }

        private void ExecuteOkCommand(object parameter)
        {
            CloseView(true);
        }

        private bool CanExecuteOkCommand(object parameter)
        {
            // Matches exact strings only: with reserved {"A","B"}, typing "B" disables OK even if
            // it is a valid name.
            if (_reservedValues != null && _reservedValues.Contains(_value))
            {
                return false;
            }

            // An unchanged value also disables OK: starting from "Plan", the value "Plan" returns
            // false, while "Plan2" goes on to the file-name check.
            return _initialValue != Value && FileNameUtils.IsFileNameValid(_value,false);
        }

        #endregion

        #region main

        private void InitializeCommands()
        {
            OkCommand = new RelayCommand(ExecuteOkCommand,CanExecuteOkCommand);
        }

        private void InitializeHandlers()
        {
            PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == nameof(Value))
                {
                    OkCommand.OnCanExecuteChanged();
                }
            };
        }

        #endregion

    }
}
