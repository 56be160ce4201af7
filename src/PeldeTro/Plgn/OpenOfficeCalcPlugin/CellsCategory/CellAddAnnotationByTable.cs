/*
 * Defines a workflow activity that adds an annotation to a cell given by row, column and a table
 * name. Execute reads seven bound arguments from the context and forwards them as they are to the
 * static Plgn_OpenOfficeCalc.cell_add_annotation_by_table method. That method's Boolean is
 * returned as the activity result. The constructor only sets the display name, and nothing is
 * stored on the instance between executions.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.ComponentModel.Composition;
using XHEPluginsCommon.Attributes;

namespace PeldeTro.Plgn.OpenOfficeCalcPlugin.CellsCategory
{
    /// <summary>
    /// Exported as Activity so a MEF import of that type picks it up. The localized attributes look
    /// up the named resource keys through this type.
    /// </summary>
    [Export(typeof(Activity))]
    [LocalizedPluginDisplayName("plugin_display_name", typeof(CellAddAnnotationByTable))]
    [LocalizedCategory("ActivityCategory_Cells", typeof(CellAddAnnotationByTable))]
    [LocalizedDisplayName("ActivityDisplayName_CellAddAnnotationByTable", typeof(CellAddAnnotationByTable))]
    [LocalizedDescription("ActivityDescription_CellAddAnnotationByTable", typeof(CellAddAnnotationByTable))]
    public sealed class CellAddAnnotationByTable : CodeActivity<Boolean>
    {
        #region Arguments Category Main

        /// <summary>
        /// RequiredArgument makes the workflow fail validation when this is unbound, but a bound
        /// expression may still yield null.
        /// </summary>
        [LocalizedPluginDisplayName("plugin_display_name", typeof(CellAddAnnotationByTable))]
        [LocalizedCategory("Main", typeof(CellAddAnnotationByTable))]
        [LocalizedDisplayName("Path", typeof(CellAddAnnotationByTable))]
        [LocalizedDescription("Description_Path", typeof(CellAddAnnotationByTable))]
        [RequiredArgument]
        public InArgument<String> Path { get; set; }

        /// <summary>
        /// Row and Col are ints passed through without any range or base check, so validating them
        /// is left to the static method.
        /// </summary>
        [LocalizedPluginDisplayName("plugin_display_name", typeof(CellAddAnnotationByTable))]
        [LocalizedCategory("Main", typeof(CellAddAnnotationByTable))]
        [LocalizedDisplayName("Row", typeof(CellAddAnnotationByTable))]
        [LocalizedDescription("Description_Row", typeof(CellAddAnnotationByTable))]
        [RequiredArgument]
        public InArgument<int> Row { get; set; }

        [LocalizedPluginDisplayName("plugin_display_name", typeof(CellAddAnnotationByTable))]
        [LocalizedCategory("Main", typeof(CellAddAnnotationByTable))]
        [LocalizedDisplayName("Col", typeof(CellAddAnnotationByTable))]
        [LocalizedDescription("Description_Col", typeof(CellAddAnnotationByTable))]
        [RequiredArgument]
        public InArgument<int> Col { get; set; }

        /// <summary>
        /// The table name is forwarded as text; this class does not check that it is non-empty or
        /// that any such table exists.
        /// </summary>
        [LocalizedPluginDisplayName("plugin_display_name", typeof(CellAddAnnotationByTable))]
        [LocalizedCategory("Main", typeof(CellAddAnnotationByTable))]
        [LocalizedDisplayName("TableName", typeof(CellAddAnnotationByTable))]
        [LocalizedDescription("Description_TableName", typeof(CellAddAnnotationByTable))]
        [RequiredArgument]
        public InArgument<String> TableName { get; set; }

        [LocalizedPluginDisplayName("plugin_display_name", typeof(CellAddAnnotationByTable))]
        [LocalizedCategory("Main", typeof(CellAddAnnotationByTable))]
        [LocalizedDisplayName("AnnotationAuthor", typeof(CellAddAnnotationByTable))]
        [LocalizedDescription("Description_AnnotationAuthor", typeof(CellAddAnnotationByTable))]
        [RequiredArgument]
        public InArgument<String> AnnotationAuthor { get; set; }

        [LocalizedPluginDisplayName("plugin_display_name", typeof(CellAddAnnotationByTable))]
        [LocalizedCategory("Main", typeof(CellAddAnnotationByTable))]
        [LocalizedDisplayName("AnnotationComment", typeof(CellAddAnnotationByTable))]
        [LocalizedDescription("Description_AnnotationComment", typeof(CellAddAnnotationByTable))]
        [RequiredArgument]
        public InArgument<String> AnnotationComment { get; set; }

        /// <summary>
        /// A raw string handed on unparsed, so malformed content is only noticed, if at all, by the
        /// static method.
        /// </summary>
        [LocalizedPluginDisplayName("plugin_display_name", typeof(CellAddAnnotationByTable))]
        [LocalizedCategory("Main", typeof(CellAddAnnotationByTable))]
        [LocalizedDisplayName("JsonAnnotationSettings", typeof(CellAddAnnotationByTable))]
        [LocalizedDescription("Description_JsonAnnotationSettings", typeof(CellAddAnnotationByTable))]
        [RequiredArgument]
        public InArgument<String> JsonAnnotationSettings { get; set; }

        #endregion

        public CellAddAnnotationByTable()
        {
            // For example, a plugin name A and an activity name B give the default label A:B.
            this.DisplayName = Plgn_OpenOfficeCalc_Object.Properties.Resources.plugin_display_name + ":" + Plgn_OpenOfficeCalc_Object.Properties.Resources.ActivityDisplayName_CellAddAnnotationByTable;
        }

        protected override Boolean Execute(CodeActivityContext context)
        {
            // Each this. is required because the local variables shadow the property names;
            // without it the right-hand side would refer to the local being declared.
            var Path = this.Path.Get(context);
            var Row = this.Row.Get(context);
            var Col = this.Col.Get(context);
            var TableName = this.TableName.Get(context);
            var AnnotationAuthor = this.AnnotationAuthor.Get(context);
            var AnnotationComment = this.AnnotationComment.Get(context);
            var JsonAnnotationSettings = this.JsonAnnotationSettings.Get(context);

            // Argument order must match the static method's parameters exactly. Row and Col are
            // both ints and the four text arguments are all strings, so swapping any of them
            // compiles but sends wrong values. Exceptions from the call propagate out of Execute.
            return Plgn_OpenOfficeCalc_Object.Work.Plgn_OpenOfficeCalc.cell_add_annotation_by_table(Path, Row, Col, TableName, AnnotationAuthor, AnnotationComment, JsonAnnotationSettings);
        }
    }
}
