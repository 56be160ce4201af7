/*
 * Workflow activity that reads a whole row. It passes a path and a row number to
 * Plgn_OpenOfficeCalc.get_row_content and returns the string it produces as Result. It takes no
 * table name, so which sheet is read is left to that call. GetRowContentByTable is the variant
 * that names the sheet.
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
    /// Exported to MEF under the base Activity type and grouped under the "ActivityCategory_Rows"
    /// key.
    /// </summary>
    [Export(typeof(System.Activities.Activity))]
    [LocalizedPluginDisplayName("plugin_display_name", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.RowsCategory.GetRowContent))]
    [LocalizedCategory("ActivityCategory_Rows", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.RowsCategory.GetRowContent))]
    [LocalizedDisplayName("ActivityDisplayName_GetRowContent", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.RowsCategory.GetRowContent))]
    [LocalizedDescription("ActivityDescription_GetRowContent", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.RowsCategory.GetRowContent))]
    public sealed class GetRowContent : CodeActivity<string>
    {
        [LocalizedPluginDisplayName("plugin_display_name", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.RowsCategory.GetRowContent))]
        [LocalizedCategory("Main", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.RowsCategory.GetRowContent))]
        [LocalizedDisplayName("Path", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.RowsCategory.GetRowContent))]
        [LocalizedDescription("Description_Path", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.RowsCategory.GetRowContent))]
        [RequiredArgument]
        public InArgument<string> Path { get; set; }

        /// <summary>
        /// The row number is forwarded unchanged. Its base and range are decided by
        /// get_row_content.
        /// </summary>
        [LocalizedPluginDisplayName("plugin_display_name", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.RowsCategory.GetRowContent))]
        [LocalizedCategory("Main", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.RowsCategory.GetRowContent))]
        [LocalizedDisplayName("Row", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.RowsCategory.GetRowContent))]
        [LocalizedDescription("Description_Row", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.RowsCategory.GetRowContent))]
        [RequiredArgument]
        public InArgument<int> Row { get; set; }

        public GetRowContent()
        {
            // The default display name joins the plugin name and this activity's name with ":".
            this.DisplayName = Plgn_OpenOfficeCalc_Object.Properties.Resources.plugin_display_name +":"+ Plgn_OpenOfficeCalc_Object.Properties.Resources.ActivityDisplayName_GetRowContent;
        }

        protected override string Execute(CodeActivityContext context)
        {
            // Path is read before Row. Whatever string comes back, including an empty or null one,
            // becomes Result without change.
            return Plgn_OpenOfficeCalc.get_row_content(this.Path.Get(context), this.Row.Get(context));
        }
    }
}
