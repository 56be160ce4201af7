/*
 * Workflow activity for a cell read that also names the sheet. It reads path, row, column and
 * table name from the context and passes them in that order to
 * Plgn_OpenOfficeCalc.get_cell_by_table. That call's string answer becomes Result. Apart from the
 * extra TableName argument it mirrors GetCell, and it holds no per-instance state between runs.
 */
using System.Activities;
using System.ComponentModel.Composition;
using System.ComponentModel;
using System.Runtime;
using XHEPluginsCommon.Attributes;
using System.Windows;
using Plgn_OpenOfficeCalc_Object.Work;

namespace PeldeTro.Plgn.OpenOfficeCalcPlugin.CellsCategory
{
    /// <summary>
    /// Shares the "ActivityCategory_Cells" category key with the other cell readers, so a designer
    /// that groups by category lists them together.
    /// </summary>
    [Export(typeof(System.Activities.Activity))]
    [LocalizedPluginDisplayName("plugin_display_name", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.CellsCategory.GetCellByTable))]
    [LocalizedCategory("ActivityCategory_Cells", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.CellsCategory.GetCellByTable))]
    [LocalizedDisplayName("ActivityDisplayName_GetCellByTable", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.CellsCategory.GetCellByTable))]
    [LocalizedDescription("ActivityDescription_GetCellByTable", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.CellsCategory.GetCellByTable))]
    public sealed class GetCellByTable : CodeActivity<string>
    {
        [LocalizedPluginDisplayName("plugin_display_name", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.CellsCategory.GetCellByTable))]
        [LocalizedCategory("Main", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.CellsCategory.GetCellByTable))]
        [LocalizedDisplayName("Path", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.CellsCategory.GetCellByTable))]
        [LocalizedDescription("Description_Path", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.CellsCategory.GetCellByTable))]
        [RequiredArgument]
        public InArgument<string> Path { get; set; }

        /// <summary>
        /// Row and Col are both int, so they go through without conversion. Their base and valid
        /// range are decided by get_cell_by_table.
        /// </summary>
        [LocalizedPluginDisplayName("plugin_display_name", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.CellsCategory.GetCellByTable))]
        [LocalizedCategory("Main", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.CellsCategory.GetCellByTable))]
        [LocalizedDisplayName("Row", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.CellsCategory.GetCellByTable))]
        [LocalizedDescription("Description_Row", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.CellsCategory.GetCellByTable))]
        [RequiredArgument]
        public InArgument<int> Row { get; set; }

        [LocalizedPluginDisplayName("plugin_display_name", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.CellsCategory.GetCellByTable))]
        [LocalizedCategory("Main", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.CellsCategory.GetCellByTable))]
        [LocalizedDisplayName("Col", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.CellsCategory.GetCellByTable))]
        [LocalizedDescription("Description_Col", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.CellsCategory.GetCellByTable))]
        [RequiredArgument]
        public InArgument<int> Col { get; set; }

        /// <summary>
        /// TableName is the only string input besides Path. Binding an empty string passes
        /// RequiredArgument, which checks only that a value is bound.
        /// </summary>
        [LocalizedPluginDisplayName("plugin_display_name", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.CellsCategory.GetCellByTable))]
        [LocalizedCategory("Main", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.CellsCategory.GetCellByTable))]
        [LocalizedDisplayName("TableName", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.CellsCategory.GetCellByTable))]
        [LocalizedDescription("Description_TableName", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.CellsCategory.GetCellByTable))]
        [RequiredArgument]
        public InArgument<string> TableName { get; set; }

        public GetCellByTable()
        {
            // The display text is concatenated once per instance from two resource strings joined
            // by ":".
            this.DisplayName = Plgn_OpenOfficeCalc_Object.Properties.Resources.plugin_display_name +":"+ Plgn_OpenOfficeCalc_Object.Properties.Resources.ActivityDisplayName_GetCellByTable;
        }

        protected override string Execute(CodeActivityContext context)
        {
            // The call takes path, row, col, table. Row and Col are both int, so swapping them
            // here would still compile and would silently read the transposed cell.
            return Plgn_OpenOfficeCalc.get_cell_by_table(this.Path.Get(context), this.Row.Get(context), this.Col.Get(context), this.TableName.Get(context));
        }
    }
}
