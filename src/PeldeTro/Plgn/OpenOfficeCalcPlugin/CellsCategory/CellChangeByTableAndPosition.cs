/*
 * Defines a workflow activity that writes content into a cell named by a table name and a text
 * position. Execute reads four string arguments from the context and passes them, unchanged and in
 * a fixed order, to the static Plgn_OpenOfficeCalc.cell_change_by_table_and_position method. The
 * Boolean that method returns becomes the activity result, and nothing is kept on the instance
 * between runs.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.ComponentModel.Composition;
using XHEPluginsCommon.Attributes;

namespace PeldeTro.Plgn.OpenOfficeCalcPlugin.CellsCategory
{
    /// <summary>
    /// Exported as Activity for MEF discovery. The localized attributes name resource keys resolved
    /// through this type.
    /// </summary>
    [Export(typeof(Activity))]
    [LocalizedPluginDisplayName("plugin_display_name", typeof(CellChangeByTableAndPosition))]
    [LocalizedCategory("ActivityCategory_Cells", typeof(CellChangeByTableAndPosition))]
    [LocalizedDisplayName("ActivityDisplayName_CellChangeByTableAndPosition", typeof(CellChangeByTableAndPosition))]
    [LocalizedDescription("ActivityDescription_CellChangeByTableAndPosition", typeof(CellChangeByTableAndPosition))]
    public sealed class CellChangeByTableAndPosition : CodeActivity<Boolean>
    {
        #region Arguments Category Main

        [LocalizedPluginDisplayName("plugin_display_name", typeof(CellChangeByTableAndPosition))]
        [LocalizedCategory("Main", typeof(CellChangeByTableAndPosition))]
        [LocalizedDisplayName("Path", typeof(CellChangeByTableAndPosition))]
        [LocalizedDescription("Description_Path", typeof(CellChangeByTableAndPosition))]
        [RequiredArgument]
        public InArgument<String> Path { get; set; }

        [LocalizedPluginDisplayName("plugin_display_name", typeof(CellChangeByTableAndPosition))]
        [LocalizedCategory("Main", typeof(CellChangeByTableAndPosition))]
        [LocalizedDisplayName("TableName", typeof(CellChangeByTableAndPosition))]
        [LocalizedDescription("Description_TableName", typeof(CellChangeByTableAndPosition))]
        [RequiredArgument]
        public InArgument<String> TableName { get; set; }

        [LocalizedPluginDisplayName("plugin_display_name", typeof(CellChangeByTableAndPosition))]
        [LocalizedCategory("Main", typeof(CellChangeByTableAndPosition))]
        [LocalizedDisplayName("CellPosition", typeof(CellChangeByTableAndPosition))]
        [LocalizedDescription("Description_CellPosition", typeof(CellChangeByTableAndPosition))]
        [RequiredArgument]
        public InArgument<String> CellPosition { get; set; }

        /// <summary>
        /// Passed on as a string with no conversion here; RequiredArgument ensures a binding, not a
        /// non-empty value.
        /// </summary>
        [LocalizedPluginDisplayName("plugin_display_name", typeof(CellChangeByTableAndPosition))]
        [LocalizedCategory("Main", typeof(CellChangeByTableAndPosition))]
        [LocalizedDisplayName("CellContent", typeof(CellChangeByTableAndPosition))]
        [LocalizedDescription("Description_CellContent", typeof(CellChangeByTableAndPosition))]
        [RequiredArgument]
        public InArgument<String> CellContent { get; set; }

        #endregion

        public CellChangeByTableAndPosition()
        {
            // Joins the plugin and activity names from resources with a colon, so A and B give
            // A:B.
            this.DisplayName = Plgn_OpenOfficeCalc_Object.Properties.Resources.plugin_display_name + ":" + Plgn_OpenOfficeCalc_Object.Properties.Resources.ActivityDisplayName_CellChangeByTableAndPosition;
        }

        protected override Boolean Execute(CodeActivityContext context)
        {
            // Without this. each initializer would refer to the same-named local being declared
            // and fail to compile.
            var Path = this.Path.Get(context);
            var TableName = this.TableName.Get(context);
            var CellPosition = this.CellPosition.Get(context);
            var CellContent = this.CellContent.Get(context);

            // The four arguments are all strings, so a reordering would compile silently and, for
            // example, use the position as the table name. Exceptions from the static method
            // propagate out of Execute.
            return Plgn_OpenOfficeCalc_Object.Work.Plgn_OpenOfficeCalc.cell_change_by_table_and_position(Path, TableName, CellPosition, CellContent);
        }
    }
}
