/*
 * Workflow activity that passes a file path, row, column, table name and two colour strings to the
 * static backend method set_cell_color_by_table, and returns its bool as the activity result. It
 * extends the row-and-column colour activity with a TableName string and otherwise adds no logic.
 * All values are forwarded exactly as read, so any range check on Row and Col, any lookup of the
 * table and any colour parsing are left to the backend. MEF exports it as Activity, its labels
 * come from resource keys via the localized attributes, and RequiredArgument on all six inputs
 * makes validation reject any left unbound.
 */
using System.Activities;
using System.ComponentModel.Composition;
using XHEPluginsCommon.Attributes;

namespace PeldeTro.Plgn.OpenOfficeCalcPlugin.CellsCategory;

/// <summary>
/// 设置单元格颜色根据表
/// </summary>
[Export(typeof(Activity))]
[LocalizedPluginDisplayName("plugin_display_name", typeof(SetCellColorByTable))]
[LocalizedCategory("ActivityCategory_Cells", typeof(SetCellColorByTable))]
[LocalizedDisplayName("ActivityDisplayName_SetCellColorByTable", typeof(SetCellColorByTable))]
[LocalizedDescription("ActivityDescription_SetCellColorByTable", typeof(SetCellColorByTable))]
public sealed class SetCellColorByTable : CodeActivity<bool>
{
    /// <summary>
    /// 文件路径
    /// </summary>
    [LocalizedPluginDisplayName("plugin_display_name", typeof(SetCellColorByTable))]
    [LocalizedCategory("Main", typeof(SetCellColorByTable))]
    [LocalizedDisplayName("Path", typeof(SetCellColorByTable))]
    [LocalizedDescription("Description_Path", typeof(SetCellColorByTable))]
    [RequiredArgument]
    public InArgument<string> Path { get; set; }

    /// <summary>
    /// 行号
    /// </summary>
    [LocalizedPluginDisplayName("plugin_display_name", typeof(SetCellColorByTable))]
    [LocalizedCategory("Main", typeof(SetCellColorByTable))]
    [LocalizedDisplayName("Row", typeof(SetCellColorByTable))]
    [LocalizedDescription("Description_Row", typeof(SetCellColorByTable))]
    [RequiredArgument]
    public InArgument<int> Row { get; set; }

    /// <summary>
    /// 列号
    /// </summary>
    [LocalizedPluginDisplayName("plugin_display_name", typeof(SetCellColorByTable))]
    [LocalizedCategory("Main", typeof(SetCellColorByTable))]
    [LocalizedDisplayName("Col", typeof(SetCellColorByTable))]
    [LocalizedDescription("Description_Col", typeof(SetCellColorByTable))]
    [RequiredArgument]
    public InArgument<int> Col { get; set; }

    /// <summary>
    /// 表名
    /// </summary>
    [LocalizedPluginDisplayName("plugin_display_name", typeof(SetCellColorByTable))]
    [LocalizedCategory("Main", typeof(SetCellColorByTable))]
    [LocalizedDisplayName("TableName", typeof(SetCellColorByTable))]
    [LocalizedDescription("Description_TableName", typeof(SetCellColorByTable))]
    [RequiredArgument]
    public InArgument<string> TableName { get; set; }

    /// <summary>
    /// 前景颜色
    /// </summary>
    [LocalizedPluginDisplayName("plugin_display_name", typeof(SetCellColorByTable))]
    [LocalizedCategory("Main", typeof(SetCellColorByTable))]
    [LocalizedDisplayName("ForegroundColor", typeof(SetCellColorByTable))]
    [LocalizedDescription("Description_ForegroundColor", typeof(SetCellColorByTable))]
    [RequiredArgument]
    public InArgument<string> ForegroundColor { get; set; }

    /// <summary>
    /// 背景颜色
    /// </summary>
    [LocalizedPluginDisplayName("plugin_display_name", typeof(SetCellColorByTable))]
    [LocalizedCategory("Main", typeof(SetCellColorByTable))]
    [LocalizedDisplayName("BackgroundColor", typeof(SetCellColorByTable))]
    [LocalizedDescription("Description_BackgroundColor", typeof(SetCellColorByTable))]
    [RequiredArgument]
    public InArgument<string> BackgroundColor { get; set; }

    /// <summary>
    /// 插件显示名称
    /// </summary>
    public SetCellColorByTable()
    {
        // The caption joins two resource strings with a colon when the instance is created. A
        // designer can replace it per instance through DisplayName.
        this.DisplayName =
            $"{Plgn_OpenOfficeCalc_Object.Properties.Resources.plugin_display_name}:{Plgn_OpenOfficeCalc_Object.Properties.Resources.ActivityDisplayName_SetCellColorByTable}";
    }

    /// <summary>
    /// 活动执行逻辑
    /// </summary>
    /// <param name="context">活动上下文</param>
    protected override bool Execute(CodeActivityContext context)
    {
        // The call takes six positional arguments: path, row, column, table name, foreground,
        // background. The last three are strings in a row, so moving TableName after the colours,
        // or swapping the colours, would compile and misroute the values. The backend's bool is
        // returned unchanged, and no exception is caught here.
        return Plgn_OpenOfficeCalc_Object.Work.Plgn_OpenOfficeCalc.set_cell_color_by_table(this.Path.Get(context), this.Row.Get(context),
            this.Col.Get(context), this.TableName.Get(context), this.ForegroundColor.Get(context), this.BackgroundColor.Get(context));
    }
}
