/*
 * Workflow activity that passes a file path, row, column, foreground colour string and background
 * colour string to the static backend method set_cell_color, and returns its bool as the activity
 * result. The colours stay strings the whole way through this class. Their accepted format and any
 * parsing belong to the backend, so a bad value surfaces only when the backend handles it. MEF
 * exports the class as Activity, the localized attributes key its labels to resources, and
 * RequiredArgument on every input means both colours must be supplied, even when only one is meant
 * to change.
 */
using System.Activities;
using System.ComponentModel.Composition;
using XHEPluginsCommon.Attributes;

namespace PeldeTro.Plgn.OpenOfficeCalcPlugin.CellsCategory;

/// <summary>
/// 设置单元格颜色
/// </summary>
[Export(typeof(Activity))]
[LocalizedPluginDisplayName("plugin_display_name", typeof(SetCellColor))]
[LocalizedCategory("ActivityCategory_Cells", typeof(SetCellColor))]
[LocalizedDisplayName("ActivityDisplayName_SetCellColor", typeof(SetCellColor))]
[LocalizedDescription("ActivityDescription_SetCellColor", typeof(SetCellColor))]
public sealed class SetCellColor : CodeActivity<bool>
{
    /// <summary>
    /// 文件路径
    /// </summary>
    [LocalizedPluginDisplayName("plugin_display_name", typeof(SetCellColor))]
    [LocalizedCategory("Main", typeof(SetCellColor))]
    [LocalizedDisplayName("Path", typeof(SetCellColor))]
    [LocalizedDescription("Description_Path", typeof(SetCellColor))]
    [RequiredArgument]
    public InArgument<string> Path { get; set; }

    /// <summary>
    /// 行号
    /// </summary>
    [LocalizedPluginDisplayName("plugin_display_name", typeof(SetCellColor))]
    [LocalizedCategory("Main", typeof(SetCellColor))]
    [LocalizedDisplayName("Row", typeof(SetCellColor))]
    [LocalizedDescription("Description_Row", typeof(SetCellColor))]
    [RequiredArgument]
    public InArgument<int> Row { get; set; }

    /// <summary>
    /// 列号
    /// </summary>
    [LocalizedPluginDisplayName("plugin_display_name", typeof(SetCellColor))]
    [LocalizedCategory("Main", typeof(SetCellColor))]
    [LocalizedDisplayName("Col", typeof(SetCellColor))]
    [LocalizedDescription("Description_Col", typeof(SetCellColor))]
    [RequiredArgument]
    public InArgument<int> Col { get; set; }

    /// <summary>
    /// 前景颜色
    /// </summary>
    [LocalizedPluginDisplayName("plugin_display_name", typeof(SetCellColor))]
    [LocalizedCategory("Main", typeof(SetCellColor))]
    [LocalizedDisplayName("ForegroundColor", typeof(SetCellColor))]
    [LocalizedDescription("Description_ForegroundColor", typeof(SetCellColor))]
    [RequiredArgument]
    public InArgument<string> ForegroundColor { get; set; }

    /// <summary>
    /// 背景颜色
    /// </summary>
    [LocalizedPluginDisplayName("plugin_display_name", typeof(SetCellColor))]
    [LocalizedCategory("Main", typeof(SetCellColor))]
    [LocalizedDisplayName("BackgroundColor", typeof(SetCellColor))]
    [LocalizedDescription("Description_BackgroundColor", typeof(SetCellColor))]
    [RequiredArgument]
    public InArgument<string> BackgroundColor { get; set; }

    /// <summary>
    /// 插件显示名称
    /// </summary>
    public SetCellColor()
    {
        // The caption is fixed at construction from two resource strings joined by a colon, and
        // can be overwritten later through DisplayName.
        this.DisplayName =
            $"{Plgn_OpenOfficeCalc_Object.Properties.Resources.plugin_display_name}:{Plgn_OpenOfficeCalc_Object.Properties.Resources.ActivityDisplayName_SetCellColor}";
    }

    /// <summary>
    /// 活动执行逻辑
    /// </summary>
    /// <param name="context">活动上下文</param>
    protected override bool Execute(CodeActivityContext context)
    {
        // The arguments are passed by position as path, row, column, foreground, background. The
        // two colour strings are adjacent and of the same type, so reversing them would compile
        // and would swap the colours applied. Row and Col reach the backend unchanged, and a
        // backend exception is not caught here.
        return Plgn_OpenOfficeCalc_Object.Work.Plgn_OpenOfficeCalc.set_cell_color(this.Path.Get(context), this.Row.Get(context),
            this.Col.Get(context), this.ForegroundColor.Get(context), this.BackgroundColor.Get(context));
    }
}
