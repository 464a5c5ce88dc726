// Part of the RenroRel service stand-in (see Program.cs): the ListRequest language turned into
// SQLite SQL, with every name checked against the schema and every value bound as a parameter.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Serialization;
using Mono.Data.Sqlite;

namespace RenroRelService
{
	/// <summary>
	/// The client's list request (Reference.cs): a selection, a filter in XML, an order by and a
	/// page count; any may be null.
	/// </summary>
	[XmlType(Namespace = SoapHost.NS)]
	public class ListRequest
	{
		public string m_sPageCount;
		public string m_sSelection;
		public string m_sFilterXml;
		public string m_sJoinType;
		public string m_sOrderBy;
	}

	/// <summary>
	/// The tables of the database with their columns (declared types) and their links: a column
	/// declared REFERENCES T(Id) leads to table T.
	/// </summary>
	public class Schema
	{
		#region Members

		private readonly Dictionary<string, Dictionary<string, string>> m_oTables =
			new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
		private readonly Dictionary<string, List<KeyValuePair<string, string>>> m_oLinks =
			new Dictionary<string, List<KeyValuePair<string, string>>>(StringComparer.OrdinalIgnoreCase);

		#endregion

		public Schema(SqliteConnection i_oConnection)
		{
			foreach (KeyValuePair<string, string> oTable in Read(i_oConnection, "select name from sqlite_master where type = 'table'", 0, 0))
			{
				string sTable = oTable.Key;
				m_oTables[sTable] = Read(i_oConnection, "pragma table_info(" + sTable + ")", 1, 2)
					.ToDictionary(o => o.Key, o => o.Value.ToUpperInvariant(), StringComparer.OrdinalIgnoreCase);
				m_oLinks[sTable] = Read(i_oConnection, "pragma foreign_key_list(" + sTable + ")", 3, 2);
			}
		}

		/// <summary>The (column i_iKey, column i_iValue) pairs of a query's rows.</summary>
		private static List<KeyValuePair<string, string>> Read(SqliteConnection i_oConnection, string i_sSql, int i_iKey, int i_iValue)
		{
			List<KeyValuePair<string, string>> aoRows = new List<KeyValuePair<string, string>>();
			using (SqliteCommand oCmd = new SqliteCommand(i_sSql, i_oConnection))
			using (SqliteDataReader oReader = oCmd.ExecuteReader())
				while (oReader.Read())
					aoRows.Add(new KeyValuePair<string, string>(oReader.GetString(i_iKey), oReader.GetString(i_iValue)));
			return aoRows;
		}

		#region Look-ups

