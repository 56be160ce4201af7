/*
 * Defines a workflow activity that adds an annotation to a cell chosen by numeric row and column.
 * It reads six input arguments and hands them unchanged to the static
 * Plgn_OpenOfficeCalc.cell_add_annotation method. The class keeps no state between runs: the
 * constructor only sets a display name, and Execute returns the static method's Boolean as the
 * activity result.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.ComponentModel.Composition;
using XHEPluginsCommon.Attributes;

namespace PeldeTro.Plgn.OpenOfficeCalcPlugin.CellsCategory
{
    /// <summary>
    /// Exporting under the base type Activity lets any MEF container that imports Activity find
    /// this class. The localized attributes take resource key names plus this type, not literal
    /// text.
    /// </summary>
    [Export(typeof(Activity))]
    [LocalizedPluginDisplayName("plugin_display_name", typeof(CellAddAnnotation))]
    [LocalizedCategory("ActivityCategory_Cells", typeof(CellAddAnnotation))]
    [LocalizedDisplayName("ActivityDisplayName_CellAddAnnotation", typeof(CellAddAnnotation))]
    [LocalizedDescription("ActivityDescription_CellAddAnnotation", typeof(CellAddAnnotation))]
    public sealed class CellAddAnnotation : CodeActivity<Boolean>
    {
        #region Arguments Category Main

        /// <summary>
        /// RequiredArgument makes workflow validation report an error when nothing is bound here,
        /// so Execute never checks for a missing binding. A bound string expression can still
        /// evaluate to null or empty.
        /// </summary>
        [LocalizedPluginDisplayName("plugin_display_name", typeof(CellAddAnnotation))]
        [LocalizedCategory("Main", typeof(CellAddAnnotation))]
        [LocalizedDisplayName("Path", typeof(CellAddAnnotation))]
        [LocalizedDescription("Description_Path", typeof(CellAddAnnotation))]
        [RequiredArgument]
        public InArgument<String> Path { get; set; }

        /// <summary>
        /// Row and Col are plain ints passed through as given; nothing here checks their range, so
        /// negative or very large values reach the static method unchanged.
        /// </summary>
        [LocalizedPluginDisplayName("plugin_display_name", typeof(CellAddAnnotation))]
        [LocalizedCategory("Main", typeof(CellAddAnnotation))]
        [LocalizedDisplayName("Row", typeof(CellAddAnnotation))]
        [LocalizedDescription("Description_Row", typeof(CellAddAnnotation))]
        [RequiredArgument]
        public InArgument<int> Row { get; set; }

        [LocalizedPluginDisplayName("plugin_display_name", typeof(CellAddAnnotation))]
        [LocalizedCategory("Main", typeof(CellAddAnnotation))]
        [LocalizedDisplayName("Col", typeof(CellAddAnnotation))]
        [LocalizedDescription("Description_Col", typeof(CellAddAnnotation))]
        [RequiredArgument]
        public InArgument<int> Col { get; set; }

        [LocalizedPluginDisplayName("plugin_display_name", typeof(CellAddAnnotation))]
        [LocalizedCategory("Main", typeof(CellAddAnnotation))]
        [LocalizedDisplayName("AnnotationAuthor", typeof(CellAddAnnotation))]
        [LocalizedDescription("Description_AnnotationAuthor", typeof(CellAddAnnotation))]
        [RequiredArgument]
        public InArgument<String> AnnotationAuthor { get; set; }

        [LocalizedPluginDisplayName("plugin_display_name", typeof(CellAddAnnotation))]
        [LocalizedCategory("Main", typeof(CellAddAnnotation))]
        [LocalizedDisplayName("AnnotationComment", typeof(CellAddAnnotation))]
        [LocalizedDescription("Description_AnnotationComment", typeof(CellAddAnnotation))]
        [RequiredArgument]
        public InArgument<String> AnnotationComment { get; set; }

        /// <summary>
        /// Kept as a raw string; this class neither parses nor validates it.
        /// </summary>
        [LocalizedPluginDisplayName("plugin_display_name", typeof(CellAddAnnotation))]
        [LocalizedCategory("Main", typeof(CellAddAnnotation))]
        [LocalizedDisplayName("JsonAnnotationSettings", typeof(CellAddAnnotation))]
        [LocalizedDescription("Description_JsonAnnotationSettings", typeof(CellAddAnnotation))]
        [RequiredArgument]
        public InArgument<String> JsonAnnotationSettings { get; set; }

        #endregion

        public CellAddAnnotation()
        {
            // Joins two resource strings with a colon, so a plugin name A and an activity name B
            // give every new instance the label A:B.
            this.DisplayName = Plgn_OpenOfficeCalc_Object.Properties.Resources.plugin_display_name + ":" + Plgn_OpenOfficeCalc_Object.Properties.Resources.ActivityDisplayName_CellAddAnnotation;
        }

        protected override Boolean Execute(CodeActivityContext context)
        {
            // The this. qualifier is needed because each local reuses its property's name; without
            // it the initializer would refer to the local being declared and fail to compile.
            var Path = this.Path.Get(context);
            var Row = this.Row.Get(context);
            var Col = this.Col.Get(context);
            var AnnotationAuthor = this.AnnotationAuthor.Get(context);
            var AnnotationComment = this.AnnotationComment.Get(context);
            var JsonAnnotationSettings = this.JsonAnnotationSettings.Get(context);

            // Row and Col are both ints and author and comment are both strings, so swapping
            // either pair would still compile but send the wrong values. An exception from the
            // static method propagates out of Execute.
            return Plgn_OpenOfficeCalc_Object.Work.Plgn_OpenOfficeCalc.cell_add_annotation(Path, Row, Col, AnnotationAuthor, AnnotationComment, JsonAnnotationSettings);
        }
    }
}
