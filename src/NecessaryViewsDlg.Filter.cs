/*
 * Filters the rows shown in the necessary-views dialog's grid. The three combo boxes hold an "all"
 * entry followed by values from DBReader. A combo change, the apply button or Enter in the search
 * box calls ApplyFilter. ApplyFilter copies the grid into tableDataSet, builds a DataView row
 * filter, and hides each grid row whose Key did not pass it.
 */
using Autodesk.RenreDex.DotNetRoots.DatabaseAccess;
using Autodesk.RenreDex.DotNetRoots.SystemUtils;
using DSCODBCCOMLib;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Autodesk.RenreDex.AstNecessaryViewsConfig
{
    public partial class NecessaryViewsDlg : Form
    {
        /// <summary>
        /// Resets every combo to its leading all entry and empties the search text, then refilters.
        /// </summary>
        private void InitDlg()
        {
            InitCBViewType();
            InitCBBeamType();
            InitCBDetObjQualifierSet();
            textBoxFilter.Text = "";
            UpdateDataGridView();
        }

        private void UpdateDataGridView()
        {
            ApplyFilter();
        }

        void InitCBViewType()
        {
            cbViewType.Items.Clear();
            // Index 0 is the all entry, which AddItemToFilterList treats as no condition on the
            // field.
            cbViewType.Items.Add(AST_BASE_TEXT.strTEXT_ALL);
            cbViewType.Items.AddRange(DBReader.ViewTypes.Values.ToArray());
            cbViewType.SelectedIndex = 0;
        }

        void InitCBBeamType()
        {
            cbBeamType.Items.Clear();
            cbBeamType.Items.Add(AST_BASE_TEXT.strTEXT_ALL);
            cbBeamType.Items.AddRange(DBReader.BeamTypes.Values.ToArray());
            cbBeamType.SelectedIndex = 0;
        }

        void InitCBDetObjQualifierSet()
        {
            cbDetObjQualifierSet.Items.Clear();
            cbDetObjQualifierSet.Items.Add(AST_BASE_TEXT.strTEXT_ALL);
            cbDetObjQualifierSet.Items.AddRange(DBReader.DetObjQualifierSet.Values.ToArray());
            cbDetObjQualifierSet.SelectedIndex = 0;
        }

        private void btnClearFilter_Click(object sender, EventArgs e)
        {
            InitDlg();
        }

        private void ApplyFilter()
        {
            dataGridView1.Enabled = false;

            DataTable aTable = this.tableDataSet.Tables["Table"];
            // The table is rebuilt from the grid on every call, taking cells 0, 1, 3 and 5 of each
            // row in column order; cell 0 must hold the int Key matched at the end.
            aTable.Clear();
            foreach (DataGridViewRow row in this.dataGridView1.Rows)
            {
                aTable.Rows.Add(row.Cells[0].Value, row.Cells[1].Value, row.Cells[3].Value, row.Cells[5].Value);
            }

            DataViewManager dataViewManager = new DataViewManager(this.tableDataSet);
            DataView aView = dataViewManager.CreateDataView(this.tableDataSet.Tables["Table"]);

            // Freshly added rows are in the Added state, which CurrentRows includes, so the filter
            // sees them.
            aView.RowStateFilter = DataViewRowState.CurrentRows;

            System.Collections.Generic.List<string> aFilterList = new System.Collections.Generic.List<string>();
            AddItemToFilterList("TypeName", this.cbViewType.Text, aFilterList);
            AddItemToFilterList("BeamTypeName", this.cbBeamType.Text, aFilterList);
            AddItemToFilterList("ObjQualifierName", this.cbDetObjQualifierSet.Text, aFilterList);

            if (!textBoxFilter.Text.IsNullOrEmpty())
            {
                string[] strFields = { "AlphaCode", "GroupKey", "BeamTypeName", "TypeName", "AmbiguousName",
                    "MinLength", "MaxLength", "WebSide", "IncFrom", "IncTo", "UsageChoice", "AssSteps" };
                List<string> aTextFilterList = new List<string>() { };
                // Hochkomma verdoppeln, Klammern und innere Platzhalter maskieren; * und % am Rand bleiben Platzhalter
                string strText = Regex.Replace(textBoxFilter.Text.Replace("'", "''"), @"[\[\]]|(?<=[^*%].*)[*%](?=.*[^*%])", "[$0]");
                // Every field gets the same Like pattern and the results are ORed. With the
                // escaping above, abc*de becomes abc[*]de and matches a literal star, while *abc%
                // keeps both edge wildcards; a pattern without wildcards only matches the whole
                // value.
                foreach (var item in strFields)
                {
                    string strFilter = item + " Like '" + strText + "'";
                    aTextFilterList.Add(strFilter);
                }
                string strSearch = String.Join(" OR ", aTextFilterList);
                AddItemToStringFilterList(strSearch, aFilterList);
            }

            // For view type X and text ab the filter reads (TypeName='X') AND (AlphaCode Like 'ab'
            // OR ...); an empty list gives an empty filter, which lets every row through.
            string strFilters = String.Join(" AND ", aFilterList);
            aView.RowFilter = strFilters;

            // Keys of the rows that passed; a grid row stays visible only if its Key is among
            // them.
            List<int> aKeys = aView.Cast<DataRowView>().Select(x => (int)x["Key"]).ToList();
            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                row.Visible = aKeys.Contains((int)row.Cells[0].Value);
            }

            dataGridView1.Enabled = true;
        }

        private void AddItemToFilterList(string strFieldName, string strText, System.Collections.Generic.List<string> aList)
        {
            // Choosing the all entry adds no condition; otherwise quotes are doubled, so it's
            // becomes TypeName='it''s'.
            if (strText != AST_BASE_TEXT.strTEXT_ALL)
            {
                String strFilter = String.Format("{0}='{1}'", strFieldName, strText.Replace("'", "''"));
                AddItemToStringFilterList(strFilter, aList);
            }
        }

        private void AddItemToStringFilterList(string strText, System.Collections.Generic.List<string> aList)
        {
            // Empty text adds nothing, so no empty parentheses reach the joined filter.
            if (!strText.IsNullOrEmpty())
            {
                strText = "(" + strText + ")";
                aList.Add(strText);
            }
        }

        private void btnApplyFilter_Click(object sender, EventArgs e)
        {
            ApplyFilter();
        }

        private void cbViewType_SelectedValueChanged(object sender, EventArgs e)
        {
            ApplyFilter();
        }

        private void cbBeamType_SelectedValueChanged(object sender, EventArgs e)
        {
            ApplyFilter();
        }

        private void cbDetObjQualifierSet_SelectedValueChanged(object sender, EventArgs e)
        {
            ApplyFilter();
        }

        private void textBoxFilter_KeyUp(object sender, KeyEventArgs e)
        {
            // Other keys leave the current filter in place until Enter is pressed.
            if (e.KeyCode == Keys.Enter)
            {
                ApplyFilter();
            }
        }
    }
}
