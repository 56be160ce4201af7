/*
 * Workflow activity that passes a file path, a row number, a column number and a text value to the
 * static backend method cell_change, and returns that method's bool as the activity result. MEF
 * exports it as Activity, so a host that imports Activity exports can discover it. The localized
 * attributes tie its category, name and description to resource keys. Every input carries
 * RequiredArgument, so workflow validation reports any input left unbound before Execute can run.
 */
using System.Activities;
using System.ComponentModel.Composition;
using XHEPluginsCommon.Attributes;

namespace PeldeTro.Plgn.OpenOfficeCalcPlugin.CellsCategory;

/// <summary>
/// 单元格修改
/// </summary>
[Export(typeof(Activity))]
[LocalizedPluginDisplayName("plugin_display_name", typeof(CellChange))]
[LocalizedCategory("ActivityCategory_Cells", typeof(CellChange))]
[LocalizedDisplayName("ActivityDisplayName_CellChange", typeof(CellChange))]
[LocalizedDescription("ActivityDescription_CellChange", typeof(CellChange))]
public sealed class CellChange : CodeActivity<bool>
{
    /// <summary>
    /// 文件路径
    /// </summary>
    [LocalizedPluginDisplayName("plugin_display_name", typeof(CellChange))]
    [LocalizedCategory("Main", typeof(CellChange))]
    [LocalizedDisplayName("Path", typeof(CellChange))]
    [LocalizedDescription("Description_Path", typeof(CellChange))]
    [RequiredArgument]
    public InArgument<string> Path { get; set; }

    /// <summary>
    /// 行号
    /// </summary>
    [LocalizedPluginDisplayName("plugin_display_name", typeof(CellChange))]
    [LocalizedCategory("Main", typeof(CellChange))]
    [LocalizedDisplayName("Row", typeof(CellChange))]
    [LocalizedDescription("Description_Row", typeof(CellChange))]
    [RequiredArgument]
    public InArgument<int> Row { get; set; }

    /// <summary>
    /// 列号
    /// </summary>
    [LocalizedPluginDisplayName("plugin_display_name", typeof(CellChange))]
    [LocalizedCategory("Main", typeof(CellChange))]
    [LocalizedDisplayName("Col", typeof(CellChange))]
    [LocalizedDescription("Description_Col", typeof(CellChange))]
    [RequiredArgument]
    public InArgument<int> Col { get; set; }

    /// <summary>
    /// 单元格内容
    /// </summary>
    [LocalizedPluginDisplayName("plugin_display_name", typeof(CellChange))]
    [LocalizedCategory("Main", typeof(CellChange))]
    [LocalizedDisplayName("CellContent", typeof(CellChange))]
    [LocalizedDescription("Description_CellContent", typeof(CellChange))]
    [RequiredArgument]
    public InArgument<string> CellContent { get; set; }

    /// <summary>
    /// 插件显示名称
    /// </summary>
    public CellChange()
    {
        // The default caption is read from the resource class when the instance is built. It joins
        // the plugin name and the activity name with a colon. DisplayName stays settable, so a
        // designer can still replace it afterwards.
        this.DisplayName =
            $"{Plgn_OpenOfficeCalc_Object.Properties.Resources.plugin_display_name}:{Plgn_OpenOfficeCalc_Object.Properties.Resources.ActivityDisplayName_CellChange}";
    }

    /// <summary>
    /// 活动执行逻辑
    /// </summary>
    /// <param name="context">活动上下文</param>
    protected override bool Execute(CodeActivityContext context)
    {
        // Each argument is read from this run's context and passed by position as path, row,
        // column, content. Row and Col are forwarded unchanged, so their valid range and starting
        // index are whatever cell_change accepts. There is no try/catch, so an exception from the
        // backend reaches the workflow runtime as is.
        return Plgn_OpenOfficeCalc_Object.Work.Plgn_OpenOfficeCalc.cell_change(this.Path.Get(context), this.Row.Get(context),
            this.Col.Get(context), this.CellContent.Get(context));
    }
}
