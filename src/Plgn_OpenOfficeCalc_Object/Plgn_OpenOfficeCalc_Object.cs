/*
 * Exposes a fixed set of spreadsheet commands to the plugin host and routes each one to the
 * same-named static method of Plgn_OpenOfficeCalc. The host calls RunCommand with a command name
 * and a NameValueCollection of string arguments. The matching case turns the literal null
 * spellings of the path argument into a real null and passes it to
 * FileTools.GetFullPathFromScriptFolder together with the FilePathAttribute read by reflection
 * from the target's path parameter. It then parses the remaining arguments with
 * StringObjectConverter, runs the target on the thread pool and converts the result back to a
 * string. The class keeps no mutable state, and the Commands list and the switch cases must be
 * kept in step by hand.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel.Composition;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using System.Linq;
using XHE.Plugin;
using XHE.Plugin.Tools;
using XHEPluginsCommon;
using XHEPluginsCommon.Attributes;
using XHEPluginsCommon.ForTests;
using Plgn_OpenOfficeCalc_Object.Work;

namespace Plgn_OpenOfficeCalc_Object
{

    /// <summary>
    /// Exported to MEF under the PluginBase contract, so a composition container that imports
    /// PluginBase can discover this class and create it through its parameterless constructor.
    /// </summary>
    [Plugin]
    [Export(typeof(PluginBase))]
    public class Plgn_OpenOfficeCalc_Object : PluginBase
    {
        /// <summary>
        /// Built once per process because it is static, then handed to the base constructor. The
        /// single entry points at SampleData.ods under a Resources folder, and Path.Combine inserts
        /// the separator for the current platform, giving Resources\SampleData.ods on Windows.
        /// </summary>
        private static readonly TestContentItem[] _testContentItems = new[] {
            TestContentItemFactory.CreateManualItem(Path.Combine("Resources", "SampleData.ods")),
        };

        /// <summary>
        /// Lists the 24 command names advertised to the host, and each has a case of the same
        /// spelling in RunCommand. RunCommand also handles InitTest, which is not listed here. A
        /// new command needs both an entry here and a case below; without the entry it stays
        /// hidden, and without the case it is answered with the not-found text.
        /// </summary>
        public override ICollection<PluginCommandInfo> Commands { get; } = new[] {
            new PluginCommandInfo("get_cell"),
            new PluginCommandInfo("get_cell_by_table"),
            new PluginCommandInfo("get_cell_by_position"),
            new PluginCommandInfo("get_cell_by_table_and_position"),
            new PluginCommandInfo("set_cell_color"),
            new PluginCommandInfo("set_cell_color_by_table"),
            new PluginCommandInfo("set_cell_color_by_position"),
            new PluginCommandInfo("set_cell_color_by_table_and_position"),
            new PluginCommandInfo("cell_change"),
            new PluginCommandInfo("cell_change_by_table"),
            new PluginCommandInfo("cell_change_by_position"),
            new PluginCommandInfo("cell_change_by_table_and_position"),
            new PluginCommandInfo("cell_add_annotation"),
            new PluginCommandInfo("cell_add_annotation_by_table"),
            new PluginCommandInfo("cell_add_annotation_by_position"),
            new PluginCommandInfo("cell_add_annotation_by_table_and_position"),
            new PluginCommandInfo("add_define_range_name"),
            new PluginCommandInfo("get_rows_count"),
            new PluginCommandInfo("get_row_content"),
            new PluginCommandInfo("get_row_content_by_table"),
            new PluginCommandInfo("set_row_height"),
            new PluginCommandInfo("get_cols_count"),
            new PluginCommandInfo("set_col_width"),
            new PluginCommandInfo("convert"),
        };

        /// <summary>
        /// Passes this assembly's resource manager and the static test items to PluginBase; no
        /// other setup happens in the constructor.
        /// </summary>
        public Plgn_OpenOfficeCalc_Object() : base(Properties.Resources.ResourceManager, _testContentItems) { }

        /// <summary>
        /// The language argument is ignored, so every language gets the same name.
        /// </summary>
        public override string GetFullName(string language)
        {
            return "Plgn_OpenOfficeCalc";
        }

        public override int PluginContentFlags => 9;

        /// <summary>
        /// Dispatches on the exact, case-sensitive command string. Every case except InitTest
        /// follows one pattern: await Task.Run over an async lambda, whose Task&lt;T&gt; that
        /// Task.Run overload unwraps, then ContinueWith, which reads x.Result and converts it to a
        /// string. If the target throws, reading x.Result inside the continuation raises an
        /// AggregateException. The awaited exception is therefore that AggregateException wrapping
        /// the original, not the original exception itself.
        /// </summary>
        public override async Task<string> RunCommand(string command, NameValueCollection args)
        {
            // Both checks run before the switch, so a null command or a null argument collection
            // fails with ArgumentNullException. Without them, a null command would reach the
            // not-found text and a null collection would fail later inside a case.
            if (command == null) throw new ArgumentNullException("command");

            if (args == null) throw new ArgumentNullException("args");

            switch (command)
            {
                // InitTest is handled here but is not in Commands. Its returned text is always
                // empty, so only an exception signals that it failed.
                case "InitTest":
                    await InitTest();
                    return "";
                case "get_cell":
                    { return await Task.Run(async () => {
                        // Normalizes the path argument first. The exact strings null, null!, NULL
                        // and None become a real null, while other spellings such as Null or none
                        // pass through unchanged; a missing key already yields null from the
                        // NameValueCollection indexer. The value goes to
                        // GetFullPathFromScriptFolder with the inherited _Connector and the
                        // FilePathAttribute of the get_cell parameter named path, which is null if
                        // that parameter has none. GetMethod throws if get_cell is overloaded, and
                        // First throws if no parameter is named path. Row and col are then parsed
                        // as int.
                        return Plgn_OpenOfficeCalc.get_cell(StringObjectConverter.convert_from_string<string>(await FileTools.GetFullPathFromScriptFolder((args["path"] == "null" || args["path"] == "null!" || args["path"] == "NULL" || args["path"] == "None" ? null : args["path"]), _Connector, typeof(Plgn_OpenOfficeCalc).GetMethod("get_cell").GetParameters().First(x => x.Name.Equals("path")).GetCustomAttribute<FilePathAttribute>())), StringObjectConverter.convert_from_string<int>(args["row"]), StringObjectConverter.convert_from_string<int>(args["col"])); 
                    }).ContinueWith(x => StringObjectConverter.convert_to_string(x.Result)); }
                case "get_cell_by_table":
                    { return await Task.Run(async () => {
                        // Uses the same path handling as get_cell. Here table_name follows row and
                        // col, whereas the _and_position variants put table_name before
                        // cell_position. Arguments are passed by position, so any change to a
                        // target's parameter order must be mirrored in its call here.
                        return Plgn_OpenOfficeCalc.get_cell_by_table(StringObjectConverter.convert_from_string<string>(await FileTools.GetFullPathFromScriptFolder((args["path"] == "null" || args["path"] == "null!" || args["path"] == "NULL" || args["path"] == "None" ? null : args["path"]), _Connector, typeof(Plgn_OpenOfficeCalc).GetMethod("get_cell_by_table").GetParameters().First(x => x.Name.Equals("path")).GetCustomAttribute<FilePathAttribute>())), StringObjectConverter.convert_from_string<int>(args["row"]), StringObjectConverter.convert_from_string<int>(args["col"]), StringObjectConverter.convert_from_string<string>(args["table_name"])); 
                    }).ContinueWith(x => StringObjectConverter.convert_to_string(x.Result)); }
                case "get_cell_by_position":
                    { return await Task.Run(async () => {
                        // Addresses the cell by a single cell_position string instead of numeric
                        // row and col. The string is handed over as converted and is not parsed
                        // here.
                        return Plgn_OpenOfficeCalc.get_cell_by_position(StringObjectConverter.convert_from_string<string>(await FileTools.GetFullPathFromScriptFolder((args["path"] == "null" || args["path"] == "null!" || args["path"] == "NULL" || args["path"] == "None" ? null : args["path"]), _Connector, typeof(Plgn_OpenOfficeCalc).GetMethod("get_cell_by_position").GetParameters().First(x => x.Name.Equals("path")).GetCustomAttribute<FilePathAttribute>())), StringObjectConverter.convert_from_string<string>(args["cell_position"])); 
                    }).ContinueWith(x => StringObjectConverter.convert_to_string(x.Result)); }
                case "get_cell_by_table_and_position":
                    { return await Task.Run(async () => {
                        // Combines both addressing styles: table_name first, then cell_position,
                        // both passed as strings.
                        return Plgn_OpenOfficeCalc.get_cell_by_table_and_position(StringObjectConverter.convert_from_string<string>(await FileTools.GetFullPathFromScriptFolder((args["path"] == "null" || args["path"] == "null!" || args["path"] == "NULL" || args["path"] == "None" ? null : args["path"]), _Connector, typeof(Plgn_OpenOfficeCalc).GetMethod("get_cell_by_table_and_position").GetParameters().First(x => x.Name.Equals("path")).GetCustomAttribute<FilePathAttribute>())), StringObjectConverter.convert_from_string<string>(args["table_name"]), StringObjectConverter.convert_from_string<string>(args["cell_position"])); 
                    }).ContinueWith(x => StringObjectConverter.convert_to_string(x.Result)); }
                case "set_cell_color":
                    { return await Task.Run(async () => {
                        // Both colors are passed as converted strings. They skip the null-literal
                        // mapping that path receives, so whatever the converter produces for a
                        // value such as NULL or None is what the target sees.
                        return Plgn_OpenOfficeCalc.set_cell_color(StringObjectConverter.convert_from_string<string>(await FileTools.GetFullPathFromScriptFolder((args["path"] == "null" || args["path"] == "null!" || args["path"] == "NULL" || args["path"] == "None" ? null : args["path"]), _Connector, typeof(Plgn_OpenOfficeCalc).GetMethod("set_cell_color").GetParameters().First(x => x.Name.Equals("path")).GetCustomAttribute<FilePathAttribute>())), StringObjectConverter.convert_from_string<int>(args["row"]), StringObjectConverter.convert_from_string<int>(args["col"]), StringObjectConverter.convert_from_string<string>(args["foreground_color"]), StringObjectConverter.convert_from_string<string>(args["background_color"])); 
                    }).ContinueWith(x => StringObjectConverter.convert_to_string(x.Result)); }
                case "set_cell_color_by_table":
                    { return await Task.Run(async () => {
                        // Six arguments in the target's order: path, row, col, table_name, then
                        // the foreground and background colors.
                        return Plgn_OpenOfficeCalc.set_cell_color_by_table(StringObjectConverter.convert_from_string<string>(await FileTools.GetFullPathFromScriptFolder((args["path"] == "null" || args["path"] == "null!" || args["path"] == "NULL" || args["path"] == "None" ? null : args["path"]), _Connector, typeof(Plgn_OpenOfficeCalc).GetMethod("set_cell_color_by_table").GetParameters().First(x => x.Name.Equals("path")).GetCustomAttribute<FilePathAttribute>())), StringObjectConverter.convert_from_string<int>(args["row"]), StringObjectConverter.convert_from_string<int>(args["col"]), StringObjectConverter.convert_from_string<string>(args["table_name"]), StringObjectConverter.convert_from_string<string>(args["foreground_color"]), StringObjectConverter.convert_from_string<string>(args["background_color"])); 
                    }).ContinueWith(x => StringObjectConverter.convert_to_string(x.Result)); }
                case "set_cell_color_by_position":
                    { return await Task.Run(async () => {
                        return Plgn_OpenOfficeCalc.set_cell_color_by_position(StringObjectConverter.convert_from_string<string>(await FileTools.GetFullPathFromScriptFolder((args["path"] == "null" || args["path"] == "null!" || args["path"] == "NULL" || args["path"] == "None" ? null : args["path"]), _Connector, typeof(Plgn_OpenOfficeCalc).GetMethod("set_cell_color_by_position").GetParameters().First(x => x.Name.Equals("path")).GetCustomAttribute<FilePathAttribute>())), StringObjectConverter.convert_from_string<string>(args["cell_position"]), StringObjectConverter.convert_from_string<string>(args["foreground_color"]), StringObjectConverter.convert_from_string<string>(args["background_color"])); 
                    }).ContinueWith(x => StringObjectConverter.convert_to_string(x.Result)); }
                case "set_cell_color_by_table_and_position":
                    { return await Task.Run(async () => {
                        // The fully qualified form passes table_name, cell_position, then the two
                        // colors, each read from args by its own key.
                        return Plgn_OpenOfficeCalc.set_cell_color_by_table_and_position(StringObjectConverter.convert_from_string<string>(await FileTools.GetFullPathFromScriptFolder((args["path"] == "null" || args["path"] == "null!" || args["path"] == "NULL" || args["path"] == "None" ? null : args["path"]), _Connector, typeof(Plgn_OpenOfficeCalc).GetMethod("set_cell_color_by_table_and_position").GetParameters().First(x => x.Name.Equals("path")).GetCustomAttribute<FilePathAttribute>())), StringObjectConverter.convert_from_string<string>(args["table_name"]), StringObjectConverter.convert_from_string<string>(args["cell_position"]), StringObjectConverter.convert_from_string<string>(args["foreground_color"]), StringObjectConverter.convert_from_string<string>(args["background_color"])); 
                    }).ContinueWith(x => StringObjectConverter.convert_to_string(x.Result)); }
                case "cell_change":
                    { return await Task.Run(async () => {
                        // cell_content is typed by convert_from_string<string>, so a value such as
                        // 42 is handed over as a string and any interpretation of it is left to
                        // the target.
                        return Plgn_OpenOfficeCalc.cell_change(StringObjectConverter.convert_from_string<string>(await FileTools.GetFullPathFromScriptFolder((args["path"] == "null" || args["path"] == "null!" || args["path"] == "NULL" || args["path"] == "None" ? null : args["path"]), _Connector, typeof(Plgn_OpenOfficeCalc).GetMethod("cell_change").GetParameters().First(x => x.Name.Equals("path")).GetCustomAttribute<FilePathAttribute>())), StringObjectConverter.convert_from_string<int>(args["row"]), StringObjectConverter.convert_from_string<int>(args["col"]), StringObjectConverter.convert_from_string<string>(args["cell_content"])); 
                    }).ContinueWith(x => StringObjectConverter.convert_to_string(x.Result)); }
                case "cell_change_by_table":
                    { return await Task.Run(async () => {
                        // table_name again sits between the numeric address and the payload,
                        // matching the other _by_table cases.
                        return Plgn_OpenOfficeCalc.cell_change_by_table(StringObjectConverter.convert_from_string<string>(await FileTools.GetFullPathFromScriptFolder((args["path"] == "null" || args["path"] == "null!" || args["path"] == "NULL" || args["path"] == "None" ? null : args["path"]), _Connector, typeof(Plgn_OpenOfficeCalc).GetMethod("cell_change_by_table").GetParameters().First(x => x.Name.Equals("path")).GetCustomAttribute<FilePathAttribute>())), StringObjectConverter.convert_from_string<int>(args["row"]), StringObjectConverter.convert_from_string<int>(args["col"]), StringObjectConverter.convert_from_string<string>(args["table_name"]), StringObjectConverter.convert_from_string<string>(args["cell_content"])); 
                    }).ContinueWith(x => StringObjectConverter.convert_to_string(x.Result)); }
                case "cell_change_by_position":
                    { return await Task.Run(async () => {
                        return Plgn_OpenOfficeCalc.cell_change_by_position(StringObjectConverter.convert_from_string<string>(await FileTools.GetFullPathFromScriptFolder((args["path"] == "null" || args["path"] == "null!" || args["path"] == "NULL" || args["path"] == "None" ? null : args["path"]), _Connector, typeof(Plgn_OpenOfficeCalc).GetMethod("cell_change_by_position").GetParameters().First(x => x.Name.Equals("path")).GetCustomAttribute<FilePathAttribute>())), StringObjectConverter.convert_from_string<string>(args["cell_position"]), StringObjectConverter.convert_from_string<string>(args["cell_content"])); 
                    }).ContinueWith(x => StringObjectConverter.convert_to_string(x.Result)); }
                case "cell_change_by_table_and_position":
                    { return await Task.Run(async () => {
                        return Plgn_OpenOfficeCalc.cell_change_by_table_and_position(StringObjectConverter.convert_from_string<string>(await FileTools.GetFullPathFromScriptFolder((args["path"] == "null" || args["path"] == "null!" || args["path"] == "NULL" || args["path"] == "None" ? null : args["path"]), _Connector, typeof(Plgn_OpenOfficeCalc).GetMethod("cell_change_by_table_and_position").GetParameters().First(x => x.Name.Equals("path")).GetCustomAttribute<FilePathAttribute>())), StringObjectConverter.convert_from_string<string>(args["table_name"]), StringObjectConverter.convert_from_string<string>(args["cell_position"]), StringObjectConverter.convert_from_string<string>(args["cell_content"])); 
                    }).ContinueWith(x => StringObjectConverter.convert_to_string(x.Result)); }
                case "cell_add_annotation":
                    { return await Task.Run(async () => {
                        // Adds annotation_author, annotation_comment and json_annotation_settings
                        // after the cell address. The settings text is passed on as a string and
                        // is not parsed or validated here.
                        return Plgn_OpenOfficeCalc.cell_add_annotation(StringObjectConverter.convert_from_string<string>(await FileTools.GetFullPathFromScriptFolder((args["path"] == "null" || args["path"] == "null!" || args["path"] == "NULL" || args["path"] == "None" ? null : args["path"]), _Connector, typeof(Plgn_OpenOfficeCalc).GetMethod("cell_add_annotation").GetParameters().First(x => x.Name.Equals("path")).GetCustomAttribute<FilePathAttribute>())), StringObjectConverter.convert_from_string<int>(args["row"]), StringObjectConverter.convert_from_string<int>(args["col"]), StringObjectConverter.convert_from_string<string>(args["annotation_author"]), StringObjectConverter.convert_from_string<string>(args["annotation_comment"]), StringObjectConverter.convert_from_string<string>(args["json_annotation_settings"])); 
                    }).ContinueWith(x => StringObjectConverter.convert_to_string(x.Result)); }
                case "cell_add_annotation_by_table":
                    { return await Task.Run(async () => {
                        // table_name sits between col and the annotation fields, the same place it
                        // takes in the other _by_table cases.
                        return Plgn_OpenOfficeCalc.cell_add_annotation_by_table(StringObjectConverter.convert_from_string<string>(await FileTools.GetFullPathFromScriptFolder((args["path"] == "null" || args["path"] == "null!" || args["path"] == "NULL" || args["path"] == "None" ? null : args["path"]), _Connector, typeof(Plgn_OpenOfficeCalc).GetMethod("cell_add_annotation_by_table").GetParameters().First(x => x.Name.Equals("path")).GetCustomAttribute<FilePathAttribute>())), StringObjectConverter.convert_from_string<int>(args["row"]), StringObjectConverter.convert_from_string<int>(args["col"]), StringObjectConverter.convert_from_string<string>(args["table_name"]), StringObjectConverter.convert_from_string<string>(args["annotation_author"]), StringObjectConverter.convert_from_string<string>(args["annotation_comment"]), StringObjectConverter.convert_from_string<string>(args["json_annotation_settings"])); 
                    }).ContinueWith(x => StringObjectConverter.convert_to_string(x.Result)); }
                case "cell_add_annotation_by_position":
                    { return await Task.Run(async () => {
                        return Plgn_OpenOfficeCalc.cell_add_annotation_by_position(StringObjectConverter.convert_from_string<string>(await FileTools.GetFullPathFromScriptFolder((args["path"] == "null" || args["path"] == "null!" || args["path"] == "NULL" || args["path"] == "None" ? null : args["path"]), _Connector, typeof(Plgn_OpenOfficeCalc).GetMethod("cell_add_annotation_by_position").GetParameters().First(x => x.Name.Equals("path")).GetCustomAttribute<FilePathAttribute>())), StringObjectConverter.convert_from_string<string>(args["cell_position"]), StringObjectConverter.convert_from_string<string>(args["annotation_author"]), StringObjectConverter.convert_from_string<string>(args["annotation_comment"]), StringObjectConverter.convert_from_string<string>(args["json_annotation_settings"])); 
                    }).ContinueWith(x => StringObjectConverter.convert_to_string(x.Result)); }
                case "cell_add_annotation_by_table_and_position":
                    { return await Task.Run(async () => {
                        // Takes seven arguments: path, table_name, cell_position, then the three
                        // annotation strings in the same order as the other annotation cases.
                        return Plgn_OpenOfficeCalc.cell_add_annotation_by_table_and_position(StringObjectConverter.convert_from_string<string>(await FileTools.GetFullPathFromScriptFolder((args["path"] == "null" || args["path"] == "null!" || args["path"] == "NULL" || args["path"] == "None" ? null : args["path"]), _Connector, typeof(Plgn_OpenOfficeCalc).GetMethod("cell_add_annotation_by_table_and_position").GetParameters().First(x => x.Name.Equals("path")).GetCustomAttribute<FilePathAttribute>())), StringObjectConverter.convert_from_string<string>(args["table_name"]), StringObjectConverter.convert_from_string<string>(args["cell_position"]), StringObjectConverter.convert_from_string<string>(args["annotation_author"]), StringObjectConverter.convert_from_string<string>(args["annotation_comment"]), StringObjectConverter.convert_from_string<string>(args["json_annotation_settings"])); 
                    }).ContinueWith(x => StringObjectConverter.convert_to_string(x.Result)); }
                case "add_define_range_name":
                    { return await Task.Run(async () => {
                        // Takes range_name and range as plain strings with no table or cell
                        // arguments; only path goes through the file-path handling.
                        return Plgn_OpenOfficeCalc.add_define_range_name(StringObjectConverter.convert_from_string<string>(await FileTools.GetFullPathFromScriptFolder((args["path"] == "null" || args["path"] == "null!" || args["path"] == "NULL" || args["path"] == "None" ? null : args["path"]), _Connector, typeof(Plgn_OpenOfficeCalc).GetMethod("add_define_range_name").GetParameters().First(x => x.Name.Equals("path")).GetCustomAttribute<FilePathAttribute>())), StringObjectConverter.convert_from_string<string>(args["range_name"]), StringObjectConverter.convert_from_string<string>(args["range"])); 
                    }).ContinueWith(x => StringObjectConverter.convert_to_string(x.Result)); }
                case "get_rows_count":
                    { return await Task.Run(async () => {
                        // Counts rows for the sheet named by table_name. The reply is whatever
                        // convert_to_string makes of the target's return value.
                        return Plgn_OpenOfficeCalc.get_rows_count(StringObjectConverter.convert_from_string<string>(await FileTools.GetFullPathFromScriptFolder((args["path"] == "null" || args["path"] == "null!" || args["path"] == "NULL" || args["path"] == "None" ? null : args["path"]), _Connector, typeof(Plgn_OpenOfficeCalc).GetMethod("get_rows_count").GetParameters().First(x => x.Name.Equals("path")).GetCustomAttribute<FilePathAttribute>())), StringObjectConverter.convert_from_string<string>(args["table_name"])); 
                    }).ContinueWith(x => StringObjectConverter.convert_to_string(x.Result)); }
                case "get_row_content":
                    { return await Task.Run(async () => {
                        // The only row-content variant without table_name; row is parsed as int.
                        return Plgn_OpenOfficeCalc.get_row_content(StringObjectConverter.convert_from_string<string>(await FileTools.GetFullPathFromScriptFolder((args["path"] == "null" || args["path"] == "null!" || args["path"] == "NULL" || args["path"] == "None" ? null : args["path"]), _Connector, typeof(Plgn_OpenOfficeCalc).GetMethod("get_row_content").GetParameters().First(x => x.Name.Equals("path")).GetCustomAttribute<FilePathAttribute>())), StringObjectConverter.convert_from_string<int>(args["row"])); 
                    }).ContinueWith(x => StringObjectConverter.convert_to_string(x.Result)); }
                case "get_row_content_by_table":
                    { return await Task.Run(async () => {
                        // Adds table_name after row, in the order the target declares.
                        return Plgn_OpenOfficeCalc.get_row_content_by_table(StringObjectConverter.convert_from_string<string>(await FileTools.GetFullPathFromScriptFolder((args["path"] == "null" || args["path"] == "null!" || args["path"] == "NULL" || args["path"] == "None" ? null : args["path"]), _Connector, typeof(Plgn_OpenOfficeCalc).GetMethod("get_row_content_by_table").GetParameters().First(x => x.Name.Equals("path")).GetCustomAttribute<FilePathAttribute>())), StringObjectConverter.convert_from_string<int>(args["row"]), StringObjectConverter.convert_from_string<string>(args["table_name"])); 
                    }).ContinueWith(x => StringObjectConverter.convert_to_string(x.Result)); }
                case "set_row_height":
                    { return await Task.Run(async () => {
                        // height is converted as a string rather than a number, so its format is
                        // left for the target to interpret. In this family table_name comes last,
                        // after the row and the size, unlike in the cell commands.
                        return Plgn_OpenOfficeCalc.set_row_height(StringObjectConverter.convert_from_string<string>(await FileTools.GetFullPathFromScriptFolder((args["path"] == "null" || args["path"] == "null!" || args["path"] == "NULL" || args["path"] == "None" ? null : args["path"]), _Connector, typeof(Plgn_OpenOfficeCalc).GetMethod("set_row_height").GetParameters().First(x => x.Name.Equals("path")).GetCustomAttribute<FilePathAttribute>())), StringObjectConverter.convert_from_string<int>(args["row"]), StringObjectConverter.convert_from_string<string>(args["height"]), StringObjectConverter.convert_from_string<string>(args["table_name"])); 
                    }).ContinueWith(x => StringObjectConverter.convert_to_string(x.Result)); }
                case "get_cols_count":
                    { return await Task.Run(async () => {
                        // Like get_rows_count, this takes only path and table_name.
                        return Plgn_OpenOfficeCalc.get_cols_count(StringObjectConverter.convert_from_string<string>(await FileTools.GetFullPathFromScriptFolder((args["path"] == "null" || args["path"] == "null!" || args["path"] == "NULL" || args["path"] == "None" ? null : args["path"]), _Connector, typeof(Plgn_OpenOfficeCalc).GetMethod("get_cols_count").GetParameters().First(x => x.Name.Equals("path")).GetCustomAttribute<FilePathAttribute>())), StringObjectConverter.convert_from_string<string>(args["table_name"])); 
                    }).ContinueWith(x => StringObjectConverter.convert_to_string(x.Result)); }
                case "set_col_width":
                    { return await Task.Run(async () => {
                        // Mirrors set_row_height: col is parsed as int, width stays a string, and
                        // table_name again comes last.
                        return Plgn_OpenOfficeCalc.set_col_width(StringObjectConverter.convert_from_string<string>(await FileTools.GetFullPathFromScriptFolder((args["path"] == "null" || args["path"] == "null!" || args["path"] == "NULL" || args["path"] == "None" ? null : args["path"]), _Connector, typeof(Plgn_OpenOfficeCalc).GetMethod("set_col_width").GetParameters().First(x => x.Name.Equals("path")).GetCustomAttribute<FilePathAttribute>())), StringObjectConverter.convert_from_string<int>(args["col"]), StringObjectConverter.convert_from_string<string>(args["width"]), StringObjectConverter.convert_from_string<string>(args["table_name"])); 
                    }).ContinueWith(x => StringObjectConverter.convert_to_string(x.Result)); }
                case "convert":
                    { return await Task.Run(async () => {
                        // Unlike the other cases, this one runs two file arguments through the
                        // null-literal mapping and GetFullPathFromScriptFolder. Each uses the
                        // FilePathAttribute of its own parameter on convert, so path and
                        // output_path can carry different attributes. The two awaits run one after
                        // the other, source first.
                        string srcPath = StringObjectConverter.convert_from_string<string>(await FileTools.GetFullPathFromScriptFolder((args["path"] == "null" || args["path"] == "null!" || args["path"] == "NULL" || args["path"] == "None" ? null : args["path"]), _Connector, typeof(Plgn_OpenOfficeCalc).GetMethod("convert").GetParameters().First(x => x.Name.Equals("path")).GetCustomAttribute<FilePathAttribute>()));
                        // The convert method must have parameters named exactly path and
                        // output_path, or First throws before any conversion starts.
                        string outputPath = StringObjectConverter.convert_from_string<string>(await FileTools.GetFullPathFromScriptFolder((args["output_path"] == "null" || args["output_path"] == "null!" || args["output_path"] == "NULL" || args["output_path"] == "None" ? null : args["output_path"]), _Connector, typeof(Plgn_OpenOfficeCalc).GetMethod("convert").GetParameters().First(x => x.Name.Equals("output_path")).GetCustomAttribute<FilePathAttribute>()));
                        // swriter_path is converted as a plain string with neither the
                        // null-literal mapping nor the path handling, so a relative value is
                        // passed on exactly as given.
                        return Plgn_OpenOfficeCalc.convert(srcPath, outputPath, StringObjectConverter.convert_from_string<string>(args["swriter_path"])); 
                    }).ContinueWith(x => StringObjectConverter.convert_to_string(x.Result)); }
                // Unknown commands, including differently cased names such as Get_Cell, return
                // this text instead of throwing. Callers must check the returned string to detect
                // them.
                default:
                    return "command not found";
            }
        }
    }
}
