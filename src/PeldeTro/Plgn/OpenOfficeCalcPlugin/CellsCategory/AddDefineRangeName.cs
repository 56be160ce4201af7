/*
 * Provides a workflow activity that takes three required string arguments (a path, a range name
 * and a range) and passes them to Plgn_OpenOfficeCalc.add_define_range_name. The activity's result
 * is the boolean that this call returns.
 */
using Plgn_OpenOfficeCalc_Object.Work;
using System;
using System.Activities;
using System.ComponentModel.Composition;
using XHEPluginsCommon.Attributes;

namespace PeldeTro.Plgn.OpenOfficeCalcPlugin.CellsCategory
{
    /// <summary>
    /// The MEF export under the Activity contract lets a composition container that imports
    /// Activity find this class. The attributes below take resource keys resolved against this
    /// type.
    /// </summary>
    [Export(typeof(Activity))]
    /// メイン
    [LocalizedPluginDisplayName("plugin_display_name", typeof(AddDefineRangeName))]
    /// アクティビティのカテゴリタイトル
    [LocalizedCategory("ActivityCategory_Cells", typeof(AddDefineRangeName))]
    /// アクティビティタイトル
    [LocalizedDisplayName("ActivityDisplayName_AddDefineRangeName", typeof(AddDefineRangeName))]
    /// アクティビティの説明
    [LocalizedDescription("ActivityDescription_AddDefineRangeName", typeof(AddDefineRangeName))]
    public sealed class AddDefineRangeName : CodeActivity<Boolean>
    {
        /// パス
        [LocalizedPluginDisplayName("plugin_display_name", typeof(AddDefineRangeName))]
        [LocalizedCategory("Main", typeof(AddDefineRangeName))]
        [LocalizedDisplayName("Path", typeof(AddDefineRangeName))]
        [LocalizedDescription("Description_Path", typeof(AddDefineRangeName))]
        [RequiredArgument]
        public InArgument<string> Path { get; set; }
        /// 範囲名
        [LocalizedPluginDisplayName("plugin_display_name", typeof(AddDefineRangeName))]
        [LocalizedCategory("Main", typeof(AddDefineRangeName))]
        [LocalizedDisplayName("RangeName", typeof(AddDefineRangeName))]
        [LocalizedDescription("Description_RangeName", typeof(AddDefineRangeName))]
        [RequiredArgument]
        public InArgument<string> RangeName { get; set; }
        /// 範囲
        [LocalizedPluginDisplayName("plugin_display_name", typeof(AddDefineRangeName))]
        [LocalizedCategory("Main", typeof(AddDefineRangeName))]
        [LocalizedDisplayName("Range", typeof(AddDefineRangeName))]
        [LocalizedDescription("Description_Range", typeof(AddDefineRangeName))]
        [RequiredArgument]
        public InArgument<string> Range { get; set; }
        public AddDefineRangeName()
        {
            // Joins the two resource strings with a colon, so a plugin name "Calc" and an activity
            // name "AddName" give "Calc:AddName".
            this.DisplayName = Plgn_OpenOfficeCalc_Object.Properties.Resources.plugin_display_name + ":" + Plgn_OpenOfficeCalc_Object.Properties.Resources.ActivityDisplayName_AddDefineRangeName;
        }

        /// <summary>
        /// RequiredArgument makes workflow validation reject the activity if any argument is
        /// unbound. A bound expression can still evaluate to null, which is passed on unchecked.
        /// </summary>
        protected override bool Execute(CodeActivityContext context)
        {
            // The values go in the order path, range name, range, which must match the callee's
            // parameter order.
            return Plgn_OpenOfficeCalc.add_define_range_name( this.Path.Get(context), this.RangeName.Get(context), this.Range.Get(context));
        }
    }
}
