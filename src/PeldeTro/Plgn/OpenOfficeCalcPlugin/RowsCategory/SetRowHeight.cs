/*
 * Workflow activity that sets one row's height. It passes path, row number, height and table name
 * to Plgn_OpenOfficeCalc.set_row_height and returns that call's bool as Result. It mirrors
 * SetColWidth with rows in place of columns. A false reply is only reported, not turned into a
 * fault, so callers must check Result.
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
    /// CodeActivity&lt;bool&gt; carries the success flag from set_row_height out through Result.
    /// </summary>
    [Export(typeof(System.Activities.Activity))]
    [LocalizedPluginDisplayName("plugin_display_name", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.RowsCategory.SetRowHeight))]
    [LocalizedCategory("ActivityCategory_Rows", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.RowsCategory.SetRowHeight))]
    [LocalizedDisplayName("ActivityDisplayName_SetRowHeight", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.RowsCategory.SetRowHeight))]
    [LocalizedDescription("ActivityDescription_SetRowHeight", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.RowsCategory.SetRowHeight))]
    public sealed class SetRowHeight : CodeActivity<bool>
    {
        [LocalizedPluginDisplayName("plugin_display_name", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.RowsCategory.SetRowHeight))]
        [LocalizedCategory("Main", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.RowsCategory.SetRowHeight))]
        [LocalizedDisplayName("Path", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.RowsCategory.SetRowHeight))]
        [LocalizedDescription("Description_Path", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.RowsCategory.SetRowHeight))]
        [RequiredArgument]
        public InArgument<string> Path { get; set; }

        /// <summary>
        /// The row number reaches set_row_height unchanged, with no range check in this class.
        /// </summary>
        [LocalizedPluginDisplayName("plugin_display_name", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.RowsCategory.SetRowHeight))]
        [LocalizedCategory("Main", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.RowsCategory.SetRowHeight))]
        [LocalizedDisplayName("Row", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.RowsCategory.SetRowHeight))]
        [LocalizedDescription("Description_Row", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.RowsCategory.SetRowHeight))]
        [RequiredArgument]
        public InArgument<int> Row { get; set; }

        /// <summary>
        /// Height is a string, not a number, and is forwarded verbatim. Empty or non-numeric text
        /// is neither parsed nor rejected here, so any such handling lives in set_row_height.
        /// </summary>
        [LocalizedPluginDisplayName("plugin_display_name", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.RowsCategory.SetRowHeight))]
        [LocalizedCategory("Main", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.RowsCategory.SetRowHeight))]
        [LocalizedDisplayName("Height", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.RowsCategory.SetRowHeight))]
        [LocalizedDescription("Description_Height", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.RowsCategory.SetRowHeight))]
        [RequiredArgument]
        public InArgument<string> Height { get; set; }

        /// <summary>
        /// TableName selects the sheet whose row is resized.
        /// </summary>
        [LocalizedPluginDisplayName("plugin_display_name", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.RowsCategory.SetRowHeight))]
        [LocalizedCategory("Main", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.RowsCategory.SetRowHeight))]
        [LocalizedDisplayName("TableName", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.RowsCategory.SetRowHeight))]
        [LocalizedDescription("Description_TableName", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.RowsCategory.SetRowHeight))]
        [RequiredArgument]
        public InArgument<string> TableName { get; set; }

        public SetRowHeight()
        {
            // Display name follows the shared plugin-name, colon, activity-name form.
            this.DisplayName = Plgn_OpenOfficeCalc_Object.Properties.Resources.plugin_display_name +":"+ Plgn_OpenOfficeCalc_Object.Properties.Resources.ActivityDisplayName_SetRowHeight;
        }

        protected override bool Execute(CodeActivityContext context)
        {
            // Height and TableName are both strings, and the call order is path, row, height,
            // table. Swapping the last two would compile and send the sheet name as the height.
            return Plgn_OpenOfficeCalc.set_row_height(this.Path.Get(context), this.Row.Get(context), this.Height.Get(context), this.TableName.Get(context));
        }
    }
}
