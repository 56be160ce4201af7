/*
 * Defines a workflow activity that adds an annotation to a cell named by a table name and a text
 * position. Execute reads six string arguments from the context and passes them straight to the
 * static Plgn_OpenOfficeCalc.cell_add_annotation_by_table_and_position method. It returns that
 * method's Boolean as the activity result. The instance holds no state of its own beyond the
 * display name set in the constructor.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.ComponentModel.Composition;
using XHEPluginsCommon.Attributes;

namespace PeldeTro.Plgn.OpenOfficeCalcPlugin.CellsCategory
{
    /// <summary>
    /// The export under Activity makes the class visible to MEF imports of that type. The localized
    /// attributes refer to resource keys through this type.
    /// </summary>
    [Export(typeof(Activity))]
    [LocalizedPluginDisplayName("plugin_display_name", typeof(CellAddAnnotationByTableAndPosition))]
    [LocalizedCategory("ActivityCategory_Cells", typeof(CellAddAnnotationByTableAndPosition))]
    [LocalizedDisplayName("ActivityDisplayName_CellAddAnnotationByTableAndPosition", typeof(CellAddAnnotationByTableAndPosition))]
    [LocalizedDescription("ActivityDescription_CellAddAnnotationByTableAndPosition", typeof(CellAddAnnotationByTableAndPosition))]
    public sealed class CellAddAnnotationByTableAndPosition : CodeActivity<Boolean>
    {
        #region Arguments Category Main

        /// <summary>
        /// RequiredArgument enforces only that something is bound here at validation time; null or
        /// empty values can still arrive at run time.
        /// </summary>
        [LocalizedPluginDisplayName("plugin_display_name", typeof(CellAddAnnotationByTableAndPosition))]
        [LocalizedCategory("Main", typeof(CellAddAnnotationByTableAndPosition))]
        [LocalizedDisplayName("Path", typeof(CellAddAnnotationByTableAndPosition))]
        [LocalizedDescription("Description_Path", typeof(CellAddAnnotationByTableAndPosition))]
        [RequiredArgument]
        public InArgument<String> Path { get; set; }

        /// <summary>
        /// Passed through as given, with no check here that the table exists.
        /// </summary>
        [LocalizedPluginDisplayName("plugin_display_name", typeof(CellAddAnnotationByTableAndPosition))]
        [LocalizedCategory("Main", typeof(CellAddAnnotationByTableAndPosition))]
        [LocalizedDisplayName("TableName", typeof(CellAddAnnotationByTableAndPosition))]
        [LocalizedDescription("Description_TableName", typeof(CellAddAnnotationByTableAndPosition))]
        [RequiredArgument]
        public InArgument<String> TableName { get; set; }

        /// <summary>
        /// Kept as text and not parsed here, so its format is whatever the static method accepts.
        /// </summary>
        [LocalizedPluginDisplayName("plugin_display_name", typeof(CellAddAnnotationByTableAndPosition))]
        [LocalizedCategory("Main", typeof(CellAddAnnotationByTableAndPosition))]
        [LocalizedDisplayName("CellPosition", typeof(CellAddAnnotationByTableAndPosition))]
        [LocalizedDescription("Description_CellPosition", typeof(CellAddAnnotationByTableAndPosition))]
        [RequiredArgument]
        public InArgument<String> CellPosition { get; set; }

        [LocalizedPluginDisplayName("plugin_display_name", typeof(CellAddAnnotationByTableAndPosition))]
        [LocalizedCategory("Main", typeof(CellAddAnnotationByTableAndPosition))]
        [LocalizedDisplayName("AnnotationAuthor", typeof(CellAddAnnotationByTableAndPosition))]
        [LocalizedDescription("Description_AnnotationAuthor", typeof(CellAddAnnotationByTableAndPosition))]
        [RequiredArgument]
        public InArgument<String> AnnotationAuthor { get; set; }

        [LocalizedPluginDisplayName("plugin_display_name", typeof(CellAddAnnotationByTableAndPosition))]
        [LocalizedCategory("Main", typeof(CellAddAnnotationByTableAndPosition))]
        [LocalizedDisplayName("AnnotationComment", typeof(CellAddAnnotationByTableAndPosition))]
        [LocalizedDescription("Description_AnnotationComment", typeof(CellAddAnnotationByTableAndPosition))]
        [RequiredArgument]
        public InArgument<String> AnnotationComment { get; set; }

        /// <summary>
        /// Forwarded as an unparsed string; any error in its content is not detected by this class.
        /// </summary>
        [LocalizedPluginDisplayName("plugin_display_name", typeof(CellAddAnnotationByTableAndPosition))]
        [LocalizedCategory("Main", typeof(CellAddAnnotationByTableAndPosition))]
        [LocalizedDisplayName("JsonAnnotationSettings", typeof(CellAddAnnotationByTableAndPosition))]
        [LocalizedDescription("Description_JsonAnnotationSettings", typeof(CellAddAnnotationByTableAndPosition))]
        [RequiredArgument]
        public InArgument<String> JsonAnnotationSettings { get; set; }

        #endregion

        public CellAddAnnotationByTableAndPosition()
        {
            // Builds the default label from two resource strings joined by a colon, for example
            // A:B for plugin name A and activity name B.
            this.DisplayName = Plgn_OpenOfficeCalc_Object.Properties.Resources.plugin_display_name + ":" + Plgn_OpenOfficeCalc_Object.Properties.Resources.ActivityDisplayName_CellAddAnnotationByTableAndPosition;
        }

        protected override Boolean Execute(CodeActivityContext context)
        {
            // The this. qualifier reaches the argument property that the same-named local would
            // otherwise hide; without it this line does not compile.
            var Path = this.Path.Get(context);
            var TableName = this.TableName.Get(context);
            var CellPosition = this.CellPosition.Get(context);
            var AnnotationAuthor = this.AnnotationAuthor.Get(context);
            var AnnotationComment = this.AnnotationComment.Get(context);
            var JsonAnnotationSettings = this.JsonAnnotationSettings.Get(context);

            // All six arguments are strings, so the compiler cannot catch a swap such as table
            // name and position; the order must match the static method's parameters exactly.
            // Exceptions from it propagate out of Execute.
            return Plgn_OpenOfficeCalc_Object.Work.Plgn_OpenOfficeCalc.cell_add_annotation_by_table_and_position(Path, TableName, CellPosition, AnnotationAuthor, AnnotationComment, JsonAnnotationSettings);
        }
    }
}
