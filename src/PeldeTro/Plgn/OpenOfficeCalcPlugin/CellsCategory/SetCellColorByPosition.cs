/*
 * Workflow activity that passes a file path, a cell position string and two colour strings to the
 * static backend method set_cell_color_by_position, and returns its bool as the activity result.
 * It mirrors the row-and-column colour activity, but a single position string replaces the two
 * integer inputs. No parsing of the position or the colours happens here. The class is exported
 * through MEF as Activity and labelled by resource keys through the localized attributes. Each of
 * its four inputs is marked RequiredArgument and must be bound for the workflow to validate.
 */
using System.Activities;
using System.ComponentModel.Composition;
using XHEPluginsCommon.Attributes;

namespace PeldeTro.Plgn.OpenOfficeCalcPlugin.CellsCategory;

/// <summary>
/// 设置单元格颜色根据位置
/// </summary>
[Export(typeof(Activity))]
[LocalizedPluginDisplayName("plugin_display_name", typeof(SetCellColorByPosition))]
[LocalizedCategory("ActivityCategory_Cells", typeof(SetCellColorByPosition))]
[LocalizedDisplayName("ActivityDisplayName_SetCellColorByPosition", typeof(SetCellColorByPosition))]
[LocalizedDescription("ActivityDescription_SetCellColorByPosition", typeof(SetCellColorByPosition))]
public sealed class SetCellColorByPosition : CodeActivity<bool>
{
    /// <summary>
    /// 文件路径
    /// </summary>
    [LocalizedPluginDisplayName("plugin_display_name", typeof(SetCellColorByPosition))]
    [LocalizedCategory("Main", typeof(SetCellColorByPosition))]
    [LocalizedDisplayName("Path", typeof(SetCellColorByPosition))]
    [LocalizedDescription("Description_Path", typeof(SetCellColorByPosition))]
    [RequiredArgument]
    public InArgument<string> Path { get; set; }

    /// <summary>
    /// 单元格位置
    /// </summary>
    [LocalizedPluginDisplayName("plugin_display_name", typeof(SetCellColorByPosition))]
    [LocalizedCategory("Main", typeof(SetCellColorByPosition))]
    [LocalizedDisplayName("CellPosition", typeof(SetCellColorByPosition))]
    [LocalizedDescription("Description_CellPosition", typeof(SetCellColorByPosition))]
    [RequiredArgument]
    public InArgument<string> CellPosition { get; set; }

    /// <summary>
    /// 前景颜色
    /// </summary>
    [LocalizedPluginDisplayName("plugin_display_name", typeof(SetCellColorByPosition))]
    [LocalizedCategory("Main", typeof(SetCellColorByPosition))]
    [LocalizedDisplayName("ForegroundColor", typeof(SetCellColorByPosition))]
    [LocalizedDescription("Description_ForegroundColor", typeof(SetCellColorByPosition))]
    [RequiredArgument]
    public InArgument<string> ForegroundColor { get; set; }

    /// <summary>
    /// 背景颜色
    /// </summary>
    [LocalizedPluginDisplayName("plugin_display_name", typeof(SetCellColorByPosition))]
    [LocalizedCategory("Main", typeof(SetCellColorByPosition))]
    [LocalizedDisplayName("BackgroundColor", typeof(SetCellColorByPosition))]
    [LocalizedDescription("Description_BackgroundColor", typeof(SetCellColorByPosition))]
    [RequiredArgument]
    public InArgument<string> BackgroundColor { get; set; }

    /// <summary>
    /// 插件显示名称
    /// </summary>
    public SetCellColorByPosition()
    {
        // The default caption is the plugin name and this activity's name from resources,
        // separated by a colon.
        this.DisplayName =
            $"{Plgn_OpenOfficeCalc_Object.Properties.Resources.plugin_display_name}:{Plgn_OpenOfficeCalc_Object.Properties.Resources.ActivityDisplayName_SetCellColorByPosition}";
    }

    /// <summary>
    /// 活动执行逻辑
    /// </summary>
    /// <param name="context">活动上下文</param>
    protected override bool Execute(CodeActivityContext context)
    {
        // All four arguments are strings, passed as path, position, foreground, background.
        // Because they share a type, any reordering would compile and send values to the wrong
        // parameters. The bool the backend returns becomes Result directly, and exceptions
        // propagate to the workflow runtime.
        return Plgn_OpenOfficeCalc_Object.Work.Plgn_OpenOfficeCalc.set_cell_color_by_position(this.Path.Get(context), this.CellPosition.Get(context),
            this.ForegroundColor.Get(context), this.BackgroundColor.Get(context));
    }
}
