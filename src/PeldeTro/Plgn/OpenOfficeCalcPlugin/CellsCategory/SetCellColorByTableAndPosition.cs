/*
 * Workflow activity that passes a file path, table name, cell position string and two colour
 * strings to the static backend method set_cell_color_by_table_and_position, and returns its bool
 * as the activity result. It combines the table input of the table-based activities with the
 * single position string of the position-based ones. Every input is a string, and none is checked
 * or converted here, so format and lookup rules live in the backend. The class is exported through
 * MEF as Activity with resource-keyed labels. RequiredArgument on each of the five inputs means
 * validation fails if any is unbound.
 */
using System.Activities;
using System.ComponentModel.Composition;
using XHEPluginsCommon.Attributes;

namespace PeldeTro.Plgn.OpenOfficeCalcPlugin.CellsCategory;

/// <summary>
/// 设置单元格颜色根据表和位置
/// </summary>
[Export(typeof(Activity))]
[LocalizedPluginDisplayName("plugin_display_name", typeof(SetCellColorByTableAndPosition))]
[LocalizedCategory("ActivityCategory_Cells", typeof(SetCellColorByTableAndPosition))]
[LocalizedDisplayName("ActivityDisplayName_SetCellColorByTableAndPosition", typeof(SetCellColorByTableAndPosition))]
[LocalizedDescription("ActivityDescription_SetCellColorByTableAndPosition", typeof(SetCellColorByTableAndPosition))]
public sealed class SetCellColorByTableAndPosition : CodeActivity<bool>
{
    /// <summary>
    /// 文件路径
    /// </summary>
    [LocalizedPluginDisplayName("plugin_display_name", typeof(SetCellColorByTableAndPosition))]
    [LocalizedCategory("Main", typeof(SetCellColorByTableAndPosition))]
    [LocalizedDisplayName("Path", typeof(SetCellColorByTableAndPosition))]
    [LocalizedDescription("Description_Path", typeof(SetCellColorByTableAndPosition))]
    [RequiredArgument]
    public InArgument<string> Path { get; set; }

    /// <summary>
    /// 表名
    /// </summary>
    [LocalizedPluginDisplayName("plugin_display_name", typeof(SetCellColorByTableAndPosition))]
    [LocalizedCategory("Main", typeof(SetCellColorByTableAndPosition))]
    [LocalizedDisplayName("TableName", typeof(SetCellColorByTableAndPosition))]
    [LocalizedDescription("Description_TableName", typeof(SetCellColorByTableAndPosition))]
    [RequiredArgument]
    public InArgument<string> TableName { get; set; }

    /// <summary>
    /// 单元格位置
    /// </summary>
    [LocalizedPluginDisplayName("plugin_display_name", typeof(SetCellColorByTableAndPosition))]
    [LocalizedCategory("Main", typeof(SetCellColorByTableAndPosition))]
    [LocalizedDisplayName("CellPosition", typeof(SetCellColorByTableAndPosition))]
    [LocalizedDescription("Description_CellPosition", typeof(SetCellColorByTableAndPosition))]
    [RequiredArgument]
    public InArgument<string> CellPosition { get; set; }

    /// <summary>
    /// 前景颜色
    /// </summary>
    [LocalizedPluginDisplayName("plugin_display_name", typeof(SetCellColorByTableAndPosition))]
    [LocalizedCategory("Main", typeof(SetCellColorByTableAndPosition))]
    [LocalizedDisplayName("ForegroundColor", typeof(SetCellColorByTableAndPosition))]
    [LocalizedDescription("Description_ForegroundColor", typeof(SetCellColorByTableAndPosition))]
    [RequiredArgument]
    public InArgument<string> ForegroundColor { get; set; }

    /// <summary>
    /// 背景颜色
    /// </summary>
    [LocalizedPluginDisplayName("plugin_display_name", typeof(SetCellColorByTableAndPosition))]
    [LocalizedCategory("Main", typeof(SetCellColorByTableAndPosition))]
    [LocalizedDisplayName("BackgroundColor", typeof(SetCellColorByTableAndPosition))]
    [LocalizedDescription("Description_BackgroundColor", typeof(SetCellColorByTableAndPosition))]
    [RequiredArgument]
    public InArgument<string> BackgroundColor { get; set; }

    /// <summary>
    /// 插件显示名称
    /// </summary>
    public SetCellColorByTableAndPosition()
    {
        // The default caption is the plugin name and this activity's resource display name joined
        // by a colon. It is set once per new instance.
        this.DisplayName =
            $"{Plgn_OpenOfficeCalc_Object.Properties.Resources.plugin_display_name}:{Plgn_OpenOfficeCalc_Object.Properties.Resources.ActivityDisplayName_SetCellColorByTableAndPosition}";
    }

    /// <summary>
    /// 活动执行逻辑
    /// </summary>
    /// <param name="context">活动上下文</param>
    protected override bool Execute(CodeActivityContext context)
    {
        // Five string arguments are passed by position as path, table name, position, foreground,
        // background. Since they all share a type, any mistake in this order compiles cleanly and
        // only shows at run time. The result and any exception come straight from the backend
        // call.
        return Plgn_OpenOfficeCalc_Object.Work.Plgn_OpenOfficeCalc.set_cell_color_by_table_and_position(this.Path.Get(context), this.TableName.Get(context), this.CellPosition.Get(context),
            this.ForegroundColor.Get(context), this.BackgroundColor.Get(context));
    }
}
