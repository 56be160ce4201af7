/*
 * Defines a workflow activity that adds an annotation to a cell named by a text position rather
 * than by row and column numbers. Execute reads the five bound arguments and passes them, in
 * declaration order, to the static Plgn_OpenOfficeCalc.cell_add_annotation_by_position method. The
 * Boolean that method returns becomes the activity result, and no state is kept on the instance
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
    /// The MEF export under Activity is what makes the class discoverable. The localized attributes
    /// name resource keys resolved against this type.
    /// </summary>
    [Export(typeof(Activity))]
    [LocalizedPluginDisplayName("plugin_display_name", typeof(CellAddAnnotationByPosition))]
    [LocalizedCategory("ActivityCategory_Cells", typeof(CellAddAnnotationByPosition))]
    [LocalizedDisplayName("ActivityDisplayName_CellAddAnnotationByPosition", typeof(CellAddAnnotationByPosition))]
    [LocalizedDescription("ActivityDescription_CellAddAnnotationByPosition", typeof(CellAddAnnotationByPosition))]
    public sealed class CellAddAnnotationByPosition : CodeActivity<Boolean>
    {
        #region Arguments Category Main

        /// <summary>
        /// RequiredArgument only forces a binding at validation time; it does not stop the bound
        /// value from being null or empty at run time.
        /// </summary>
        [LocalizedPluginDisplayName("plugin_display_name", typeof(CellAddAnnotationByPosition))]
        [LocalizedCategory("Main", typeof(CellAddAnnotationByPosition))]
        [LocalizedDisplayName("Path", typeof(CellAddAnnotationByPosition))]
        [LocalizedDescription("Description_Path", typeof(CellAddAnnotationByPosition))]
        [RequiredArgument]
        public InArgument<String> Path { get; set; }

        /// <summary>
        /// The position is forwarded as text with no format check here, so how it is read is left
        /// wholly to the static method.
        /// </summary>
        [LocalizedPluginDisplayName("plugin_display_name", typeof(CellAddAnnotationByPosition))]
        [LocalizedCategory("Main", typeof(CellAddAnnotationByPosition))]
        [LocalizedDisplayName("CellPosition", typeof(CellAddAnnotationByPosition))]
        [LocalizedDescription("Description_CellPosition", typeof(CellAddAnnotationByPosition))]
        [RequiredArgument]
        public InArgument<String> CellPosition { get; set; }

        [LocalizedPluginDisplayName("plugin_display_name", typeof(CellAddAnnotationByPosition))]
        [LocalizedCategory("Main", typeof(CellAddAnnotationByPosition))]
        [LocalizedDisplayName("AnnotationAuthor", typeof(CellAddAnnotationByPosition))]
        [LocalizedDescription("Description_AnnotationAuthor", typeof(CellAddAnnotationByPosition))]
        [RequiredArgument]
        public InArgument<String> AnnotationAuthor { get; set; }

        [LocalizedPluginDisplayName("plugin_display_name", typeof(CellAddAnnotationByPosition))]
        [LocalizedCategory("Main", typeof(CellAddAnnotationByPosition))]
        [LocalizedDisplayName("AnnotationComment", typeof(CellAddAnnotationByPosition))]
        [LocalizedDescription("Description_AnnotationComment", typeof(CellAddAnnotationByPosition))]
        [RequiredArgument]
        public InArgument<String> AnnotationComment { get; set; }

        /// <summary>
        /// Forwarded as an unparsed string; any reading of its contents happens in the static
        /// method.
        /// </summary>
        [LocalizedPluginDisplayName("plugin_display_name", typeof(CellAddAnnotationByPosition))]
        [LocalizedCategory("Main", typeof(CellAddAnnotationByPosition))]
        [LocalizedDisplayName("JsonAnnotationSettings", typeof(CellAddAnnotationByPosition))]
        [LocalizedDescription("Description_JsonAnnotationSettings", typeof(CellAddAnnotationByPosition))]
        [RequiredArgument]
        public InArgument<String> JsonAnnotationSettings { get; set; }

        #endregion

        public CellAddAnnotationByPosition()
        {
            // The label is the plugin name, a colon, then this activity's name, both taken from
            // resources when the instance is built.
            this.DisplayName = Plgn_OpenOfficeCalc_Object.Properties.Resources.plugin_display_name + ":" + Plgn_OpenOfficeCalc_Object.Properties.Resources.ActivityDisplayName_CellAddAnnotationByPosition;
        }

        protected override Boolean Execute(CodeActivityContext context)
        {
            // The locals share the property names, so this. is what reaches the argument; dropping
            // it makes the initializer refer to the local itself, which does not compile.
            var Path = this.Path.Get(context);
            var CellPosition = this.CellPosition.Get(context);
            var AnnotationAuthor = this.AnnotationAuthor.Get(context);
            var AnnotationComment = this.AnnotationComment.Get(context);
            var JsonAnnotationSettings = this.JsonAnnotationSettings.Get(context);

            // Path, position, author, comment and settings are all strings, so a reordering here
            // would compile silently and send values to the wrong parameters.
            return Plgn_OpenOfficeCalc_Object.Work.Plgn_OpenOfficeCalc.cell_add_annotation_by_position(Path, CellPosition, AnnotationAuthor, AnnotationComment, JsonAnnotationSettings);
        }
    }
}
