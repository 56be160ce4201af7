/*
 * Workflow activity that returns a sheet's column count as an int. It reads a path and a table
 * name, calls Plgn_OpenOfficeCalc.get_cols_count, and outputs the number it receives. The value is
 * not checked, so a zero or negative count from that call reaches Result as is.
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
    /// Deriving from CodeActivity&lt;int&gt; makes Result an int out-argument, so callers bind it
    /// to an int variable rather than a string.
    /// </summary>
    [Export(typeof(System.Activities.Activity))]
    [LocalizedPluginDisplayName("plugin_display_name", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.ColsCategory.GetColsCount))]
    [LocalizedCategory("ActivityCategory_Cols", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.ColsCategory.GetColsCount))]
    [LocalizedDisplayName("ActivityDisplayName_GetColsCount", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.ColsCategory.GetColsCount))]
    [LocalizedDescription("ActivityDescription_GetColsCount", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.ColsCategory.GetColsCount))]
    public sealed class GetColsCount : CodeActivity<int>
    {
        [LocalizedPluginDisplayName("plugin_display_name", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.ColsCategory.GetColsCount))]
        [LocalizedCategory("Main", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.ColsCategory.GetColsCount))]
        [LocalizedDisplayName("Path", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.ColsCategory.GetColsCount))]
        [LocalizedDescription("Description_Path", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.ColsCategory.GetColsCount))]
        [RequiredArgument]
        public InArgument<string> Path { get; set; }

        /// <summary>
        /// The table name is required, so this activity always targets a named sheet.
        /// </summary>
        [LocalizedPluginDisplayName("plugin_display_name", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.ColsCategory.GetColsCount))]
        [LocalizedCategory("Main", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.ColsCategory.GetColsCount))]
        [LocalizedDisplayName("TableName", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.ColsCategory.GetColsCount))]
        [LocalizedDescription("Description_TableName", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.ColsCategory.GetColsCount))]
        [RequiredArgument]
        public InArgument<string> TableName { get; set; }

        public GetColsCount()
        {
            // Default designer title: plugin name, ":", then the resource text for this activity.
            this.DisplayName = Plgn_OpenOfficeCalc_Object.Properties.Resources.plugin_display_name +":"+ Plgn_OpenOfficeCalc_Object.Properties.Resources.ActivityDisplayName_GetColsCount;
        }

        protected override int Execute(CodeActivityContext context)
        {
            // Path is read before TableName, and the int result is returned directly with no
            // clamping.
            return Plgn_OpenOfficeCalc.get_cols_count(this.Path.Get(context), this.TableName.Get(context));
        }
    }
}
