/*
 * Builds a SQL condition string from parenthesized statements and IN lists that refer to @-named
 * parameters, and records each parameter's value and kind in a DataTable. GetFilter turns the
 * recorded values into SQL text, with strings quoted and apostrophes doubled and booleans as 1 or
 * 0. It then replaces each placeholder in the condition with that text, giving one self-contained
 * condition. Statements and parameters can be added in any order, but a placeholder with no
 * matching AddParameter call stays in the output as written. Clear empties both stores so one
 * instance can build several filters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace Zenlavo.Model.Find
{
	public class FilterBuilder
	{
		private StringBuilder _filterStr = new StringBuilder(1000);
		DataTable _dt = new DataTable();

		///Constructor
		public FilterBuilder()
		{
			// Column order matters: the AddParameter overloads write by index (0 Name, 1 Value, 2
			// Type, 3 IsLiteral), so inserting a column here shifts every write.
			_dt.Columns.Add("Name", typeof(string));
			_dt.Columns.Add("Value", typeof(object));
			_dt.Columns.Add("Type", typeof(string));
			_dt.Columns.Add("IsLiteral", typeof(bool));
		}

		//Constructor. allows to define query in one step
		public FilterBuilder(string inStatement)
			: this()
		{
			// Chaining to the parameterless constructor first creates the table schema; the
			// statement then becomes the first group, written without a connector.
			Add(inStatement);
		}

		///Just add condition. Anding to other ones.
		public void Add(string inStatement)
		{
			Add(inStatement, "AND");
		}

		public void AddInClause(string paramRoot, string columnName, List<string> parameters, bool prependAnd, bool notIn)
		{
			if (parameters != null)
			{
				if (parameters.Count > 0)
				{
					// TrimStart removes every leading @, so "@@st" and "st" produce the same
					// parameter names.
					if (paramRoot.StartsWith("@"))
					{
						//have to trim as literal is made inside method
						paramRoot = paramRoot.TrimStart(new char[] { '@' });
					}
					string inText = "IN";
					if (notIn)
					{
						inText = "NOT IN";
					}
					if (prependAnd)
					{
						_filterStr.Append(" AND " + columnName + " " + inText + " (");
					}
					else
					{
						_filterStr.Append(" " + columnName + " " + inText + " (");
					}

					string parameterRef;
					int index = 0;
					bool first = true;
					foreach (string s in parameters)
					{
						// Names are the root plus a zero-based index, so two calls with the same
						// root reuse @st0, @st1 and so on; each call needs its own root to keep
						// the rows apart.
						parameterRef = "@" + paramRoot + index.ToString();
						index++;

						if (first)
						{
							_filterStr.Append(parameterRef);
							first = false;
						}
						else
						{
							_filterStr.Append("," + parameterRef);
						}
						AddParameter(parameterRef, s);
					}
					//close the in list
					_filterStr.Append(")");

				}
			}
		}
		/// <summary>
		/// Writes the text verbatim, padded by spaces, with no connector and no parentheses, so the
		/// caller supplies any AND or OR it needs.
		/// </summary>
		public void AppendLiteral(string s)
		{
			_filterStr.Append(" " + s + " ");
		}

		///Add a statement. Assign it with custom "concat" operation
		public void Add(string inStatement, string concatwith)
		{
			// The first statement gets no connector so the text never starts with AND or OR. Each
			// later one is written as " concat (statement)". Example: Add("a=1") then
			// Add("b=2","OR") gives "(a=1) OR (b=2)". The length test also counts text from
			// AppendLiteral or AddInClause, so after those Add writes its connector.
			if (_filterStr.Length == 0)
			{
				_filterStr.Append("(" + inStatement + ")");
			}
			else
			{
				_filterStr.Append(" " + concatwith + " (" + inStatement + ")");
			}

		}
		/// <summary>
		/// Literal values go into the output exactly as given, without quotes or apostrophe
		/// doubling, so the value must already be valid SQL text such as a column name or a number.
		/// </summary>
		public void AddParameterLiteral(string parameterName, string value)
		{
			AddParameter(parameterName, value, true);
		}
		public void AddParameter(string parameterName, string value)
		{
			AddParameter(parameterName, value, false);
		}

		/// <summary>
		/// Shared by the string overloads; the "string" type is what selects the quoting branch in
		/// GetFilter, and IsLiteral decides whether that branch quotes at all.
		/// </summary>
		private void AddParameter(string parameterName, string value, Boolean IsLiteral)
		{
			DataRow row = _dt.NewRow();
			row[0] = parameterName;
			row[1] = value;
			row[2] = "string";
			row[3] = IsLiteral;
			_dt.Rows.Add(row);
		}

		/// <summary>
		/// Non-string rows leave IsLiteral unset; GetFilter reads IsLiteral only in the string
		/// case, so that column is never needed here.
		/// </summary>
		public void AddParameter(string parameterName, int value)
		{
			DataRow row = _dt.NewRow();
			row[0] = parameterName;
			row[1] = value;
			row[2] = "int";
			_dt.Rows.Add(row);
		}

		public void AddParameter(string parameterName, double value)
		{
			DataRow row = _dt.NewRow();
			row[0] = parameterName;
			row[1] = value;
			row[2] = "double";
			_dt.Rows.Add(row);
		}

		public void AddParameter(string parameterName, Boolean value)
		{
			DataRow row = _dt.NewRow();
			row[0] = parameterName;
			// Stored as the int 1 or 0 rather than a bool; GetFilter converts it back and emits
			// "1" or "0".
			if (value)
				row[1] = 1;
			else
				row[1] = 0;

			row[2] = "bool";
			_dt.Rows.Add(row);
		}

		public void AddParameter(string parameterName, DateTime value)
		{
			DataRow row = _dt.NewRow();
			row[0] = parameterName;
			row[1] = value;
			// GetFilter writes this with DateTime.ToString() inside quotes, so the text follows
			// the current culture's date format.
			row[2] = "DateTime";
			_dt.Rows.Add(row);
		}
		/// <summary>
		/// Add a paramter with value that starts with
		/// </summary>
		/// <param name="parameterName"></param>
		/// <param name="value"></param>
		public void AddParameterBeginsWith(string parameterName, string value)
		{
			// The % wildcard is added before GetFilter quotes the value, so "ab" ends up as 'ab%',
			// ready for a LIKE comparison.
			AddParameter(parameterName, value + "%", false);
		}

		/// <summary>
		/// Add Parameter with value that contains
		/// </summary>
		/// <param name="parameterName"></param>
		/// <param name="value"></param>
		public void AddParameterContains(string parameterName, string value)
		{
			// "ab" ends up as '%ab%' after GetFilter quotes it.
			AddParameter(parameterName, "%" + value + "%", false);
		}

		/// <summary>
		/// Add a parameter with value that ends with
		/// </summary>
		/// <param name="parameterName"></param>
		/// <param name="value"></param>
		public void AddParameterEndsWith(string parameterName, string value)
		{
			// "ab" ends up as '%ab' after GetFilter quotes it.
			AddParameter(parameterName, "%" + value, false);
		}

		/// <summary>
		/// Clears both stores. Clearing only one would leave placeholders or values behind from the
		/// previous filter.
		/// </summary>
		public void Clear()
		{
			_dt.Rows.Clear();
			_filterStr.Clear();
		}

		///Generate SQL statement
		public string GetFilter()
		{
			// Sorting by Name descending puts a longer name that shares a prefix first, so @p10
			// comes before @p1. ApplySubstitutions takes the first key that matches, so it
			// replaces "@p10" whole instead of replacing "@p1" and leaving a stray "0".
			DataRow[] rows = _dt.Select("1=1", "Name Desc");
			// With neither text nor parameters the filter becomes "1=2", which is false for every
			// row, so an empty builder selects nothing rather than everything.
			if (rows.Length > 0 || _filterStr.ToString() != "")
			{
				List<KeyValuePair<string, string>> subs = new List<KeyValuePair<string, string>>();
				foreach (DataRow row in rows)
				{
					switch (row["Type"] as string)
					{
						case "string":
							{
								string str = (string)row["Value"];

								if ((bool)row["IsLiteral"])
								{
									subs.Add(new KeyValuePair<string, string>((string)row["Name"], str));
								}
								else
								{
									// Doubling apostrophes keeps a value such as O'Neil inside its
									// quotes: it is written as 'O''Neil'.
									str = str.Replace("'", "''");
									subs.Add(new KeyValuePair<string, string>((string)row["Name"], "'" + str + "'"));
								}
								break;
							}
						case "int":
							{
								int i = (int)row["Value"];
								subs.Add(new KeyValuePair<string, string>((string)row["Name"], i.ToString()));
								break;
							}
						case "double":
							{
								double d = (double)row["Value"];
								// Formatted with ToString(), which uses the current culture.
								subs.Add(new KeyValuePair<string, string>((string)row["Name"], d.ToString()));
								break;
							}
						case "bool":
							{
								if (Utility.Utilities.ConvertType<bool>(row["Value"], false))
								{
									subs.Add(new KeyValuePair<string, string>((string)row["Name"], "1"));
								}
								else
								{
									subs.Add(new KeyValuePair<string, string>((string)row["Name"], "0"));
								}
								break;
							}
						case "DateTime":
							{
								DateTime dt = (DateTime)row["Value"];
								subs.Add(new KeyValuePair<string, string>((string)row["Name"], "'" + dt.ToString() + "'"));
								break;
							}
					}
				}
				return ApplySubstitutions(subs);
			}
			else
			{
				// no keys supplied, return nothing
				_filterStr.Clear();
				// This is written into the field itself, so it stays there: a later Add is joined
				// onto "1=2" unless Clear runs first.
				_filterStr.Append("1=2");
			}
			return _filterStr.ToString();

		}

		private string ApplySubstitutions(List<KeyValuePair<string, string>> subs)
		{
			string src = _filterStr.ToString();
			StringBuilder result = new StringBuilder(src.Length);
			int i = 0;
			while (i < src.Length)
			{
				bool matched = false;
				foreach (KeyValuePair<string, string> sub in subs)
				{
					if (sub.Key.Length > 0 && string.CompareOrdinal(src, i, sub.Key, 0, sub.Key.Length) == 0)
					{
						result.Append(sub.Value);
						i += sub.Key.Length;
						matched = true;
						break;
					}
				}
				if (!matched)
				{
					result.Append(src[i]);
					i++;
				}
			}
			return result.ToString();
		}
	}
}
