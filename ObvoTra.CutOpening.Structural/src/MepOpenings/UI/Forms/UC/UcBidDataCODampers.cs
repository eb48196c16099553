using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ObvoTra.CutOpening.Structural.Forms.DamperUI;
using ObvoTra.CutOpening.Structural.Persistance.DampersMapping;
using ObvoTra.ElementExtentions;
using ObvoTra.Revit.Extentions.BIDGUI.Utils;
using ObvoTra.Utilities.AppDomainUtils;

namespace ObvoTra.CutOpening.Structural.MepOpenings.UI.Forms.UC
{
    /// <summary>
    /// The dampers mapping grid: one row per host type, one column per damper connector shape, each cell
    /// the damper type chosen from that shape's types.
    /// </summary>
    public partial class UcBidDataCO
    {
        public List<MappingColumnData> MappingColumnsData { get; set; }

        /// <summary>
        /// Sets up the grid's content as above; the element values and the sorting the user keeps for the form
        /// are read from the named XML files in the data folder, the holder's defaults staying where there is
        /// no such file.
        /// </summary>
        public void InitializeContentControllers(bool readOnlyGrid, bool loadElementsFromData, bool selectElementsInProject,
                                                 string parametersFileName, string groupingFileName)
        {
            InitializeContentControllers(readOnlyGrid, loadElementsFromData, selectElementsInProject, "", "", "");
            BidDataHolder.FormDefaultParameters = ApplicationData.DeserializeXml(typeof(List<string>), parametersFileName) as List<string> ?? BidDataHolder.FormDefaultParameters;
            BidDataHolder.FormDefaultGrouping = ApplicationData.DeserializeXml(typeof(List<string>), groupingFileName) as List<string> ?? BidDataHolder.FormDefaultGrouping;
        }

        /// <summary>
        /// Adds the mapping columns to the built table and fills each row with the damper types the stored
        /// mapping gives its host type; the grid shows them as lists of the column's damper types.
        /// </summary>
        public void AddDampersConfigurationColumnsAndFillInitialData(MappingConfiguration mappingInfo)
        {
            var table = BidDataHolder.DT;
            var stored = mappingInfo?.MappingElementsInfo ?? new List<MappingElementInfo>();
            foreach (var mappingColumn in MappingColumnsData ?? new List<MappingColumnData>())
            {
                table.Columns.Add(mappingColumn.AdditionalColumn);
                foreach (DataRow row in table.Rows)
                {
                    string hostTypeUniqueId = (row[BidDataUtils.ColumnNameElementInfo] as ElementInfoCS)?.Element?.UniqueId;
                    var damper = mappingColumn.MappingElementsInfo.FirstOrDefault(choice => stored.Any(m => m.HostTypeUniqueId == hostTypeUniqueId
                                                                                                        && m.ConnectorShape == choice.ConnectorShape
                                                                                                        && m.ElementTypeId == choice.ElementTypeId));
                    row[mappingColumn.AdditionalColumn] = (object)damper ?? DBNull.Value;
                }
            }
            ShowMappingColumnsAsChoices();
            dataGridView.DataBindingComplete += (sender, e) => ShowMappingColumnsAsChoices();
        }

        private void ShowMappingColumnsAsChoices()
        {
            foreach (var mappingColumn in MappingColumnsData ?? new List<MappingColumnData>())
            {
                string name = mappingColumn.AdditionalColumn.ColumnName;
                var current = dataGridView.Columns[name];
                if (current is DataGridViewComboBoxColumn)
                {
                    continue;
                }
                var choices = new DataGridViewComboBoxColumn { Name = name, DataPropertyName = name, HeaderText = name, ValueType = typeof(MappingElementInfo) };
                choices.Items.AddRange(mappingColumn.MappingElementsInfo.ToArray<object>());
                int index = current?.Index ?? dataGridView.Columns.Count;
                if (current != null)
                {
                    dataGridView.Columns.Remove(current);
                }
                dataGridView.Columns.Insert(index, choices);
            }
        }
    }
}
