using Plgn_OpenOfficeCalc_Object.ODF.Text;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Plgn_OpenOfficeCalc_Object.ODF
{
	/// <summary>
	/// Spreadsheet body of an ODF package; tables are read from the office:spreadsheet element
	/// under office:body.
	/// </summary>
	public class Spreadsheet : Document, IContentElement
	{
		/// <summary>
		/// Имя элемента
		/// </summary>
		public static XName ElementName => ns_office + "spreadsheet";
		/// <summary>
		/// Текущий обрабатываемый элемент
		/// </summary>
		public override XElement CurrentElement { get; protected set; }
		
		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="filePath"></param>
		public Spreadsheet(string filePath) : base(filePath)
		{
			// Throws if content.xml has no office:body or no office:spreadsheet, so the file must
			// really be a spreadsheet.
			CurrentElement = XContentDoc.Root.Element(ns_office + "body").Element(ElementName);
			Load();
		}
		
        /// <summary>
        /// Загрузка данных
        /// </summary>
        public override void Load()
		{
			base.Load(XContentDoc.Root);
			// Rebuilds the Tables list from the XML, so tables added directly to the XML appear
			// only after Load is called again.
			Tables = CurrentElement.Elements(Table.ElementName).Select(e => new Table(e,this)).ToList();
		}
		
		/// <summary>
		/// Таблицы на листе
		/// </summary>
		public List<Table> Tables { get; private set; } = new List<Table>();
		
		/// <summary>
		/// Таблица по имени
		/// </summary>
		/// <param name="tableName"></param>
		/// <returns></returns>
		public Table this[string tableName]
		{
			get
			{
				// Returns null when no table has that name; when names repeat, the first one in
				// document order is returned.
				return Tables.FirstOrDefault(t => t.Name == tableName);
			}
		}
		/// <summary>
		/// Добавление имен діапазонов
		/// </summary>
		/// <param name="rangeName">Имя диапазона</param>
		/// <param name="range">диапазон ячеек ,, Sheet 3'.D2:'Sheet 3'.G9</param>
		/// <returns></returns>
		public bool AddRange(string rangeName ,string range)
		{
			List<string> matchRanges = new List<string>();
			// Keeps only cell references whose sheet name is in single quotes, such as 'Sheet
			// 3'.D2; unquoted sheet names never match.
			foreach (Match itemMatch in Regex.Matches(range, @"\'[\w\s,А-я,Ё,ё\.]+\'.\w{1,3}\d{1,6}"))
			{
				matchRanges.Add(itemMatch.Value);
			}

			// Проверка что диапазон полный и корректный в найденных ячейках
			if (matchRanges.Count < 2)
				return false;
			// Only the first two matches are used, so any further cell references in the text are
			// ignored.
			string f = matchRanges[0];
			// LastIndexOf is used so that a dot inside the quoted sheet name does not split the
			// reference.
			int k = f.LastIndexOf('.');
			string t = matchRanges[1];
			int pos = t.LastIndexOf('.');
			string f1 = f.Substring(0, k);
			string t1 = t.Substring(0, pos);
			string f2 = f.Substring(k + 1);
			string t2 = t.Substring(pos + 1);
			// Rebuilds the range as 'Sheet 3'.D2:'Sheet 3'.G9 whatever separator the input had
			// between the two cells.
			range = f1 + "." + f2 + ":" + t1 + "." + t2;
			XElement databaseRangesEle = CurrentElement.Element(DatabaseRange.ElementParentName);
			if (databaseRangesEle == null)
			{
				databaseRangesEle = new XElement(DatabaseRange.ElementParentName);
				// The database-ranges container is created on first use and reused on later calls.
				CurrentElement.Add(databaseRangesEle);
			}
			// Spaces are stripped from the name, so "My Range" is saved as "MyRange"; duplicate
			// names are not checked.
			var rang = new DatabaseRange()
			{
				Name = rangeName.Replace(" ", string.Empty),
				TargetRangeAddress = range,
				OnUpdateKeepSize = true,
				OnUpdateKeepStyles = true
			};
			databaseRangesEle.Add(rang.CurrentElement);
			return true;
		}
	}
}
