/*
 * Workflow activity that changes one column's width. It passes path, column number, width and
 * table name to Plgn_OpenOfficeCalc.set_col_width and exposes that call's bool reply as Result.
 * The activity never inspects the bool, so a false reply does not fault the workflow; the caller
 * has to test Result itself.
 */
using System.Activities;
using System.ComponentModel.Composition;
using System.ComponentModel;
using System.Runtime;
using XHEPluginsCommon.Attributes;
using System.Windows;
using Plgn_OpenOfficeCalc_Object.Work;

namespace PeldeTro.Plgn.OpenOfficeCalcPlugin.ColsCategory
{
    /// <summary>
    /// CodeActivity&lt;bool&gt; makes Result a bool out-argument carrying the success value from
    /// set_col_width.
    /// </summary>
    [Export(typeof(System.Activities.Activity))]
    [LocalizedPluginDisplayName("plugin_display_name", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.ColsCategory.SetColWidth))]
    [LocalizedCategory("ActivityCategory_Cols", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.ColsCategory.SetColWidth))]
    [LocalizedDisplayName("ActivityDisplayName_SetColWidth", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.ColsCategory.SetColWidth))]
    [LocalizedDescription("ActivityDescription_SetColWidth", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.ColsCategory.SetColWidth))]
    public sealed class SetColWidth : CodeActivity<bool>
    {
        [LocalizedPluginDisplayName("plugin_display_name", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.ColsCategory.SetColWidth))]
        [LocalizedCategory("Main", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.ColsCategory.SetColWidth))]
        [LocalizedDisplayName("Path", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.ColsCategory.SetColWidth))]
        [LocalizedDescription("Description_Path", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.ColsCategory.SetColWidth))]
        [RequiredArgument]
        public InArgument<string> Path { get; set; }

        /// <summary>
        /// The column number is an int and reaches set_col_width unchanged, with no range check in
        /// this class.
        /// </summary>
        [LocalizedPluginDisplayName("plugin_display_name", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.ColsCategory.SetColWidth))]
        [LocalizedCategory("Main", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.ColsCategory.SetColWidth))]
        [LocalizedDisplayName("Col", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.ColsCategory.SetColWidth))]
        [LocalizedDescription("Description_Col", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.ColsCategory.SetColWidth))]
        [RequiredArgument]
        public InArgument<int> Col { get; set; }

        /// <summary>
        /// Width is typed as string, not a number, and is passed on verbatim. Text such as "0", ""
        /// or non-numeric input is not parsed or rejected here, so its handling depends entirely on
        /// set_col_width.
        /// </summary>
        [LocalizedPluginDisplayName("plugin_display_name", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.ColsCategory.SetColWidth))]
        [LocalizedCategory("Main", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.ColsCategory.SetColWidth))]
        [LocalizedDisplayName("Width", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.ColsCategory.SetColWidth))]
        [LocalizedDescription("Description_Width", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.ColsCategory.SetColWidth))]
        [RequiredArgument]
        public InArgument<string> Width { get; set; }

        /// <summary>
        /// TableName picks the sheet whose column is changed.
        /// </summary>
        [LocalizedPluginDisplayName("plugin_display_name", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.ColsCategory.SetColWidth))]
        [LocalizedCategory("Main", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.ColsCategory.SetColWidth))]
        [LocalizedDisplayName("TableName", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.ColsCategory.SetColWidth))]
        [LocalizedDescription("Description_TableName", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.ColsCategory.SetColWidth))]
        [RequiredArgument]
        public InArgument<string> TableName { get; set; }

        public SetColWidth()
        {
            // Display name follows the shared pattern of plugin name, colon, activity name.
            this.DisplayName = Plgn_OpenOfficeCalc_Object.Properties.Resources.plugin_display_name +":"+ Plgn_OpenOfficeCalc_Object.Properties.Resources.ActivityDisplayName_SetColWidth;
        }

        protected override bool Execute(CodeActivityContext context)
        {
            // Width and TableName are both strings, and the call takes them as col, width, table.
            // Swapping the two would compile and pass the sheet name as the width.
            return Plgn_OpenOfficeCalc.set_col_width(this.Path.Get(context), this.Col.Get(context), this.Width.Get(context), this.TableName.Get(context));
        }
    }
}
