/*
 * Workflow activity that passes a file path, row, column, table name and text value to the static
 * backend method cell_change_by_table, and returns its bool as the activity result. It takes the
 * same inputs as the plain cell change activity plus a TableName string. This activity does no
 * work of its own beyond reading arguments and forwarding them. MEF exports it as Activity for
 * hosts that import activities, and the localized attributes map its labels to resource keys.
 * RequiredArgument on all five inputs makes validation reject a workflow that leaves one of them
 * unbound.
 */
using System.Activities;
using System.ComponentModel.Composition;
using XHEPluginsCommon.Attributes;

namespace PeldeTro.Plgn.OpenOfficeCalcPlugin.CellsCategory;

/// <summary>
/// 单元格修改根据表
/// </summary>
[Export(typeof(Activity))]
[LocalizedPluginDisplayName("plugin_display_name", typeof(CellChangeByTable))]
[LocalizedCategory("ActivityCategory_Cells", typeof(CellChangeByTable))]
[LocalizedDisplayName("ActivityDisplayName_CellChangeByTable", typeof(CellChangeByTable))]
[LocalizedDescription("ActivityDescription_CellChangeByTable", typeof(CellChangeByTable))]
public sealed class CellChangeByTable : CodeActivity<bool>
{
    /// <summary>
    /// 文件路径
    /// </summary>
    [LocalizedPluginDisplayName("plugin_display_name", typeof(CellChangeByTable))]
    [LocalizedCategory("Main", typeof(CellChangeByTable))]
    [LocalizedDisplayName("Path", typeof(CellChangeByTable))]
    [LocalizedDescription("Description_Path", typeof(CellChangeByTable))]
    [RequiredArgument]
    public InArgument<string> Path { get; set; }

    /// <summary>
    /// 行号
    /// </summary>
    [LocalizedPluginDisplayName("plugin_display_name", typeof(CellChangeByTable))]
    [LocalizedCategory("Main", typeof(CellChangeByTable))]
    [LocalizedDisplayName("Row", typeof(CellChangeByTable))]
    [LocalizedDescription("Description_Row", typeof(CellChangeByTable))]
    [RequiredArgument]
    public InArgument<int> Row { get; set; }

    /// <summary>
    /// 列号
    /// </summary>
    [LocalizedPluginDisplayName("plugin_display_name", typeof(CellChangeByTable))]
    [LocalizedCategory("Main", typeof(CellChangeByTable))]
    [LocalizedDisplayName("Col", typeof(CellChangeByTable))]
    [LocalizedDescription("Description_Col", typeof(CellChangeByTable))]
    [RequiredArgument]
    public InArgument<int> Col { get; set; }

    /// <summary>
    /// 表名
    /// </summary>
    [LocalizedPluginDisplayName("plugin_display_name", typeof(CellChangeByTable))]
    [LocalizedCategory("Main", typeof(CellChangeByTable))]
    [LocalizedDisplayName("TableName", typeof(CellChangeByTable))]
    [LocalizedDescription("Description_TableName", typeof(CellChangeByTable))]
    [RequiredArgument]
    public InArgument<string> TableName { get; set; }

    /// <summary>
    /// 单元格内容
    /// </summary>
    [LocalizedPluginDisplayName("plugin_display_name", typeof(CellChangeByTable))]
    [LocalizedCategory("Main", typeof(CellChangeByTable))]
    [LocalizedDisplayName("CellContent", typeof(CellChangeByTable))]
    [LocalizedDescription("Description_CellContent", typeof(CellChangeByTable))]
    [RequiredArgument]
    public InArgument<string> CellContent { get; set; }

    /// <summary>
    /// 插件显示名称
    /// </summary>
    public CellChangeByTable()
    {
        // The caption is built from two resource strings joined by a colon, so changing either
        // resource entry changes how every new instance is labelled. A designer can still
        // overwrite it per instance.
        this.DisplayName =
            $"{Plgn_OpenOfficeCalc_Object.Properties.Resources.plugin_display_name}:{Plgn_OpenOfficeCalc_Object.Properties.Resources.ActivityDisplayName_CellChangeByTable}";
    }

    /// <summary>
    /// 活动执行逻辑
    /// </summary>
    /// <param name="context">活动上下文</param>
    protected override bool Execute(CodeActivityContext context)
    {
        // The argument order is path, row, column, table name, content. TableName comes before
        // CellContent here, not last. Both are strings, so swapping them in this call would still
        // compile and would silently send the text as the table name. Row and Col are passed
        // unchanged, and any exception from the backend propagates to the runtime.
        return Plgn_OpenOfficeCalc_Object.Work.Plgn_OpenOfficeCalc.cell_change_by_table(this.Path.Get(context), this.Row.Get(context),
            this.Col.Get(context), this.TableName.Get(context), this.CellContent.Get(context));
    }
}
