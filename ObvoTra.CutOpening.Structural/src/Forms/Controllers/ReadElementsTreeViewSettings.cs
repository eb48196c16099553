namespace ObvoTra.CutOpening.Structural.Forms.Controllers
{
    /// <summary>
    /// The reader's last tree layout: reversed is by host element, else by cutting element.
    /// </summary>
    public class ReadElementsTreeViewSettings
    {
        public bool Reversed { get; set; }
    }
}
