/*
 * Workflow activity that returns the row count of a named sheet as an int. It reads path and table
 * name, calls Plgn_OpenOfficeCalc.get_rows_count, and returns the number unchanged. Together with
 * GetColsCount it gives the bounds a workflow can loop over before reading rows or cells.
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
    /// CodeActivity&lt;int&gt; gives Result an int type, so the count can feed a loop variable
    /// directly without conversion.
    /// </summary>
    [Export(typeof(System.Activities.Activity))]
    [LocalizedPluginDisplayName("plugin_display_name", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.RowsCategory.GetRowsCount))]
    [LocalizedCategory("ActivityCategory_Rows", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.RowsCategory.GetRowsCount))]
    [LocalizedDisplayName("ActivityDisplayName_GetRowsCount", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.RowsCategory.GetRowsCount))]
    [LocalizedDescription("ActivityDescription_GetRowsCount", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.RowsCategory.GetRowsCount))]
    public sealed class GetRowsCount : CodeActivity<int>
    {
        [LocalizedPluginDisplayName("plugin_display_name", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.RowsCategory.GetRowsCount))]
        [LocalizedCategory("Main", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.RowsCategory.GetRowsCount))]
        [LocalizedDisplayName("Path", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.RowsCategory.GetRowsCount))]
        [LocalizedDescription("Description_Path", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.RowsCategory.GetRowsCount))]
        [RequiredArgument]
        public InArgument<string> Path { get; set; }

        /// <summary>
        /// The table name is required, so the count always refers to a named sheet rather than a
        /// default one.
        /// </summary>
        [LocalizedPluginDisplayName("plugin_display_name", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.RowsCategory.GetRowsCount))]
        [LocalizedCategory("Main", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.RowsCategory.GetRowsCount))]
        [LocalizedDisplayName("TableName", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.RowsCategory.GetRowsCount))]
        [LocalizedDescription("Description_TableName", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.RowsCategory.GetRowsCount))]
        [RequiredArgument]
        public InArgument<string> TableName { get; set; }

        public GetRowsCount()
        {
            // Default designer title, built from the plugin name, a colon and this activity's
            // resource name.
            this.DisplayName = Plgn_OpenOfficeCalc_Object.Properties.Resources.plugin_display_name +":"+ Plgn_OpenOfficeCalc_Object.Properties.Resources.ActivityDisplayName_GetRowsCount;
        }

        protected override int Execute(CodeActivityContext context)
        {
            // Path is evaluated before TableName. The int returned is passed straight through, so
            // a zero count yields 0 in Result.
            return Plgn_OpenOfficeCalc.get_rows_count(this.Path.Get(context), this.TableName.Get(context));
        }
    }
}