		/// <summary>The table's own name, or null when there is no such table.</summary>
		public string Table(string i_sName)
		{
			return m_oTables.Keys.FirstOrDefault(s => string.Equals(s, i_sName, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>The column's own name, or null when the table has no such column.</summary>
		public string Column(string i_sTable, string i_sName)
		{
			return m_oTables[i_sTable].Keys.FirstOrDefault(s => string.Equals(s, i_sName, StringComparison.OrdinalIgnoreCase));
		}

		public string Type(string i_sTable, string i_sColumn)
		{
			return m_oTables[i_sTable][i_sColumn];
		}

		public IEnumerable<string> Columns(string i_sTable)
		{
			return m_oTables[i_sTable].Keys;
		}

		/// <summary>The links of a table: (its column, the table that column leads to).</summary>
		public List<KeyValuePair<string, string>> Links(string i_sTable)
		{
			return m_oLinks[i_sTable];
		}

		#endregion

		#region Values

		/// <summary>
		/// A value as text typed by its column's declared type: True/False (or 1/0) for flags
		/// become 1/0, numbers and dates are parsed; an empty text stays an empty value.
		/// </summary>
		public static object Value(string i_sText, string i_sType, string i_sName)
		{
			if (string.IsNullOrEmpty(i_sText))
				return "";
			try
			{
				switch (i_sType)
				{
					case "BIT":
						bool bFlag;
						return (bool.TryParse(i_sText, out bFlag) ? bFlag : long.Parse(i_sText) != 0) ? 1L : 0L;
					case "INT":
					case "INTEGER":
					case "BIGINT":
						return long.Parse(i_sText, CultureInfo.InvariantCulture);
					case "FLOAT":
						return double.Parse(i_sText, CultureInfo.InvariantCulture);
					case "DATETIME":
						return DateTime.Parse(i_sText, CultureInfo.InvariantCulture);
					default:
						return i_sText;
				}
			}
			catch (FormatException)
			{
				throw new ArgumentException("'" + i_sText + "' is not a value for " + i_sName + ".");
			}
		}

		/// <summary>A DataRow value as SQLite keeps it: flags as 1/0.</summary>
		public static object Stored(object i_oValue)
		{
			if (i_oValue is bool)
				return (bool)i_oValue ? 1L : 0L;
			return i_oValue ?? DBNull.Value;
		}

		#endregion
	}

	/// <summary>
	/// One ListRequest as a select over the table of its first non-aggregate item. A name is
	/// TableTO.Field: a column of that table, or a joined field (a column of a table the row links
	/// to, e.g. ContainerDetailTO.OrderNumber through OrderId); a field of another TO joins that
	/// table too. Joins are left outer joins, so rows whose links hold -1 stay.
	/// </summary>
	public class ListQuery
	{
		#region Members

		private static readonly Regex s_oAggregate = new Regex(@"^(count|sum|max|min)\s*\((.*)\)$", RegexOptions.IgnoreCase);
		private static readonly Dictionary<string, string> s_oOperators = new Dictionary<string, string>
		{
			{ "eq", "=" }, { "ne", "<>" }, { "gt", ">" }, { "ge", ">=" }, { "lt", "<" }, { "le", "<=" }
		};

		private readonly Schema m_oSchema;
		private string m_sBase;
		private readonly List<string> m_asJoined = new List<string>();
		private readonly StringBuilder m_oJoins = new StringBuilder();
		private readonly List<SqliteParameter> m_aoParams = new List<SqliteParameter>();

		#endregion

		public ListQuery(Schema i_oSchema)
		{
			m_oSchema = i_oSchema;
		}

		public string BaseTable
		{
			get { return m_sBase; }
		}

		#region Building

		/// <summary>
		/// The select of a request: its rows (columns named by the bare field name, in selection
		/// order), or with i_bAggregate only its first aggregate (Count(*), Sum(TO.Field), ...).
		/// </summary>
		public SqliteCommand Command(ListRequest i_oRequest, bool i_bAggregate, SqliteConnection i_oConnection)
		{
			string[] asItems = (i_oRequest.m_sSelection ?? "").Split(',').Select(s => s.Trim()).ToArray();
			string sFirst = asItems.FirstOrDefault(s => !s_oAggregate.IsMatch(s))
				?? asItems.Select(s => s_oAggregate.Match(s).Groups[2].Value.Trim()).FirstOrDefault(s => s != "*");
			if (string.IsNullOrEmpty(sFirst))
				throw new ArgumentException("The selection '" + i_oRequest.m_sSelection + "' names no table.");
			m_sBase = Table(sFirst);

			List<string> asSelect = new List<string>();
			List<string> asNames = new List<string>();
			foreach (string sItem in asItems)
			{
				Match oAggregate = s_oAggregate.Match(sItem);
				if (i_bAggregate != oAggregate.Success)
					continue;
				if (i_bAggregate)
				{
					string sArg = oAggregate.Groups[2].Value.Trim();
					asSelect.Add(oAggregate.Groups[1].Value + "(" + (sArg == "*" ? "*" : Resolve(sArg)[0]) + ")");
					break;
				}
				string[] asFields = sItem.EndsWith(".*")
					? m_oSchema.Columns(Table(sItem)).Select(s => sItem.Substring(0, sItem.Length - 1) + s).ToArray()
					: new[] { sItem };
				foreach (string sField in asFields)
				{
					string[] asField = Resolve(sField);
					if (asNames.Contains(asField[1], StringComparer.OrdinalIgnoreCase))
						continue;
					asNames.Add(asField[1]);
					asSelect.Add(asField[0] + " as \"" + asField[1] + "\"");
				}
			}
			if (asSelect.Count == 0)
				throw new ArgumentException("The selection '" + i_oRequest.m_sSelection + "' has nothing to answer.");

			string sWhere = null;
			if (!string.IsNullOrEmpty(i_oRequest.m_sFilterXml))
			{
				XmlDocument oFilter = new XmlDocument();
				try
				{
					oFilter.LoadXml(i_oRequest.m_sFilterXml);
				}
				catch (XmlException oExp)
				{
					throw new ArgumentException("The filter is not well-formed XML: " + oExp.Message);
				}
				sWhere = Condition(oFilter.DocumentElement);
			}

			List<string> asOrder = new List<string>();
			if (!i_bAggregate && !string.IsNullOrEmpty(i_oRequest.m_sOrderBy))
				foreach (string sItem in i_oRequest.m_sOrderBy.Split(','))
				{
					string[] asWords = sItem.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
					string sDirection = asWords.Length > 1 ? asWords[1].ToLowerInvariant() : "asc";
					if (asWords.Length == 0 || asWords.Length > 2 || (sDirection != "asc" && sDirection != "desc"))
						throw new ArgumentException("The order by item '" + sItem + "' is not 'TO.Field asc|desc'.");
					asOrder.Add(Resolve(asWords[0])[0] + " " + sDirection);
				}

			StringBuilder oSql = new StringBuilder("select " + string.Join(", ", asSelect) + " from " + m_sBase + m_oJoins);
			if (sWhere != null)
				oSql.Append(" where " + sWhere);
			if (asOrder.Count > 0)
				oSql.Append(" order by " + string.Join(", ", asOrder));
			if (!i_bAggregate && !string.IsNullOrEmpty(i_oRequest.m_sPageCount))
				oSql.Append(" limit " + int.Parse(i_oRequest.m_sPageCount, CultureInfo.InvariantCulture));

			SqliteCommand oCmd = new SqliteCommand(oSql.ToString(), i_oConnection);
			oCmd.Parameters.AddRange(m_aoParams.ToArray());
			return oCmd;
		}

		/// <summary>
		/// A filter node as SQL: &lt;c&gt;&lt;n/&gt;&lt;op/&gt;&lt;v/&gt;&lt;/c&gt; compares a field
		/// with a bound value, &lt;l&gt;&lt;op&gt;and|or&lt;/op&gt;nodes&lt;/l&gt; joins its nodes.
		/// </summary>
		private string Condition(XmlElement i_oNode)
		{
			string sOp = Text(i_oNode, "op");
			if (i_oNode.Name == "c")
			{
				string[] asField = Resolve(Text(i_oNode, "n"));
				string sOperator;
				if (!s_oOperators.TryGetValue(sOp, out sOperator))
					throw new ArgumentException("The filter operator '" + sOp + "' is not eq, ne, gt, ge, lt or le.");
				// An empty value is the null the client read, placed as the order by places nulls
				// (first in ascending order): eq is null, gt is not null, lt nothing; lt a value
				// takes the nulls too.
				if (string.IsNullOrEmpty(Text(i_oNode, "v")) && (sOp == "eq" || sOp == "gt" || sOp == "lt"))
					return sOp == "lt" ? "1=0" : asField[0] + (sOp == "eq" ? " is null" : " is not null");
				string sParam = "@p" + m_aoParams.Count;
				m_aoParams.Add(new SqliteParameter(sParam, Schema.Value(Text(i_oNode, "v"), asField[2], Text(i_oNode, "n"))));
				string sCompare = asField[0] + " " + sOperator + " " + sParam;
				return sOp == "lt" ? "(" + sCompare + " or " + asField[0] + " is null)" : sCompare;
			}
			if (i_oNode.Name == "l" && (sOp == "and" || sOp == "or"))
			{
				List<string> asParts = i_oNode.ChildNodes.OfType<XmlElement>().Where(o => o.Name != "op").Select(Condition).ToList();
				return asParts.Count == 0 ? (sOp == "and" ? "1=1" : "1=0") : "(" + string.Join(" " + sOp + " ", asParts) + ")";
			}
			throw new ArgumentException("The filter node '" + i_oNode.OuterXml + "' is not <c> nor <l> with and|or.");
		}

		private static string Text(XmlElement i_oNode, string i_sChild)
		{
			XmlElement oChild = i_oNode[i_sChild];
			return oChild == null ? null : oChild.InnerText.Trim();
		}

		#endregion

		#region Names

		/// <summary>
		/// A TableTO.Field name as { SQL expression, bare field name, declared type }; the first
		/// name resolved fixes the base table. Unknown names are refused.
		/// </summary>
		public string[] Resolve(string i_sName)
		{
			string sTable = Table(i_sName);
			string sField = i_sName.Substring(i_sName.IndexOf('.') + 1);
			if (m_sBase == null)
				m_sBase = sTable;
			Join(m_sBase, sTable, i_sName);
			string sColumn = m_oSchema.Column(sTable, sField);
			if (sColumn != null)
				return new[] { sTable + "." + sColumn, sColumn, m_oSchema.Type(sTable, sColumn) };
			foreach (KeyValuePair<string, string> oLink in m_oSchema.Links(sTable))
				if ((sColumn = m_oSchema.Column(oLink.Value, sField)) != null)
				{
					Join(sTable, oLink.Value, i_sName);
					return new[] { oLink.Value + "." + sColumn, sColumn, m_oSchema.Type(oLink.Value, sColumn) };
				}
			throw Unknown(i_sName);
		}

		private string Table(string i_sName)
		{
			string[] asParts = (i_sName ?? "").Split('.');
			string sTable = asParts.Length == 2 && asParts[0].EndsWith("TO", StringComparison.OrdinalIgnoreCase)
				? m_oSchema.Table(asParts[0].Substring(0, asParts[0].Length - 2)) : null;
			if (sTable == null)
				throw Unknown(i_sName);
			return sTable;
		}

		/// <summary>Joins table i_sTo through a link of table i_sFrom, once.</summary>
		private void Join(string i_sFrom, string i_sTo, string i_sName)
		{
			if (i_sTo == m_sBase || m_asJoined.Contains(i_sTo))
				return;
			KeyValuePair<string, string> oLink = m_oSchema.Links(i_sFrom).FirstOrDefault(o => o.Value == i_sTo);
			if (oLink.Key == null)
				throw Unknown(i_sName);
			m_asJoined.Add(i_sTo);
			m_oJoins.Append(" left outer join " + i_sTo + " on " + i_sTo + ".Id = " + i_sFrom + "." + oLink.Key);
		}

		private Exception Unknown(string i_sName)
		{
			return new ArgumentException("Unknown name '" + i_sName + "'" + (m_sBase == null ? "" : " for " + m_sBase) + " in the list request.");
		}

		#endregion
	}
}
