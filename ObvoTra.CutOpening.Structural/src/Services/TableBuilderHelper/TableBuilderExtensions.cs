using System.Data;
using ObvoTra.CutOpening.Structural.Models.Pair;
using ObvoTra.ElementExtentions;

namespace ObvoTra.CutOpening.Structural.Services.TableBuilderHelper
{
    public static class TableBuilderExtensions
    {
        /// <summary>
        /// Fills a row's pair columns: the pair GUID, a pseudo UID telling the row's element within its
        /// pair ("&lt;guid&gt;_Cutting", "_Host" or "_Opening"), and every table column named after a
        /// property of ElementPair.
        /// </summary>
        public static void AddReadHtmlMainOpeningsData(DataRow row, ElementInfoCS info)
        {
            if (!(info.AdditionalData is ElementPair pair))
            {
                return;
            }
            row[GlobalParametersOpenings.ColumnNamePairGuid] = pair.PairGuid;
            string role = info.InterferenceElement == pair.CuttingElement ? "Cutting"
                : info.InterferenceElement == pair.HostElement ? "Host" : "Opening";
            row["COPseudoUID"] = pair.PairGuid + "_" + role;
            foreach (DataColumn column in row.Table.Columns)
            {
                var property = typeof(ElementPair).GetProperty(column.ColumnName);
                if (property != null && column.ColumnName != GlobalParametersOpenings.ColumnNamePairGuid)
                {
                    row[column] = property.GetValue(pair)?.ToString() ?? "";
                }
            }
        }

        /// <summary>
        /// True for the element values the reader does not show: the mark belongs to openings, which the
        /// reader does not make.
        /// </summary>
        public static bool FilterOutParameterForReadForm(string parameterName)
        {
            return parameterName == "Mark";
        }
    }
}
