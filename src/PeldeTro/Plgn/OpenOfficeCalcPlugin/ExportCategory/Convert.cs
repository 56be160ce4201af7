/*
 * Workflow activity for exporting: it passes a source path, an output path and a third path called
 * SwriterPath to Plgn_OpenOfficeCalc.convert and reports that call's bool result as Result. Inside
 * this namespace the unqualified name Convert resolves to this class ahead of System.Convert from
 * the using directive, so any new code here must write System.Convert to reach the framework type.
 */
using System;
using System.Activities;
using System.ComponentModel.Composition;
using System.ComponentModel;
using System.Runtime;
using XHEPluginsCommon.Attributes;
using System.Windows;
using Plgn_OpenOfficeCalc_Object.Work;

namespace PeldeTro.Plgn.OpenOfficeCalcPlugin.ExportCategory
{
    /// <summary>
    /// Filed under the "ActivityCategory_Export" key, separate from the cell, row and column
    /// categories.
    /// </summary>
    [Export(typeof(System.Activities.Activity))]
    [LocalizedPluginDisplayName("plugin_display_name", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.ExportCategory.Convert))]
    [LocalizedCategory("ActivityCategory_Export", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.ExportCategory.Convert))]
    [LocalizedDisplayName("ActivityDisplayName_Convert", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.ExportCategory.Convert))]
    [LocalizedDescription("ActivityDescription_Convert", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.ExportCategory.Convert))]
    public sealed class Convert : CodeActivity<bool>
    {
        [LocalizedPluginDisplayName("plugin_display_name", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.ExportCategory.Convert))]
        [LocalizedCategory("Main", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.ExportCategory.Convert))]
        [LocalizedDisplayName("Path", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.ExportCategory.Convert))]
        [LocalizedDescription("Description_Path", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.ExportCategory.Convert))]
        [RequiredArgument]
        public InArgument<string> Path { get; set; }

        /// <summary>
        /// OutputPath is passed to convert as the second argument. This class does not check
        /// whether it exists or differs from Path.
        /// </summary>
        [LocalizedPluginDisplayName("plugin_display_name", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.ExportCategory.Convert))]
        [LocalizedCategory("Main", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.ExportCategory.Convert))]
        [LocalizedDisplayName("OutputPath", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.ExportCategory.Convert))]
        [LocalizedDescription("Description_OutputPath", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.ExportCategory.Convert))]
        [RequiredArgument]
        public InArgument<string> OutputPath { get; set; }

        /// <summary>
        /// All three inputs are strings, so only their position in the convert call tells them
        /// apart; reordering the arguments would compile without complaint.
        /// </summary>
        [LocalizedPluginDisplayName("plugin_display_name", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.ExportCategory.Convert))]
        [LocalizedCategory("Main", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.ExportCategory.Convert))]
        [LocalizedDisplayName("SwriterPath", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.ExportCategory.Convert))]
        [LocalizedDescription("Description_SwriterPath", typeof(PeldeTro.Plgn.OpenOfficeCalcPlugin.ExportCategory.Convert))]
        [RequiredArgument]
        public InArgument<string> SwriterPath { get; set; }

        public Convert()
        {
            // The default title is formed from the plugin name and this activity's resource name
            // joined by a colon.
            this.DisplayName = Plgn_OpenOfficeCalc_Object.Properties.Resources.plugin_display_name +":"+ Plgn_OpenOfficeCalc_Object.Properties.Resources.ActivityDisplayName_Convert;
        }

        protected override bool Execute(CodeActivityContext context)
        {
            // The bool from convert is returned untouched, so a false result leaves the workflow
            // running; only an exception thrown by convert faults the activity.
            return Plgn_OpenOfficeCalc.convert(this.Path.Get(context), this.OutputPath.Get(context), this.SwriterPath.Get(context));
        }
    }
}
