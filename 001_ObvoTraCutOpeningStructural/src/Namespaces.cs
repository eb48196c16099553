// Namespaces of the suite that files of ObvoTra.CutOpening.Structural import and that hold nothing they call.
namespace ObvoTra.Global.Arguments { }
namespace ObvoTra.WpfControls.ViewModels { }
namespace ObvoTra.CutOpening.Domain.Elements.MepOpenings { }
