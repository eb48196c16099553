/*
 * A WPF window with one bindable EndType property. It starts at FrameEndType._0Y2X, and every set
 * raises PropertyChanged, even when the value is unchanged.
 */
using ObvoTra.Revit.FramingExtensions4D.FramingJoins;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
namespace ObvoTra.Revit.FramingExtensions4D.Forms
{
    /// <summary>
    /// Interaction logic for UserControl1.xaml
    /// </summary>
    public partial class UserControl1 : Window, INotifyPropertyChanged
    {
        public FrameEndType EndType
        {
            get { return _endType; }

            set {
                _endType = value;
                this.RaisePropertyChanged("EndType");
            }
        }
      

        private FrameEndType _endType = FrameEndType._0Y2X;

        public UserControl1()
        {
            InitializeComponent(); 
        }
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The handler is copied to a local first, so an unsubscribe between the null check and the
        /// call cannot cause a null invocation.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
