using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Autodesk.Revit.DB;
using ObvoTra.CutOpening.Domain.Enums;
using ObvoTra.CutOpening.Mui;
using ObvoTra.CutOpening.Structural.Enums;
using ObvoTra.CutOpening.Structural.Models.CuttingElements;
using ObvoTra.CutOpening.Structural.Models.Pair;

namespace ObvoTra.CutOpening.Structural.MepOpenings.BuisnessLogic.HtmlInterferenceReader
{
    /// <summary>
    /// Reads Revit's interference check report (HTML): each table row names two clashing elements as
    /// "Category : Family : Type : id N". A row gives a pair when one of its elements is a cutting
    /// element (duct, pipe, cable tray, conduit or beam) and the other is its host; every other row is
    /// told in the report.
    /// </summary>
    public class MepHtmlParser
    {
        private static readonly Regex RowRegex = new Regex("<tr[^>]*>(.*?)</tr>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex CellRegex = new Regex("<td[^>]*>(.*?)</td>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex IdRegex = new Regex(@":\s*id\s+(\d+)\s*$", RegexOptions.IgnoreCase);

        private readonly CoBimCoreManager _coCore;

        public MepHtmlParser(CoBimCoreManager coCore)
        {
            _coCore = coCore;
        }

        /// <summary>
        /// One line per report row that gave no pair, from the last file read.
        /// </summary>
        public List<string> Report { get; } = new List<string>();

        /// <summary>
        /// What the last file read gave, for the browse windows: the pairs read, the new ones, then the report's lines.
        /// </summary>
        public string Summary(int pairsRead, int newPairs)
        {
            var lines = new List<string>
            {
                string.Format(CutOpeningMui.GetString("messageReportPairsRead", "{0} pairs read, {1} of them new."), pairsRead, newPairs)
            };
            lines.AddRange(Report);
            return string.Join(System.Environment.NewLine, lines);
        }

        /// <summary>
        /// The pairs of the report, each once, in state Add.
        /// </summary>
        public List<ElementPair> ReadPairs(string htmlFilePath)
        {
            Report.Clear();
            Document doc = _coCore.DocH.CurrentProjectDocument;
            var pairs = new List<ElementPair>();
            foreach (Match row in RowRegex.Matches(File.ReadAllText(htmlFilePath)))
            {
                var ids = CellRegex.Matches(row.Groups[1].Value).Cast<Match>()
                    .Select(cell => WebUtility.HtmlDecode(Regex.Replace(cell.Groups[1].Value, "<[^>]+>", "")).Trim())
                    .Select(text => IdRegex.Match(text))
                    .Where(match => match.Success)
                    .Select(match => long.Parse(match.Groups[1].Value))
                    .ToList();
                if (ids.Count < 2)
                {
                    continue;
                }

                Element first = doc.GetElement(new ElementId(ids[0]));
                Element second = doc.GetElement(new ElementId(ids[1]));
                if (first == null || second == null)
                {
                    Report.Add(string.Format(CutOpeningMui.GetString("messageElementNotFound", "Element id {0} is not in the document."), first == null ? ids[0] : ids[1]));
                    continue;
                }

                bool firstCuts = IsCuttingElement(first);
                bool secondCuts = IsCuttingElement(second);
                if (firstCuts == secondCuts)
                {
                    Report.Add(string.Format(CutOpeningMui.GetString("messageNoCuttingElementAndHost", "Elements {0} and {1} are not a cutting element and its host."), ids[0], ids[1]));
                    continue;
                }

                Element cutting = firstCuts ? first : second;
                Element host = firstCuts ? second : first;
                if (pairs.Any(p => p.CuttingElement.Id == cutting.Id.Value && p.HostElement.Id == host.Id.Value))
                {
                    continue;
                }
                pairs.Add(new ElementPair
                {
                    CuttingElement = new CuttingElement { Id = cutting.Id.Value, oElement = cutting },
                    HostElement = new HostElement { Id = host.Id.Value, oElement = host },
                    PairStateType = ElementChangeType.Add
                });
            }
            return pairs;
        }

        private static bool IsCuttingElement(Element element)
        {
            return GlobalParametersOpenings.GetElementCategoryEnumByCutElement(new CuttingElement { oElement = element }, ElementForm.Round) != ElementCategory.Unknown;
        }
    }
}
