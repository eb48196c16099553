using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using ObvoTra.CutOpening.Structural.MepOpenings.UI.Forms.UC;
using ObvoTra.CutOpening.Structural.Persistance.DampersMapping;
using ObvoTra.ElementExtentions;
using ObvoTra.Revit.Extentions.BIDGUI.Utils;

namespace ObvoTra.CutOpening.Structural.Forms.DamperUI
{
    /// <summary>
    /// Dialog of the dampers mapping: for each host type, the damper type to insert in it per connector
    /// shape. OK stores the mapping in the document.
    /// </summary>
    public class FormDampersConfiguration : Form
    {
        private System.ComponentModel.IContainer components;

        public UcBidDataCO bidData;

        public FormDampersConfiguration()
        {
            InitializeComponent();
            if (!this.DesignMode)
            {
                bidData.CancelClick += bidData_CancelClick;
            }
        }

        /// <summary>
        /// Stores, for each row's host type, the damper type chosen in each mapping column, in a transaction
        /// of its own through the grid's document holder, and closes the dialog with OK.
        /// </summary>
        public void bidData_OkClick(object sender, EventArgs e)
        {
            bidData.dataGridView.EndEdit();
            var mapping = new MappingConfiguration();
            foreach (DataRow row in bidData.BidDataHolder.DT.Rows)
            {
                var hostType = (row[BidDataUtils.ColumnNameElementInfo] as ElementInfoCS)?.Element;
                foreach (var mappingColumn in bidData.MappingColumnsData)
                {
                    if (hostType != null && row[mappingColumn.AdditionalColumn] is MappingElementInfo damper)
                    {
                        mapping.MappingElementsInfo.Add(damper.MapToHostType(hostType.UniqueId));
                    }
                }
            }

            Document doc = bidData.DocumentHolder.CurrentProjectDocument;
            using (Transaction transaction = new Transaction(doc, Text))
            {
                transaction.Start();
                MappingPersistance.SaveDampertMappingInfoForDocument(doc, mapping);
                transaction.Commit();
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void bidData_CancelClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDampersConfiguration));
            this.bidData = new UcBidDataCO();
            this.SuspendLayout();
            // 
            // bidData
            // 
            this.bidData.AllowMultiCategory = true;
            this.bidData.Dock = DockStyle.Fill;
            this.bidData.Location = new Point(6, 6);
            this.bidData.Margin = new Padding(15);
            this.bidData.Name = "bidData";
            this.bidData.Size = new Size(719, 340);
            this.bidData.TabIndex = 0;
            // 
            // FormDampersConfiguration
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(731, 352);
            this.Controls.Add(this.bidData);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MinimumSize = new Size(503, 184);
            this.Name = "FormDampersConfiguration";
            this.Padding = new Padding(6);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Fire Dampers Mapping";
            this.ResumeLayout(false);
        }
    }
}
