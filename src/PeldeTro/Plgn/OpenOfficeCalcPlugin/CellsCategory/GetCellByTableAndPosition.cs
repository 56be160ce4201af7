/*
 * Workflow activity that passes a file path, a table name and a cell position string to the static
 * backend method get_cell_by_table_and_position, and returns that method's string as the activity
 * result. Unlike the row and column activities, the cell is named by a single position string
 * whose format is set by the backend, not parsed here. The class is exported through MEF as
 * Activity and labelled through the localized attributes. All three inputs carry RequiredArgument,
 * so each must be bound before the workflow validates.
 */
using System.Activities;
using System.ComponentModel.Composition;
using XHEPluginsCommon.Attributes;

namespace PeldeTro.Plgn.OpenOfficeCalcPlugin.CellsCategory;

/// <summary>
/// 获取CELL根据单元格所在表和表位置
/// </summary>
[Export(typeof(Activity))]
[LocalizedPluginDisplayName("plugin_display_name", typeof(GetCellByTableAndPosition))]
[LocalizedCategory("ActivityCategory_Cells", typeof(GetCellByTableAndPosition))]
[LocalizedDisplayName("ActivityDisplayName_GetCellByTableAndPosition", typeof(GetCellByTableAndPosition))]
[LocalizedDescription("ActivityDescription_GetCellByTableAndPosition", typeof(GetCellByTableAndPosition))]
public sealed class GetCellByTableAndPosition : CodeActivity<string>
{
    /// <summary>
    /// 文件路径
    /// </summary>
    [LocalizedPluginDisplayName("plugin_display_name", typeof(GetCellByTableAndPosition))]
    [LocalizedCategory("Main", typeof(GetCellByTableAndPosition))]
    [LocalizedDisplayName("Path", typeof(GetCellByTableAndPosition))]
    [LocalizedDescription("Description_Path", typeof(GetCellByTableAndPosition))]
    [RequiredArgument]
    public InArgument<string> Path { get; set; }

    /// <summary>
    /// 表名
    /// </summary>
    [LocalizedPluginDisplayName("plugin_display_name", typeof(GetCellByTableAndPosition))]
    [LocalizedCategory("Main", typeof(GetCellByTableAndPosition))]
    [LocalizedDisplayName("TableName", typeof(GetCellByTableAndPosition))]
    [LocalizedDescription("Description_TableName", typeof(GetCellByTableAndPosition))]
    [RequiredArgument]
    public InArgument<string> TableName { get; set; }

    /// <summary>
    /// 单元格位置
    /// </summary>
    [LocalizedPluginDisplayName("plugin_display_name", typeof(GetCellByTableAndPosition))]
    [LocalizedCategory("Main", typeof(GetCellByTableAndPosition))]
    [LocalizedDisplayName("CellPosition", typeof(GetCellByTableAndPosition))]
    [LocalizedDescription("Description_CellPosition", typeof(GetCellByTableAndPosition))]
    [RequiredArgument]
    public InArgument<string> CellPosition { get; set; }

    /// <summary>
    /// 插件显示名称
    /// </summary>
    public GetCellByTableAndPosition()
    {
        // The caption combines the plugin name and this activity's display name from resources
        // with a colon between them.
        this.DisplayName =
            $"{Plgn_OpenOfficeCalc_Object.Properties.Resources.plugin_display_name}:{Plgn_OpenOfficeCalc_Object.Properties.Resources.ActivityDisplayName_GetCellByTableAndPosition}";
    }

    /// <summary>
    /// 活动执行逻辑
    /// </summary>
    /// <param name="context">活动上下文</param>
    protected override string Execute(CodeActivityContext context)
    {
        // The three inputs are all strings, passed in the order path, table name, position. The
        // compiler would not catch a swap among them. The returned string becomes Result
        // unchanged, so a null from the backend arrives as a null result, and exceptions are not
        // caught.
        return Plgn_OpenOfficeCalc_Object.Work.Plgn_OpenOfficeCalc.get_cell_by_table_and_position(this.Path.Get(context), this.TableName.Get(context), this.CellPosition.Get(context));
    }
}
