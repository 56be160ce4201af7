/*
 * Reads and edits spreadsheet documents through the Spreadsheet model, with static operations on
 * cells, rows, columns and named ranges, plus conversion to other formats. Each public call loads
 * the file at path afresh, picks a table and then a cell, row or column, changes it, and writes
 * the whole document back to the same path through SpreadsheetSave, so no state carries over
 * between calls. Every cell operation has four variants: by row and column, by row and column in a
 * named table, by position string, and by position in a named table. All four feed one private
 * helper, which locates the cell through get_cell_helper. A missing file, table or cell yields
 * false, 0 or an empty string, and save errors are sent to the host's debug pane. Conversion runs
 * an external swriter.exe in headless mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using XHEPluginsCommon.Attributes;
using System.Diagnostics;
using Plgn_OpenOfficeCalc_Object.ODF;
using Plgn_OpenOfficeCalc_Object.ODF.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using XHE.Plugin;

namespace Plgn_OpenOfficeCalc_Object.Work
{
    /// <summary>
    /// The class has no fields and every member is static, so calls do not depend on one another
    /// and may come in any order.
    /// </summary>
    [WorkClass]
    public class Plgn_OpenOfficeCalc
    {
        #region Работа с ячейками
        /// <summary>
        /// Only reads the file and never saves it, and the spreadsheet out value is discarded. If
        /// row or col is zero or negative, nothing is looked up and an empty string comes back.
        /// </summary>
        [CodeGeneration(ClassVariableName = "Cells", ShortDescription = "Получить значение ячейки", Description = "Возвращает текст ячейки",
            CanBreak = false, HideBreakProperty = false)]
        public static string get_cell([FilePath] string path, int row, int col)
        {
            Spreadsheet spreadsheet;
            var cell = get_cell_helper(path, row, col, string.Empty, string.Empty, out spreadsheet);
            return get_cell_func(cell);
        }

        /// <summary>
        /// The table name is compared case-insensitively in get_cell_helper. An unknown name gives
        /// an empty string rather than an error.
        /// </summary>
        [CodeGeneration(ClassVariableName = "Cells", ShortDescription = "Получить значение ячейки в таблице", Description = "Возвращает текст ячейки",
            CanBreak = false, HideBreakProperty = false)]
        public static string get_cell_by_table([FilePath] string path, int row, int col, string table_name)
        {
            Spreadsheet spreadsheet;
            var cell = get_cell_helper(path, row, col, table_name, string.Empty, out spreadsheet);
            return get_cell_func(cell);
        }

        /// <summary>
        /// Row and column are passed as 0, so get_cell_helper skips its row/column branch and
        /// resolves the cell from cell_position alone.
        /// </summary>
        [CodeGeneration(ClassVariableName = "Cells", ShortDescription = "Получить значение ячейки по позиции ячейки", Description = "Возвращает текст ячейки",
            CanBreak = false, HideBreakProperty = false)]
        public static string get_cell_by_position([FilePath] string path, string cell_position)
        {
            Spreadsheet spreadsheet;
            var cell = get_cell_helper(path, 0, 0, string.Empty, cell_position, out spreadsheet);
            return get_cell_func(cell);
        }

        [CodeGeneration(ClassVariableName = "Cells", ShortDescription = "Получить значение ячейки по позиции ячейки  таблице", Description = "Возвращает текст ячейки",
            CanBreak = false, HideBreakProperty = false)]
        public static string get_cell_by_table_and_position([FilePath] string path, string table_name, string cell_position)
        {
            Spreadsheet spreadsheet;
            var cell = get_cell_helper(path, 0, 0, table_name, cell_position, out spreadsheet);
            return get_cell_func(cell);
        }

        /// <summary>
        /// Both colors are assigned on every call, so each argument must hold the value wanted for
        /// that property. The strings go to the cell style unchanged.
        /// </summary>
        [CodeGeneration(ClassVariableName = "Cells", ShortDescription = "Задать цвет шрифта/фона ячейки",
            Description = "Возвращает логическое значение true в случае успешного форматирования ячейки",CanBreak = false, HideBreakProperty = false)]
        public static bool set_cell_color([FilePath] string path, int row, int col, string foreground_color, string background_color)
        {
            return set_cell_color_helper(path,row,col,string.Empty,string.Empty, foreground_color, background_color);
        }

        [CodeGeneration(ClassVariableName = "Cells", ShortDescription = "Задать цвет шрифта/фона ячейки в таблице",
            Description = "Возвращает логическое значение true в случае успешного форматирования ячейки", CanBreak = false, HideBreakProperty = false)]
        public static bool set_cell_color_by_table([FilePath] string path, int row, int col, string table_name, string foreground_color, string background_color)
        {
            return set_cell_color_helper(path, row, col, table_name, string.Empty, foreground_color, background_color);
        }

        [CodeGeneration(ClassVariableName = "Cells", ShortDescription = "Задать цвет шрифта/фона ячейки по позиции",
            Description = "Возвращает логическое значение true в случае успешного форматирования ячейки", CanBreak = false, HideBreakProperty = false)]
        public static bool set_cell_color_by_position([FilePath] string path, string cell_position, string foreground_color, string background_color)
        {
            return set_cell_color_helper(path, 0, 0, string.Empty, cell_position, foreground_color, background_color);
        }

        [CodeGeneration(ClassVariableName = "Cells", ShortDescription = "Задать цвет шрифта/фона ячейки по позиции в таблице",
            Description = "Возвращает логическое значение true в случае успешного форматирования ячейки", CanBreak = false, HideBreakProperty = false)]
        public static bool set_cell_color_by_table_and_position([FilePath] string path, string table_name, string cell_position, string foreground_color, string background_color)
        {
            return set_cell_color_helper(path, 0,0,  table_name, cell_position, foreground_color, background_color);
        }

        /// <summary>
        /// The cell is created if it does not exist, so a write to an empty area of the sheet still
        /// succeeds as long as the file and table exist.
        /// </summary>
        [CodeGeneration(ClassVariableName = "Cells", ShortDescription = "Изменить значение ячейки",
            Description = "Возвращает логическое значение true в случае успешного изменения текста ячейки", CanBreak = false, HideBreakProperty = false)]
        public static bool cell_change([FilePath] string path, int row, int col, string cell_content)
        {
            return cell_change_helper(path, row, col, string.Empty, string.Empty, cell_content);
        }

        [CodeGeneration(ClassVariableName = "Cells", ShortDescription = "Изменить значение ячейки в таблице",
            Description = "Возвращает логическое значение true в случае успешного изменения текста ячейки", CanBreak = false, HideBreakProperty = false)]
        public static bool cell_change_by_table([FilePath] string path, int row, int col, string table_name, string cell_content)
        {
            return cell_change_helper(path, row, col, table_name, string.Empty, cell_content);
        }

        [CodeGeneration(ClassVariableName = "Cells", ShortDescription = "Изменить значение ячейки по позиции",
            Description = "Возвращает логическое значение true в случае успешного изменения текста ячейки", CanBreak = false, HideBreakProperty = false)]
        public static bool cell_change_by_position([FilePath] string path, string cell_position, string cell_content)
        {
            return cell_change_helper(path, 0, 0, string.Empty, cell_position, cell_content);
        }


        [CodeGeneration(ClassVariableName = "Cells", ShortDescription = "Изменить значение ячейки по позиции в таблице",
            Description = "Возвращает логическое значение true в случае успешного изменения текста ячейки", CanBreak = false, HideBreakProperty = false)]
        public static bool cell_change_by_table_and_position([FilePath] string path, string table_name, string cell_position, string cell_content)
        {
            return cell_change_helper(path, 0, 0, table_name, cell_position, cell_content);
        }

        /// <summary>
        /// json_annotation_settings may be empty, in which case only author, current time and
        /// comment text are set.
        /// </summary>
        [CodeGeneration(ClassVariableName = "Cells", ShortDescription = "Добавить комментарий к ячейке",
            Description = "Возвращает логическое значение true в случае успешного добавления комментария", CanBreak = false, HideBreakProperty = false)]
        public static bool cell_add_annotation([FilePath] string path, int row, int col, string annotation_author, string annotation_comment, string json_annotation_settings)
        {
            return cell_add_annotation_helper(path, row,col,string.Empty, string.Empty, annotation_author, annotation_comment, json_annotation_settings);
        }

        [CodeGeneration(ClassVariableName = "Cells", ShortDescription = "Добавить комментарий к ячейке в таблице",
            Description = "Возвращает логическое значение true в случае успешного добавления комментария", CanBreak = false, HideBreakProperty = false)]
        public static bool cell_add_annotation_by_table([FilePath] string path, int row, int col, string table_name, string annotation_author, string annotation_comment, string json_annotation_settings)      
        {
            return cell_add_annotation_helper(path, row, col, table_name, string.Empty, annotation_author, annotation_comment, json_annotation_settings);
        }

        [CodeGeneration(ClassVariableName = "Cells", ShortDescription = "Добавить комментарий к ячейке по позиции",
            Description = "Возвращает логическое значение true в случае успешного добавления комментария", CanBreak = false, HideBreakProperty = false)]
        public static bool cell_add_annotation_by_position([FilePath] string path, string cell_position, string annotation_author, string annotation_comment, string json_annotation_settings)
        {
            return cell_add_annotation_helper(path, 0, 0, string.Empty, cell_position, annotation_author, annotation_comment, json_annotation_settings);
        }

        [CodeGeneration(ClassVariableName = "Cells", ShortDescription = "Добавить комментарий к ячейке по позиции в таблице",
            Description = "Возвращает логическое значение true в случае успешного добавления комментария", CanBreak = false, HideBreakProperty = false)]
        public static bool cell_add_annotation_by_table_and_position([FilePath] string path, string table_name, string cell_position, string annotation_author, string annotation_comment, string json_annotation_settings)
        {
            return cell_add_annotation_helper(path, 0,0, table_name,cell_position, annotation_author, annotation_comment, json_annotation_settings);
        }

        #endregion

        #region Работа с Диапазоном

        /// <summary>
        /// The document is saved only when AddRange accepts the name and range. If AddRange refuses
        /// them, the file is left untouched and false is returned.
        /// </summary>
        [CodeGeneration(ClassVariableName = "Cells", ShortDescription = "Добавить имя диапазона",
            Description = "Возвращает логическое значение true в случае успешного добавления диапазона", CanBreak = false, HideBreakProperty = false)]
        public static bool add_define_range_name([FilePath] string path, string range_name, string range)
        {
            if (File.Exists(path))
            {
                var spreadsheet = new Spreadsheet(path);
                if (spreadsheet.AddRange(range_name, range))
                {
                    return SpreadsheetSave(spreadsheet, path);
                }
            }
            return false;
        }
        #endregion

        #region Приватные методы

        /// <summary>
        /// Locates or creates the cell, builds an annotation stamped with the author and the
        /// current local time, and adds it to the cell's text elements before saving.
        /// </summary>
        private static bool cell_add_annotation_helper(string path, int row, int col, string table_name, string cell_position, string annotation_author, string annotation_comment, string json_annotation_settings)
        {
            var cell = get_cell_helper(path, row, col, table_name, cell_position, out Spreadsheet spreadsheet,true);
            if (spreadsheet != null && cell != null)
            {
                var annotation = new Annotation();
                annotation.Creator = annotation_author;
                annotation.CreationDate = DateTime.Now;
                if (!string.IsNullOrEmpty(json_annotation_settings))
                {
                    var serializer = new JsonSerializerSettings();
                    serializer.ContractResolver = new CamelCasePropertyNamesContractResolver();
                    // Settings JSON is read with camel-case property names, so its keys must be
                    // camel-cased forms of the AnnotionSettings property names. Malformed JSON
                    // makes JsonConvert throw out of this method instead of returning false.
                    var annotation_settings = JsonConvert.DeserializeObject<AnnotionSettings>(json_annotation_settings, serializer);
                    // A JSON literal null deserializes to null, and the null-conditional call then
                    // leaves the annotation as already filled.
                    annotation_settings?.FillAnnotation(annotation);
                }
                // The whole comment text goes into one paragraph, so line breaks inside
                // annotation_comment are not split into separate paragraphs here.
                Paragraph par = new Paragraph();
                par.AddText(annotation_comment);
                annotation.Add(par);
                cell.AddTextElement(annotation);
                return SpreadsheetSave(spreadsheet, path);
            }
            return false;
        }

        /// <summary>
        /// Prefers the cell's Value and falls back to ParagraphContent when Value is null or empty.
        /// A null cell gives an empty string, never null. Example: with Value empty and
        /// ParagraphContent "abc", the result is "abc".
        /// </summary>
        private static string get_cell_func(Cell cell)
        {
            return (string.IsNullOrEmpty(cell?.Value) ? cell?.ParagraphContent : cell?.Value) ?? "";
        }


        /// <summary>
        /// The createCellIfNotExists flag is true, so a missing cell is built rather than reported,
        /// and only a missing file or table returns false.
        /// </summary>
        private static bool cell_change_helper(string path, int row, int col, string table_name, string cell_position, string cell_content)
        {
            var cell = get_cell_helper(path, row, col, table_name, cell_position, out Spreadsheet spreadsheet, true);
            if (spreadsheet != null && cell != null)
            {
                cell.ChangeText(cell_content);
                return SpreadsheetSave(spreadsheet, path);
            }
            return false;
        }

        /// <summary>
        /// Changes the style of one cell. A cell taken from a repeated group is replaced by a fresh
        /// Cell in get_cell_helper before its style is touched.
        /// </summary>
        private static bool set_cell_color_helper(string path, int row, int col, string table_name, string cell_position, string foreground_color, string background_color)
        {
            var cell = get_cell_helper(path, row, col, table_name, cell_position, out Spreadsheet spreadsheet, true);
            if (spreadsheet != null && cell != null)
            {
                cell.CellStyle.BackgroundColor = background_color;
                cell.CellStyle.Color = foreground_color;
                return SpreadsheetSave(spreadsheet, path);
            }
            return false;
        }



        /// <summary>
        /// Returns the cell and, through spreadsheet, the loaded document that callers must save.
        /// Positive row and col take priority over cell_position, so a caller passing both gets the
        /// row/column lookup. An empty table_name matches the first table.
        /// </summary>
        private static Cell get_cell_helper(string path, int row, int col, string table_name, string cell_position, out Spreadsheet spreadsheet, bool createCellIfNotExists = false)
        {
            if (File.Exists(path) && row > 0 && col > 0)
            {
                spreadsheet = new Spreadsheet(path);
                // The ToLower comparison makes "Sheet1" and "SHEET1" the same table, and
                // FirstOrDefault takes the first table that matches.
                var table = spreadsheet.Tables.FirstOrDefault(t => string.IsNullOrEmpty(table_name) || t.Name.ToLower() == table_name.ToLower());
                if (table != null)
                {
                    var cell = table[row, col];
                    // A cell whose NumberOfRepeatedCells exceeds 1 is replaced by a new Cell at
                    // this row and column even when createCellIfNotExists is false. Readers
                    // therefore also receive the new object rather than the shared repeated one.
                    if ((createCellIfNotExists && cell == null) || cell?.NumberOfRepeatedCells > 1) {
                        cell = new Cell(table, row, col, spreadsheet);
                    }
                    return cell;
                }
                // spreadsheet is already assigned here although the cell is null, which is why
                // callers test both values.
                return null;
            }
            // This branch is reached when row or col is not positive. The position variants rely
            // on that by passing 0 for both.
            if (File.Exists(path) && !string.IsNullOrEmpty(cell_position))
            {
                spreadsheet = new Spreadsheet(path);
                var table = spreadsheet.Tables.FirstOrDefault(t => string.IsNullOrEmpty(table_name) || t.Name.ToLower() == table_name.ToLower());
                if(table != null)
                {
                    var cell = table[cell_position];
                    if ((createCellIfNotExists && cell == null) || cell?.NumberOfRepeatedCells > 1) {
                        cell = new Cell(table, cell_position, spreadsheet);
                    }
                    return cell;
                }
                return null;
            }
            // Reached for a missing file, or for a non-positive row or column with no position.
            // For example, get_cell(path, 0, 3) ends here and returns "".
            spreadsheet = null;
            return null;
        }
        #endregion

        #region Работа со строками

        /// <summary>
        /// Returns 0 both for a missing file and for a table name the indexer does not resolve, so
        /// 0 alone does not separate the two cases.
        /// </summary>
        [CodeGeneration(ClassVariableName = "Rows", ShortDescription = "Получить число строк в файле", Description = "Возвращает кол-во строк в таблице",
            CanBreak = false, HideBreakProperty = false)]
        public static int get_rows_count([FilePath] string path, string table_name)
        {
            if (File.Exists(path))
            {
                var spreadsheet = new Spreadsheet(path);
                // An empty name means the first table, and any other name goes through the
                // Spreadsheet indexer instead of the case-insensitive search used for cells.
                var table = string.IsNullOrEmpty(table_name) ? spreadsheet.Tables.FirstOrDefault() : spreadsheet[table_name];
                return table?.RowsCount ?? 0;
            }
            return 0;
        }

        /// <summary>
        /// Always reads from the first table. For cells "a", empty and "3" the result is "a;;3",
        /// because empty cells keep their place between separators.
        /// </summary>
        [CodeGeneration(ClassVariableName = "Rows", ShortDescription = "Получить значение строки", Description = "Возвращает значения ячеек строки, разделенных точкой с запятой",
            CanBreak = false, HideBreakProperty = false)]
        public static string get_row_content([FilePath] string path, int row)
        {
            if (File.Exists(path) && row > 0)
            {
                var spreadsheet = new Spreadsheet(path);
                var table = spreadsheet.Tables.FirstOrDefault();
                if(table != null)
                {
                    var res = table[row];
                    if(res != null)
                    {
                        // Cell text is taken through get_cell_func, so each entry follows the same
                        // Value-then-paragraph rule as single-cell reads.
                        return string.Join(";", res.Cells.Select(cell => get_cell_func(cell)));
                    }
                }
            }
            return string.Empty;
        }

        [CodeGeneration(ClassVariableName = "Rows", ShortDescription = "Получить значение строки в таблице", Description = "Возвращает значения ячеек строки, разделенных точкой с запятой",
            CanBreak = false, HideBreakProperty = false)]
        public static string get_row_content_by_table([FilePath] string path, int row, string table_name)
        {
            if (File.Exists(path) && row > 0)
            {
                var spreadsheet = new Spreadsheet(path);
                // Unlike get_rows_count, an empty table_name is not mapped to the first table
                // here, and it is passed straight to the indexer.
                var table = spreadsheet[table_name];
                if (table != null)
                {
                    var res = table[row];
                    if (res != null)
                    {
                        return string.Join(";", res.Cells.Select(cell => get_cell_func(cell)));
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// height is a string that Size is built from, and the row must be positive and already
        /// present in the table for the change to be saved.
        /// </summary>
        [CodeGeneration(ClassVariableName = "Rows", ShortDescription = "Изменить высоту строки в таблице",
            Description = "Возвращает логическое значение true в случае успешного изменения высоты строки", CanBreak = false, HideBreakProperty = false)]
        public static bool set_row_height([FilePath] string path, int row, string height, string table_name)
        {
            if (File.Exists(path) && row > 0)
            {
                var spreadsheet = new Spreadsheet(path);
                var table = string.IsNullOrEmpty(table_name) ? spreadsheet.Tables.FirstOrDefault() : spreadsheet[table_name];
                if (table != null)
                {
                    var res = table[row];
                    if (res != null)
                    {
                        // The row styled is the one returned by SplittedRepeateRows(row), not the
                        // one found by the indexer. This keeps the height on the requested row
                        // when it lies in a group of repeated rows.
                        res = res?.SplittedRepeateRows(row);
                        if (res != null)
                        {
                            res.RowStyle.Height = new Size(height);
                            return SpreadsheetSave(spreadsheet, path);
                        }
                    }
                }
            }
            return false;
        }

        #endregion

        #region Работа со столбцами

        /// <summary>
        /// Same lookup rules as get_rows_count. A missing file or table gives 0.
        /// </summary>
        [CodeGeneration(ClassVariableName = "Cols", ShortDescription = "Получить число столбцов в файле", Description = "Возвращает кол-во столбцов в таблице",
            CanBreak = false, HideBreakProperty = false)]
        public static int get_cols_count([FilePath] string path, string table_name)
        {
            if (File.Exists(path))
            {
                var spreadsheet = new Spreadsheet(path);
                var table = string.IsNullOrEmpty(table_name) ? spreadsheet.Tables.FirstOrDefault() : spreadsheet[table_name];
                return (table?.ColumnsCount ?? 0);
            }
            return 0;
        }

        [CodeGeneration(ClassVariableName = "Cols", ShortDescription = "Изменить ширину столбца",
            Description = "Возвращает логическое значение true в случае успешного изменения ширины столбца", CanBreak = false, HideBreakProperty = false)]
        public static bool set_col_width([FilePath] string path, int col, string width, string table_name)
        {
            if (File.Exists(path) && col > 0)
            {
                var spreadsheet = new Spreadsheet(path);
                var table = string.IsNullOrEmpty(table_name) ? spreadsheet.Tables.FirstOrDefault() : spreadsheet[table_name];
                if (table != null)
                {
                    // Takes the column entry whose index range covers col. For example, an entry
                    // spanning 2 to 5 is chosen for col 4. When no entry covers it,
                    // Column.AddColumn supplies one.
                    var res = table.Columns.FirstOrDefault(c => col >= c.ColumnIndexStart && col <=  c.ColumnIndexEnd) ?? Column.AddColumn(col, table);
                    if (res != null)
                    {
                        res.SplittedRepeateColumns(col, table);
                        if (res != null)
                        {
                            // width is a string that Size is built from, and it is set on the
                            // style of the column entry chosen above.
                            res.ColumnStyle.Width = new Size(width);
                            return SpreadsheetSave(spreadsheet, path);
                        }
                    }
                }
            }
            return false;
        }

        #endregion

        #region Конвертация

        [CodeGeneration(ClassVariableName = "Export", ShortDescription = "Конвертировать в другой формат",
            Description = "Возвращает логическое значение true в случае успешной конвертации", CanBreak = false, HideBreakProperty = false)]
        public static bool convert([FilePath] string path, [FilePath] string output_path, string swriter_path)
        {
            // An empty or whitespace swriter_path falls back to the default installation folder,
            // and swriter.exe is expected directly inside that folder.
            if (File.Exists(path))
            {
                if (string.IsNullOrEmpty(swriter_path.Trim()))
                    swriter_path = @"C:\Program Files\LibreOffice\program\";
                var swriter = Path.Combine(swriter_path, "swriter.exe");
                if (File.Exists(swriter))
                {
                    try
                    {
                        using var process = new Process();
                        process.StartInfo.FileName = swriter;
                        // Only the extension of output_path picks the target format, without its
                        // dot. For example, "out.pdf" gives "--convert-to pdf". The input path is
                        // quoted so that spaces survive.
                        process.StartInfo.Arguments = $"--headless --convert-to {Path.GetExtension(output_path).TrimStart('.')} \"{path}\"";
                        process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                        // The converter is started in the folder of output_path, and the output's
                        // file name is not passed on the command line.
                        process.StartInfo.WorkingDirectory = Path.GetDirectoryName(output_path);
                        process.Start();
                        // Waits with no timeout, then reports true once the process ends, without
                        // checking its exit code or that an output file exists.
                        process.WaitForExit();
                        return true;
                    }
                    catch
                    {
                        // Any exception while starting or waiting on the process is turned into
                        // false.
                        return false;
                    }
                }
            }
            return false;
        }

        #endregion

        #region Приватные методы


        /// <summary>
        /// Saves to path and returns the result of Save. On failure, a non-empty error message is
        /// posted to the debug pane when a connector is present, and otherwise it is dropped.
        /// </summary>
        private static bool SpreadsheetSave(Spreadsheet spreadsheet, string path)
        {
            var success = spreadsheet.Save(path, out var error);
            if (!success)
            {
                if (!string.IsNullOrEmpty(error))
                {
                    PluginBase._Connector?.AddErrorToDebugPane(error);
                }
            }
            return success;
        }
        #endregion
    }
}
