/*
 * Defines a workflow activity that writes content into a cell named by a text position. Execute
 * reads three string arguments and forwards them unchanged to the static
 * Plgn_OpenOfficeCalc.cell_change_by_position method. That method's Boolean is returned as the
 * activity result.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.ComponentModel.Composition;
using XHEPluginsCommon.Attributes;

namespace PeldeTro.Plgn.OpenOfficeCalcPlugin.CellsCategory
{
    [Export(typeof(Activity))]
    [LocalizedPluginDisplayName("plugin_display_name", typeof(CellChangeByPosition))]
    [LocalizedCategory("ActivityCategory_Cells", typeof(CellChangeByPosition))]
    [LocalizedDisplayName("ActivityDisplayName_CellChangeByPosition", typeof(CellChangeByPosition))]
    [LocalizedDescription("ActivityDescription_CellChangeByPosition", typeof(CellChangeByPosition))]
    public sealed class CellChangeByPosition : CodeActivity<Boolean>
    {
        #region Arguments Category Main

        [LocalizedPluginDisplayName("plugin_display_name", typeof(CellChangeByPosition))]
        [LocalizedCategory("Main", typeof(CellChangeByPosition))]
        [LocalizedDisplayName("Path", typeof(CellChangeByPosition))]
        [LocalizedDescription("Description_Path", typeof(CellChangeByPosition))]
        [RequiredArgument]
        public InArgument<String> Path { get; set; }

        [LocalizedPluginDisplayName("plugin_display_name", typeof(CellChangeByPosition))]
        [LocalizedCategory("Main", typeof(CellChangeByPosition))]
        [LocalizedDisplayName("CellPosition", typeof(CellChangeByPosition))]
        [LocalizedDescription("Description_CellPosition", typeof(CellChangeByPosition))]
        [RequiredArgument]
        public InArgument<String> CellPosition { get; set; }

        /// <summary>
        /// The content is forwarded as a string with no conversion here; RequiredArgument forces a
        /// binding but not a non-null value.
        /// </summary>
        [LocalizedPluginDisplayName("plugin_display_name", typeof(CellChangeByPosition))]
        [LocalizedCategory("Main", typeof(CellChangeByPosition))]
        [LocalizedDisplayName("CellContent", typeof(CellChangeByPosition))]
        [LocalizedDescription("Description_CellContent", typeof(CellChangeByPosition))]
        [RequiredArgument]
        public InArgument<String> CellContent { get; set; }

        #endregion

        public CellChangeByPosition()
        {
            // The default label is the plugin name and the activity name joined by a colon, for
            // example A:B.
            this.DisplayName = Plgn_OpenOfficeCalc_Object.Properties.Resources.plugin_display_name + ":" + Plgn_OpenOfficeCalc_Object.Properties.Resources.ActivityDisplayName_CellChangeByPosition;
        }

        protected override Boolean Execute(CodeActivityContext context)
        {
            // this. is needed because the locals reuse the property names.
            var Path = this.Path.Get(context);
            var CellPosition = this.CellPosition.Get(context);
            var CellContent = this.CellContent.Get(context);

            // Path, position and content are all strings, so swapping them compiles but writes to
            // the wrong place. Exceptions from the static method propagate out of Execute.
            return Plgn_OpenOfficeCalc_Object.Work.Plgn_OpenOfficeCalc.cell_change_by_position(Path, CellPosition, CellContent);
        }
    }
}
