// Namespaces of the suite that files of ObvoTra.Common import and that hold nothing they call.
namespace ObvoTra.UnitUtilities { }
namespace ObvoTra.CommonControls.Filtering.Implementations.RecursiveFilter.ViewModel { }
namespace ObvoTra.CommonControls.UserControls.Filtering.Implementations.RecursiveFilter.ViewModel { }
