/*
 * Workflow activity that reads one cell addressed by a position string instead of numeric row and
 * column. It takes a path and the position, passes both to
 * Plgn_OpenOfficeCalc.get_cell_by_position, and returns the string it gets as Result. Nothing is
 * parsed or validated here, so the position format is whatever that call accepts.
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
    /// Exported to MEF under the base Activity type and grouped under the same
    /// "ActivityCategory_Cells" key as GetCell and GetCellByTable.
    /// </summary>
    [Export(typeof(System.Activities.Activity))]
    [LocalizedPluginDisplayName("plugin_display_name", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.CellsCategory.GetCellByPosition))]
    [LocalizedCategory("ActivityCategory_Cells", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.CellsCategory.GetCellByPosition))]
    [LocalizedDisplayName("ActivityDisplayName_GetCellByPosition", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.CellsCategory.GetCellByPosition))]
    [LocalizedDescription("ActivityDescription_GetCellByPosition", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.CellsCategory.GetCellByPosition))]
    public sealed class GetCellByPosition : CodeActivity<string>
    {
        [LocalizedPluginDisplayName("plugin_display_name", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.CellsCategory.GetCellByPosition))]
        [LocalizedCategory("Main", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.CellsCategory.GetCellByPosition))]
        [LocalizedDisplayName("Path", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.CellsCategory.GetCellByPosition))]
        [LocalizedDescription("Description_Path", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.CellsCategory.GetCellByPosition))]
        [RequiredArgument]
        public InArgument<string> Path { get; set; }

        /// <summary>
        /// CellPosition goes to get_cell_by_position exactly as given. An empty string still
        /// satisfies RequiredArgument, since that attribute checks only that the argument is bound.
        /// </summary>
        [LocalizedPluginDisplayName("plugin_display_name", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.CellsCategory.GetCellByPosition))]
        [LocalizedCategory("Main", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.CellsCategory.GetCellByPosition))]
        [LocalizedDisplayName("CellPosition", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.CellsCategory.GetCellByPosition))]
        [LocalizedDescription("Description_CellPosition", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.CellsCategory.GetCellByPosition))]
        [RequiredArgument]
        public InArgument<string> CellPosition { get; set; }

        public GetCellByPosition()
        {
            // Follows the same pattern as the sibling activities: plugin name, colon, activity
            // name, both read from the Resources class when the instance is constructed.
            this.DisplayName = Plgn_OpenOfficeCalc_Object.Properties.Resources.plugin_display_name +":"+ Plgn_OpenOfficeCalc_Object.Properties.Resources.ActivityDisplayName_GetCellByPosition;
        }

        protected override string Execute(CodeActivityContext context)
        {
            // Path is read before CellPosition. Whatever string get_cell_by_position returns, null
            // included, is stored in Result unchanged.
            return Plgn_OpenOfficeCalc.get_cell_by_position(this.Path.Get(context), this.CellPosition.Get(context));
        }
    }
}
