/*
 * Workflow activity that reads a row from a named sheet. It takes path, row number and table name
 * from the context and passes them to Plgn_OpenOfficeCalc.get_row_content_by_table in that order.
 * The returned string becomes Result. It is GetRowContent plus TableName, and like the others it
 * keeps no state between executions.
 */
using System.Activities;
using System.ComponentModel.Composition;
using System.ComponentModel;
using System.Runtime;
using XHEPluginsCommon.Attributes;
using System.Windows;
using Plgn_OpenOfficeCalc_Object.Work;

namespace PeldeTro.Plgn.OpenOfficeCalcPlugin.RowsCategory
{
    /// <summary>
    /// Shares the "ActivityCategory_Rows" key with the other row activities, so they appear
    /// together in the designer.
    /// </summary>
    [Export(typeof(System.Activities.Activity))]
    [LocalizedPluginDisplayName("plugin_display_name", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.RowsCategory.GetRowContentByTable))]
    [LocalizedCategory("ActivityCategory_Rows", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.RowsCategory.GetRowContentByTable))]
    [LocalizedDisplayName("ActivityDisplayName_GetRowContentByTable", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.RowsCategory.GetRowContentByTable))]
    [LocalizedDescription("ActivityDescription_GetRowContentByTable", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.RowsCategory.GetRowContentByTable))]
    public sealed class GetRowContentByTable : CodeActivity<string>
    {
        [LocalizedPluginDisplayName("plugin_display_name", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.RowsCategory.GetRowContentByTable))]
        [LocalizedCategory("Main", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.RowsCategory.GetRowContentByTable))]
        [LocalizedDisplayName("Path", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.RowsCategory.GetRowContentByTable))]
        [LocalizedDescription("Description_Path", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.RowsCategory.GetRowContentByTable))]
        [RequiredArgument]
        public InArgument<string> Path { get; set; }

        /// <summary>
        /// Row is an int and is passed through without any bounds check in this class.
        /// </summary>
        [LocalizedPluginDisplayName("plugin_display_name", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.RowsCategory.GetRowContentByTable))]
        [LocalizedCategory("Main", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.RowsCategory.GetRowContentByTable))]
        [LocalizedDisplayName("Row", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.RowsCategory.GetRowContentByTable))]
        [LocalizedDescription("Description_Row", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.RowsCategory.GetRowContentByTable))]
        [RequiredArgument]
        public InArgument<int> Row { get; set; }

        /// <summary>
        /// TableName is required. Because it is a string like Path, binding the two in the wrong
        /// order is not caught by the compiler or by validation.
        /// </summary>
        [LocalizedPluginDisplayName("plugin_display_name", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.RowsCategory.GetRowContentByTable))]
        [LocalizedCategory("Main", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.RowsCategory.GetRowContentByTable))]
        [LocalizedDisplayName("TableName", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.RowsCategory.GetRowContentByTable))]
        [LocalizedDescription("Description_TableName", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.RowsCategory.GetRowContentByTable))]
        [RequiredArgument]
        public InArgument<string> TableName { get; set; }

        public GetRowContentByTable()
        {
            // Built from two resource strings at construction, giving "<plugin name>:<activity
            // name>".
            this.DisplayName = Plgn_OpenOfficeCalc_Object.Properties.Resources.plugin_display_name +":"+ Plgn_OpenOfficeCalc_Object.Properties.Resources.ActivityDisplayName_GetRowContentByTable;
        }

        protected override string Execute(CodeActivityContext context)
        {
            // The argument order is path, row, table. Only the row is typed differently, so path
            // and table must not be swapped here.
            return Plgn_OpenOfficeCalc.get_row_content_by_table(this.Path.Get(context), this.Row.Get(context), this.TableName.Get(context));
        }
    }
}
