// Part of the RenroRel service stand-in (see Program.cs): the operations the client's proxy calls
// (Reference.cs). Each public method here and in Actions.cs is served under its own name; its
// parameter names are the proxy's, so SoapHost finds them in the request.
using System;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace RenroRelService
{
	public partial class RenroRelOperations
	{
		#region Members

		private readonly SqliteConnection m_oConnection;
		private readonly Schema m_oSchema;
		private readonly string m_sSpoolFolder;

		#endregion

		public RenroRelOperations(SqliteConnection i_oConnection, string i_sSpoolFolder)
		{
			m_oConnection = i_oConnection;
			m_oSchema = new Schema(i_oConnection);
			m_sSpoolFolder = i_sSpoolFolder;
		}

		#region Lists

		/// <summary>The rows a list request selects, in a table named after its base table.</summary>
		public DataSet GetData(ListRequest oReq)
		{
			ListQuery oQuery = new ListQuery(m_oSchema);
			using (SqliteCommand oCmd = oQuery.Command(oReq, false, m_oConnection))
				return Fill(oCmd, oQuery.BaseTable);
		}

		public long GetCount(ListRequest oReq)
		{
			return Convert.ToInt64(Aggregate(oReq));
		}

		public double GetQuantity(ListRequest oReq)
		{
			return Convert.ToDouble(Aggregate(oReq));
		}

		/// <summary>The request's first aggregate; null, which reads as 0, when no row was there.</summary>
		private object Aggregate(ListRequest i_oReq)
		{
			using (SqliteCommand oCmd = new ListQuery(m_oSchema).Command(i_oReq, true, m_oConnection))
			{
				object oValue = oCmd.ExecuteScalar();
				return oValue is DBNull ? null : oValue;
			}
		}

		#endregion

		#region The client's SQL

		/// <summary>
		/// The client's SQL as sent, read the way SQL Server reads it: a number run into a keyword
		/// ("= 12and") is two tokens.
		/// </summary>
		public DataSet GetDataBySQL(string i_sSQL)
		{
			using (SqliteCommand oCmd = new SqliteCommand(AsSqlServerReads(i_sSQL), m_oConnection))
				return Fill(oCmd, "Table");
		}

		/// <summary>
		/// GetDataBySQL(sql, names, values) as it travels: one comma-separated TO.Field name and
		/// value for each ?, in order, each value typed by its field.
		/// </summary>
		public DataSet WithParamters(string i_sSQL, string i_sParamNames, string i_sParamValues)
		{
			string[] asNames = (i_sParamNames ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
			string[] asValues = (i_sParamValues ?? "").Split(',');
			if (asNames.Length != asValues.Length)
				throw new ArgumentException(asNames.Length + " parameter names came with " + asValues.Length + " values.");
			using (SqliteCommand oCmd = new SqliteCommand(AsSqlServerReads(i_sSQL), m_oConnection))
			{
				for (int i = 0; i < asNames.Length; i++)
				{
					string[] asField = new ListQuery(m_oSchema).Resolve(asNames[i].Trim());
					oCmd.Parameters.Add(new SqliteParameter { Value = Schema.Value(asValues[i], asField[2], asNames[i]) });
				}
				return Fill(oCmd, "Table");
			}
		}

		private static string AsSqlServerReads(string i_sSql)
		{
			return Regex.Replace(i_sSql ?? "", @"(?<=\b\d+)(?=(and|or)\b)", " ", RegexOptions.IgnoreCase);
		}

		private static DataSet Fill(SqliteCommand i_oCmd, string i_sTable)
		{
			DataSet oDs = new DataSet();
			DataTable oTable = oDs.Tables.Add(i_sTable);
			using (SqliteDataAdapter oAdapter = new SqliteDataAdapter(i_oCmd))
				oAdapter.Fill(oTable);
			return oDs;
		}

		#endregion

		#region Changes

		/// <summary>
		/// Applies the changed rows of the DataSet to the table that i_sSql selects from
		/// ("select * from T where 0=1").
		/// </summary>
		public void Save(DataSet i_oChangedDataSet, string i_sSql)
		{
			using (SqliteTransaction oTx = m_oConnection.BeginTransaction())
			{
				SaveRows(i_oChangedDataSet, i_sSql);
				oTx.Commit();
			}
		}

		/// <summary>
		/// For each id, runs each query but the last as query + id + ")", in order; then saves the
		/// DataSet into the table of the last query. One transaction.
		/// </summary>
		public void DeleteChildRowsAndUpdate(DataSet i_oChangedDs, long[] i_alIds, string[] as_Query)
		{
			if (as_Query == null || as_Query.Length == 0)
				throw new ArgumentException("DeleteChildRowsAndUpdate needs at least the select of the table to save.");
			using (SqliteTransaction oTx = m_oConnection.BeginTransaction())
			{
				foreach (long lId in i_alIds ?? new long[0])
					foreach (string sQuery in as_Query.Take(as_Query.Length - 1))
						Execute(AsSqlServerReads(sQuery + lId + ")"));
				SaveRows(i_oChangedDs, as_Query[as_Query.Length - 1]);
				oTx.Commit();
			}
		}

		public void UpdateContainerQuantity(long i_lId, double i_dQuantity, bool i_bHasChildren)
		{
			Execute("update ContainerDetail set Quantity = @p0, IsParent = @p1 where Id = @p2", i_dQuantity, i_bHasChildren, i_lId);
		}

		public void UpdateContainer(long i_lId, double i_dQuantity, bool i_bHasChildren, long i_lOrderLineId)
		{
			Execute("update ContainerDetail set Quantity = @p0, IsParent = @p1, OrderLineId = @p2 where Id = @p3",
				i_dQuantity, i_bHasChildren, i_lOrderLineId, i_lId);
		}

		/// <summary>
		/// Inserts added rows (the database gives the Id; null values leave the column's default),
		/// updates modified and deletes deleted rows by Id. Columns that are not the table's own
		/// (RecordStatus, joined fields, ...) are left out.
		/// </summary>
		private void SaveRows(DataSet i_oDs, string i_sSql)
		{
			Match oMatch = Regex.Match(i_sSql ?? "", @"\bfrom\s+(\w+)", RegexOptions.IgnoreCase);
			string sTable = oMatch.Success ? m_oSchema.Table(oMatch.Groups[1].Value) : null;
			if (sTable == null)
				throw new ArgumentException("'" + i_sSql + "' names no table of the database to save into.");
			if (i_oDs == null || i_oDs.Tables.Count == 0)
				return;
			DataTable oTable = i_oDs.Tables[0];
			string[] asColumns = oTable.Columns.Cast<DataColumn>().Select(o => m_oSchema.Column(sTable, o.ColumnName))
				.Where(s => s != null && s != "Id").ToArray();
			foreach (DataRow oRow in oTable.Rows)
			{
				switch (oRow.RowState)
				{
					case DataRowState.Added:
						string[] asSet = asColumns.Where(s => !oRow.IsNull(s)).ToArray();
						Execute("insert into " + sTable + " (" + string.Join(", ", asSet) + ") values ("
							+ string.Join(", ", asSet.Select((s, i) => "@p" + i)) + ")",
							asSet.Select(s => oRow[s]).ToArray());
						break;
					case DataRowState.Modified:
						Execute("update " + sTable + " set " + string.Join(", ", asColumns.Select((s, i) => s + " = @p" + i))
							+ " where Id = @p" + asColumns.Length,
							asColumns.Select(s => oRow[s]).Concat(new[] { oRow["Id", DataRowVersion.Original] }).ToArray());
						break;
					case DataRowState.Deleted:
						Execute("delete from " + sTable + " where Id = @p0", oRow["Id", DataRowVersion.Original]);
						break;
				}
			}
		}

		private int Execute(string i_sSql, params object[] i_aoValues)
		{
			using (SqliteCommand oCmd = Command(i_sSql, i_aoValues))
				return oCmd.ExecuteNonQuery();
		}

		/// <summary>The rows of a select whose values are bound as @p0, @p1, ...</summary>
		private DataTable Query(string i_sSql, params object[] i_aoValues)
		{
			using (SqliteCommand oCmd = Command(i_sSql, i_aoValues))
				return Fill(oCmd, "Table").Tables[0];
		}

		private SqliteCommand Command(string i_sSql, object[] i_aoValues)
		{
			SqliteCommand oCmd = new SqliteCommand(i_sSql, m_oConnection);
			for (int i = 0; i < i_aoValues.Length; i++)
				oCmd.Parameters.Add(new SqliteParameter("@p" + i, Schema.Stored(i_aoValues[i])));
			return oCmd;
		}

		#endregion
	}
}
