/*
 * Wraps one table:table element and gives row and cell lookup over it, with rows addressed by
 * 1-based index or by a position string such as "A1". Load rebuilds the Columns and Rows wrapper
 * lists from the XML and gives each wrapper a running start index that grows by its repeat count.
 * AddRow and AddColumn change only the XML, so Load must run again before the indexers or counts
 * can see the new elements. CreateTextTable builds a bordered table from semicolon-separated text
 * lines, registers its styles with the document and then calls Load for that reason.
 */
using Plgn_OpenOfficeCalc_Object.ODF.Styles;
using Plgn_OpenOfficeCalc_Object.ODF.Text;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Plgn_OpenOfficeCalc_Object.ODF
{
	/// <summary>
	/// Таблица
	/// </summary>
	public class Table : IContentElement
	{
		/// <summary>
		/// Имя элемента
		/// </summary>
		public static XName ElementName => Document.ns_table + "table";

		/// <summary>
		/// Wraps an existing element, so the XML it already holds is read into Columns and Rows at
		/// once.
		/// </summary>
		public Table(XElement element, Document document)
		{
			CurrentElement = element;
			this.Document = document;
			this.Parent = document;
			Load();
		}

		public Table(Document document)
		{
			// A new table starts as an empty element, so Load leaves both lists empty.
			CurrentElement = new XElement(ElementName);
			this.Document = document;
			this.Parent = document;
			Load();
		}

		/// <summary>
		/// Родительский элемент
		/// </summary>
		public IContentElement Parent { get; }

		/// <summary>
		/// Документ
		/// </summary>
		public Document Document { get; }

		/// <summary>
		/// Текущий обрабатываемый элемент
		/// </summary>
		public XElement CurrentElement { get; }

		/// <summary>
		/// Наименование лист
		/// </summary>
		public string Name
		{
			get => CurrentElement.Attribute(Document.ns_table + "name")?.Value ?? "";
			set => CurrentElement.SetAttributeValue(Document.ns_table + "name", value);
		}

		/// <summary>
		/// Имя стиля листа
		/// </summary>
		public string StyleName
		{
			get => CurrentElement.Attribute(Document.ns_table + "style-name")?.Value ?? "";
			set => CurrentElement.SetAttributeValue(Document.ns_table + "style-name", value);
		}

		/// <summary>
		/// Колонки таблицы
		/// </summary>
		public List<Column> Columns { get; private set; } = new List<Column>();

		/// <summary>
		/// Количество колонок по информации в файле
		/// </summary>
		public int ColumnsCount { get { return Columns.Sum(c => c.NumberOfRepeatedColumns); } }
		/// <summary>
		/// Список строк в таблицк
		/// </summary>
		public List<Row> Rows { get; private set; } = new List<Row>();

		/// <summary>
		/// Количество строк по информации в файле
		/// </summary>
		public int RowsCount
		{
			// Sums the repeat counts of every row except those whose RowIndexEnd is 65536 or more,
			// so such rows add nothing to the count.
			get => this.Rows.Where(r => r.RowIndexEnd < 65536).Sum(r => r.NumberOfRepeatedRows);
		}
		/// <summary>
		/// Загрузка даных
		/// </summary>
		public void Load()
		{
			// The Select lambdas below read and advance a captured counter, and ToList runs them
			// in document order. Columns with repeat counts 2 and 3, for example, get start
			// indexes 1 and 3.
			int colIndex = 1;
			Columns = CurrentElement.Elements(Column.ElementName).Select(e =>
			{
				var c = new Column(e, this, colIndex, this.Document);
				colIndex += c.NumberOfRepeatedColumns;
				return c;
			}).ToList();
			
			int rowIndex = 1;
			Rows = CurrentElement.Elements(Row.ElementName).Select(e =>
			{
				var c = new Row(e, this, rowIndex, this.Document);
				rowIndex += c.NumberOfRepeatedRows;
				return c;
			}).ToList();
		}
		/// <summary>
		/// Строка по индексу
		/// </summary>
		/// <param name="rowIndex"></param>
		/// <returns></returns>
		public Row this[int rowIndex]
		{
			get
			{
				// Returns the row whose range from RowIndexStart to RowIndexEnd holds the index,
				// or null if no row covers it.
				return Rows.FirstOrDefault(r => rowIndex >= r.RowIndexStart && rowIndex <= r.RowIndexEnd);
			}
		}
		/// <summary>
		/// Ячейка по индексу строки и колонки
		/// </summary>
		/// <param name="rowIndex">Индекс</param>
		/// <param name="columnIndex">Индекс</param>
		/// <returns></returns>
		public Cell this[int rowIndex, int columnIndex]
		{
			get
			{
				// Gives null when no row covers rowIndex, so it never indexes into a missing row.
				return this[rowIndex]?[columnIndex];
			}
		}
		/// <summary>
		/// Ячейка по позиции
		/// </summary>
		/// <param name="cellPosition">Позиция ячейки в виде "A1", где A - номер колонки, 1 - номер строки</param>
		/// <returns></returns>
		public Cell this[string cellPosition]
		{
			get
			{
				Cell.GetCellPosition(cellPosition, out int rowIndex, out int columnIndex);
				// A position that GetCellPosition leaves below 1 in either part returns null and
				// no lookup takes place.
				if (columnIndex >= 1 && rowIndex >= 1)
					return this[rowIndex, columnIndex];
				return null;
			}
		}
		/// <summary>
		/// Добавить строку
		/// </summary>
		/// <param name="row"></param>
		public void AddRow(Row row)
		{
			// The Rows list stays as it was until Load is called again.
			CurrentElement.Add(row.CurrentElement);
		}

		public void AddColumn(Column column)
		{
			CurrentElement.Add(column.CurrentElement);
		}

		/// <summary>
		/// The row_count and col_count arguments fix the table's size, not the text. Lines or
		/// fields that are missing leave empty cells, and extra ones are ignored.
		/// </summary>
		public static Table CreateTextTable(int row_count, int col_count, string csv_content, Document doc)
		{
			Table obj_table = new Table(doc);
			string[] arr_rows = csv_content.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
			Random rnd = new Random();
			// The random number from 0 to 99999 is meant to keep these style names apart from
			// other tables in the same document. Every other style name is built from this one.
			string str_table_name = string.Format("g_table_{0}", rnd.Next(0, 100000)) + "_table";
			string str_column_style_name = str_table_name + ".A";
			string str_first_row_cell_style_name = str_column_style_name + "1";
			string str_next_row_cell_style_name = str_column_style_name + "2";
			string str_first_row_last_cell_style_name = str_table_name + ".E1";
			string str_next_row_last_cell_style_name = str_table_name + ".E2";
			Style table_style = new Style()
			{
				Name = str_table_name,
				Family = StyleFamily.Table,
				StyleTable = new StyleTableProperties()
				{
					Width = new Size("17cm"),
					Align = "margins"
				}
			};
			Style table_column_style = new Style()
			{
				Name = str_column_style_name,
				Family = StyleFamily.TableColumn,
				StyleTableColumn = new StyleTableColumnProperties()
				{
					ColumnWidth = new Size(string.Format("{0}cm", Math.Round(17 / Convert.ToDecimal(col_count), 3)))
				}
			};
			Style table_first_row_cell_style = new Style()
			{
				Name = str_first_row_cell_style_name,
				Family = StyleFamily.TableCell,
				StyleTableCell = new StyleTableCellProperties()
				{
					Padding = new Size("0.097cm"),
					BorderLeft = "0.5pt solid #000000",
					BorderRight = "none",
					BorderTop = "0.5pt solid #000000",
					BorderBottom = "0.5pt solid #000000"
				}
			};
			// Rows after the first have no top border, because the bottom border of the row above
			// already draws that line.
			Style table_next_row_cell_style = new Style()
			{
				Name = str_next_row_cell_style_name,
				Family = StyleFamily.TableCell,
				StyleTableCell = new StyleTableCellProperties()
				{
					Padding = new Size("0.097cm"),
					BorderLeft = "0.5pt solid #000000",
					BorderRight = "none",
					BorderTop = "none",
					BorderBottom = "0.5pt solid #000000"
				}
			};
			Style table_first_row_last_cell_style = new Style()
			{
				Name = str_first_row_last_cell_style_name,
				Family = StyleFamily.TableCell,
				StyleTableCell = new StyleTableCellProperties()
				{
					Padding = new Size("0.097cm"),
					Border = "0.5pt solid #000000"
				}
			};
			Style table_next_row_last_cell_style = new Style()
			{
				Name = str_next_row_last_cell_style_name,
				Family = StyleFamily.TableCell,
				StyleTableCell = new StyleTableCellProperties()
				{
					Padding = new Size("0.097cm"),
					BorderLeft = "0.5pt solid #000000",
					BorderRight = "0.5pt solid #000000",
					BorderTop = "none",
					BorderBottom = "0.5pt solid #000000"
				}
			};
			doc.AutomaticStyles.AddStyle(new Style[]
			{
				table_style,
				table_first_row_cell_style,
				table_next_row_cell_style,
				table_first_row_last_cell_style,
				table_next_row_last_cell_style,
				table_column_style
			});
			obj_table.StyleName = str_table_name;
			// One column element repeated col_count times carries the width style for every
			// column.
			obj_table.AddColumn(new Column(1, col_count, doc)
			{
				Style = str_column_style_name,
				NumberOfRepeatedColumns = col_count
			});
			
			int int_counter = 0;
			foreach (int i in Enumerable.Range(1, row_count))
			{
				Row row = new Row(obj_table, i, doc);
				// Gives null once int_counter runs past the last text line, and the cells of that
				// row are then left empty.
				string str_row_content = arr_rows.Skip(int_counter).Take(1).FirstOrDefault();
				int col_counter = 0;
				foreach (int j in Enumerable.Range(1, col_count))
				{
					Cell cell = new Cell(row, j, doc);
					string str_cell_style;
					// Only the last cell in a row gets a right border. With col_count 3, cells 1
					// and 2 of the first row use the ".A1" style and cell 3 uses ".E1". Later rows
					// use ".A2" and ".E2".
					if (int_counter == 0 && col_counter < col_count - 1)
					{
						str_cell_style = str_first_row_cell_style_name;
					}
					else if (int_counter == 0 && col_counter >= col_count - 1)
					{
						str_cell_style = str_first_row_last_cell_style_name;
					}
					else if (col_counter < col_count - 1)
					{
						str_cell_style = str_next_row_cell_style_name;
					}
					else
					{
						str_cell_style = str_next_row_last_cell_style_name;
					}

					cell.Style = str_cell_style;
					if (!string.IsNullOrEmpty(str_row_content)) 
					{
						// Takes field number col_counter from the line split on ";". A field that
						// is missing or empty adds no paragraph.
						string str_cell_content = str_row_content.Split(new string[] { ";" }, StringSplitOptions.None).Skip(col_counter).Take(1).FirstOrDefault();
						if (!string.IsNullOrEmpty(str_cell_content))
						{
							Paragraph paragraph = new Paragraph();
							paragraph.AddText(str_cell_content);
							cell.AddTextElement(paragraph);
						}
					}
					row.AddCell(cell);
					col_counter++;
				}
				obj_table.AddRow(row);
				int_counter++;
			}
			// Rebuilds Columns and Rows so the returned table can be indexed right away.
			obj_table.Load();
			return obj_table;
		}
	}
}
