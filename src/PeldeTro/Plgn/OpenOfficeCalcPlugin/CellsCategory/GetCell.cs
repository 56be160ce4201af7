/*
 * Workflow activity that reads one spreadsheet cell by numeric row and column. It pulls a file
 * path, a row and a column from the CodeActivityContext and passes them to
 * Plgn_OpenOfficeCalc.get_cell. The string that call returns becomes the activity's Result. The
 * class keeps no fields of its own, so one instance can run many times, each run reading fresh
 * values from whatever the arguments are bound to.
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
    /// The MEF Export under the base Activity type lets a composition container discover this class
    /// as one activity among many. The Localized* attributes name resource keys for the plugin,
    /// category, display name and description, each paired with this type.
    /// </summary>
    [Export(typeof(System.Activities.Activity))]
    [LocalizedPluginDisplayName("plugin_display_name", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.CellsCategory.GetCell))]
    [LocalizedCategory("ActivityCategory_Cells", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.CellsCategory.GetCell))]
    [LocalizedDisplayName("ActivityDisplayName_GetCell", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.CellsCategory.GetCell))]
    [LocalizedDescription("ActivityDescription_GetCell", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.CellsCategory.GetCell))]
    public sealed class GetCell : CodeActivity<string>
    {
        /// <summary>
        /// RequiredArgument makes workflow validation report an error when Path is left unbound. It
        /// checks only that a value is bound, not what the value is.
        /// </summary>
        [LocalizedPluginDisplayName("plugin_display_name", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.CellsCategory.GetCell))]
        [LocalizedCategory("Main", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.CellsCategory.GetCell))]
        [LocalizedDisplayName("Path", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.CellsCategory.GetCell))]
        [LocalizedDescription("Description_Path", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.CellsCategory.GetCell))]
        [RequiredArgument]
        public InArgument<string> Path { get; set; }

        /// <summary>
        /// Row is passed through untouched. Whether it counts from zero or one is settled inside
        /// get_cell, not here.
        /// </summary>
        [LocalizedPluginDisplayName("plugin_display_name", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.CellsCategory.GetCell))]
        [LocalizedCategory("Main", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.CellsCategory.GetCell))]
        [LocalizedDisplayName("Row", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.CellsCategory.GetCell))]
        [LocalizedDescription("Description_Row", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.CellsCategory.GetCell))]
        [RequiredArgument]
        public InArgument<int> Row { get; set; }

        [LocalizedPluginDisplayName("plugin_display_name", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.CellsCategory.GetCell))]
        [LocalizedCategory("Main", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.CellsCategory.GetCell))]
        [LocalizedDisplayName("Col", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.CellsCategory.GetCell))]
        [LocalizedDescription("Description_Col", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.CellsCategory.GetCell))]
        [RequiredArgument]
        public InArgument<int> Col { get; set; }

        public GetCell()
        {
            // The name is built as the plugin name, a colon, then the activity name; resources
            // "Calc" and "Get cell" would give "Calc:Get cell". Setting it in the constructor
            // gives every new instance this default, which a workflow author can still overwrite.
            this.DisplayName = Plgn_OpenOfficeCalc_Object.Properties.Resources.plugin_display_name +":"+ Plgn_OpenOfficeCalc_Object.Properties.Resources.ActivityDisplayName_GetCell;
        }

        protected override string Execute(CodeActivityContext context)
        {
            // Get(context) works only while Execute runs. The three arguments are read left to
            // right (Path, Row, Col), and any exception from get_cell leaves Execute and faults
            // the activity.
            return Plgn_OpenOfficeCalc.get_cell(this.Path.Get(context), this.Row.Get(context), this.Col.Get(context));
        }
    }
}
