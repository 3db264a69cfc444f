using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace Zenlavo.Model.Find {
    public abstract class AbstractFindFilter {
        #region Properties

        public SqlCommand SqlCommand { get; set; }
        public string SmartSearchString { get; set; }
        public string SmartSearchView { get; set; }
        public string SmartSearchPrimaryField { get; set; }

        private string _prefix;
        public bool FilterActive { get; set; }

        protected abstract string RefreshListColumn { get; }
        public List<Int32> RefreshList { get; set; }

        public List<string> RefreshListString { get; set; }
        /// <summary>
        /// overide in the subClasses
        /// </summary>
        protected virtual bool IsRefreshListString { get { return false; } }

        public bool CanSmartSearch {
            get {
                return (!String.IsNullOrWhiteSpace(SmartSearchView) && !string.IsNullOrWhiteSpace(SmartSearchPrimaryField));
            }
        }

        public bool ApplyRangeLimits { get; set; }

        public string Prefix {
            get {
                return _prefix;
            }
            set {
                if (!string.IsNullOrWhiteSpace(value)) {
                    _prefix = "@" + value.TrimStart('@') + "_";
                } else {
                    _prefix = "@";
                }
            }
        }
        private string _smartSearchField;
        #endregion
        //constructors
        /// <summary>
        /// Initializes a new instance of the AbstractFindFilter class.
        /// </summary>
        protected AbstractFindFilter(string smartSearchView, string smartSearchPrimaryField, string prefix, string smartSearchField = null) {
            _smartSearchField = smartSearchField;
            SqlCommand = null;
            SmartSearchString = "";
            SmartSearchView = smartSearchView;
            SmartSearchPrimaryField = smartSearchPrimaryField;
            Prefix = prefix;
            ApplyRangeLimits = true;
            FilterActive = false;
            RefreshList = null;
            RefreshListString = null;
        }

        #region IFilter<T> Members

        protected abstract void ApplyFilters();

        public abstract void Reset();

        #endregion

        public virtual void BuildFilter(bool ForceFilterActive = false) {
            // Nothing happens unless a command with base text is set; the filter appends to that
            // text, so it must end where a JOIN or WHERE can follow.
            if (SqlCommand != null && !string.IsNullOrWhiteSpace(SqlCommand.CommandText)) {
                // A refresh list replaces all other filtering: smart search and ApplyFilters are
                // skipped, and only the listed keys are fetched.
                if (!string.IsNullOrWhiteSpace(RefreshListColumn) &&
                    ((RefreshList != null && RefreshList.Count > 0) ||
                    (RefreshListString != null && RefreshListString.Count > 0))
                ) { //there is a RefreshList
                    // A trailing "1=1" is removed here because the refresh list adds its own WHERE
                    // right after it.
                    if (SqlCommand.CommandText.Trim().EndsWith("1=1")) {
                        SqlCommand.CommandText = SqlCommand.CommandText.Replace("1=1", " ");
                    }
                    if (!IsRefreshListString && RefreshList != null) {
                        // Integer ids go straight into the text. Only the Int32 list can reach
                        // this line, so no quoting is needed; a list of 3, 7 and 9 gives "IN
                        // (3,7,9)".
                        SqlCommand.CommandText += " WHERE " + RefreshListColumn + " IN (" + String.Join(",", RefreshList) + ")";
                        FilterActive = true;
                    } else if (IsRefreshListString && RefreshListString != null) {
                        // String keys go through the helper in place of a literal join, so the
                        // values never go into the text unquoted.
                        SqlCommand.CommandText += " WHERE " + RefreshListColumn + " IN @P1";
                        SqlHelper.InlineAddCommaDelimitedList(SqlCommand, "@P1", RefreshListString);
                        FilterActive = true;
                    } else {
                        FilterActive = false; //we have a refresh list but either it is null or has no count
                    }
                } else {//no RefreshList proceed as normal

                    // Cleared before the smart search and the filters so that only this build
                    // decides whether the search counts as active.
                    FilterActive = false;

                    // Must run before ApplyFilters: it writes the JOIN and the WHERE, and every
                    // clause added later starts with " AND ".
                    ApplySmartSearch();

                    ApplyFilters();

                    if (ForceFilterActive) {
                        FilterActive = true;
                    }
                    // With no active filter, or with only the "1=1" placeholder left, the
                    // placeholder becomes "1=0", so an empty search returns no rows.
                    if ((SqlCommand.CommandText.Trim().EndsWith("1=1") || !FilterActive)) {
                        SqlCommand.CommandText = SqlCommand.CommandText.Replace("1=1", "1=0");
                    }
                }
            }
        }

        /// <summary>
        /// Appends the join to the smart search view and one LIKE per word and per note, all joined
        /// by AND, so every word has to match. It always leaves a WHERE behind, plus a " 1=1 "
        /// placeholder when no condition was added.
        /// </summary>
        private void ApplySmartSearch() {
            bool paramsAdded = false;
            bool filterAdded = false;
            bool realSearch = true;

            // Scans for a character other than '%'. realSearch already starts as true, so this
            // scan never changes the outcome.
            if (!string.IsNullOrWhiteSpace(SmartSearchString)) {
                foreach (Char c in SmartSearchString) {
                    if (c == '%') {
                        continue;
                    } else {
                        realSearch = true;
                        break;
                    }
                }
            }


            // The JOIN is only written when a view and a primary field are set and the search text
            // is not blank.
            if (SqlCommand != null && CanSmartSearch && !string.IsNullOrWhiteSpace(SmartSearchString) && realSearch) {
                #region Parse out notes
                List<string> notes = new List<string>();
                string searchText = SmartSearchString;
                // Text between a pair of pipes is a note and is matched as one phrase with its
                // spaces kept. For "red |wool blend| rug" the notes are "|wool blend|" and the
                // words "red" and "rug". A single unpaired pipe stays in the text.
                while (searchText.Contains("|")) {
                    Int32 strtLoc = searchText.IndexOf("|");
                    Int32 endLoc = searchText.IndexOf("|", strtLoc + 1);
                    if (endLoc < 0) {
                        break;
                    }
                    string note = searchText.Substring(strtLoc, (endLoc - strtLoc + 1));
                    notes.Add(note);
                    // Replace removes every copy of the note, so a note typed twice is searched
                    // only once.
                    searchText = searchText.Replace(note, "");
                }
                #endregion

                // The view column is _smartSearchField when one is given; otherwise it is the part
                // of the primary field after one dot. For "p.SeqNum" that is "SeqNum". A name with
                // more than one dot is used whole.
                string viewColumnName = SmartSearchPrimaryField;
                if (!String.IsNullOrEmpty(_smartSearchField)) {
                    viewColumnName = _smartSearchField;
                } else { //determine viewColumnName from SmartSearchPrimaryField by using the column name if prefixed by tablename
                    string[] split = SmartSearchPrimaryField.Split(new[] { "." }, StringSplitOptions.None);
                    if (split.Length == 2) {
                        viewColumnName = split[1];
                    } else {
                        viewColumnName = split[0];
                    }
                }

                // The view name and the field names go into the text as they are, so they must be
                // valid SQL names. Only the search words are sent as parameters.
                SqlCommand.CommandText += " JOIN [dbo].[" + SmartSearchView + "] ON " + SmartSearchPrimaryField + " = [" +
                    SmartSearchView + "]." + viewColumnName + " WHERE ";
                //now handle the rest of the search string
                string[] words = searchText.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                // "" before the first condition and " AND " after it, so the WHERE written above
                // never starts with AND.
                string firstLoopClause = "";
                Int32 x = 0;
                paramsAdded = true;
                foreach (string word in words) {
                    SqlCommand.CommandText += firstLoopClause + "([" + SmartSearchView + "].[FindCol] LIKE @SSFLD" + x + ")";
                    // Each word is wrapped as %word%, so it matches anywhere in FindCol. The
                    // counter x keeps the parameter names apart: @SSFLD0, @SSFLD1 and so on.
                    SqlHelper.AddWithValue(SqlCommand, "@SSFLD" + x, "%" + word + "%");
                    firstLoopClause = " AND ";
                    x++;
                    filterAdded = true;
                }
                // Note numbers go on from the last word's x, so their names never clash with the
                // word parameters.
                foreach (string n in notes) {
                    SqlCommand.CommandText += firstLoopClause + "([" + SmartSearchView + "].[FindCol] LIKE @SSFLD" + x + ")";
                    // Removes both pipes, so "|wool blend|" becomes "%wool blend%".
                    SqlHelper.AddWithValue(SqlCommand, "@SSFLD" + x, "%" + n.Substring(0, n.Length).Replace("|", "") + "%");
                    firstLoopClause = " AND ";
                    x++;
                    filterAdded = true;
                }
            }
            // With no smart search the WHERE is still needed, because the filter clauses that
            // follow all begin with " AND ".
            if (!paramsAdded) {
                SqlCommand.CommandText += " WHERE ";
            }
            // The placeholder gives the " AND " clauses something to follow; BuildFilter later
            // removes it or turns it into "1=0".
            if (!filterAdded) {
                SqlCommand.CommandText += " 1=1 ";
            }
            // Any search text but a lone "%" marks the filter active, even an empty one. A lone
            // "%" alone does not, so the search still ends in "1=0".
            if (SmartSearchString != "%") {
                FilterActive = true;
            }
        }

        #region Add Filter Methods

        /// <summary>
        /// Turns a column name into a parameter suffix, e.g. "[p].[Code]" becomes "p_Code". Two
        /// calls with the same column give the same name, so each column may be filtered only once
        /// per command.
        /// </summary>
        private string FixColumnNameForParam(string inColumnName) {
            return inColumnName.Replace("[", "").Replace("]", "").Replace(".", "_");
        }

        /// <summary>
        /// Exposes the private name conversion to subclasses.
        /// </summary>
        protected string TestFixColumnNameForParam(string inColumnName) { return FixColumnNameForParam(inColumnName); }

        /// <summary>
        /// Adds the LIKE clause to the SqlCommand string and the given value to the SqlCommand parameters. This method
        /// prepends the value with the _prefix private variable. If that variable is null the the @ character is used as
        /// the prefix value.
        /// </summary>
        /// <param name="columnName">The column name in the database for the LIKE clause filter</param>
        /// <param name="value">The value that the column is being filtered on</param>
        /// <param name="notIn">If true the filter will be for a NOT LIKE filter instead of a LIKE filter</param>
        /// <param name="isDefaultFilter">If true this message is being called from invMaterial.HideDisactiveWhileEmpty for the
        /// isActive columns </param>
        protected bool AddLikeClause(string columnName, string value, bool notIn = false, bool isDefaultFilter = false, bool startsWith = true) {
            bool paramsAdded = false;
            //when correctly integrated with the find forms this should never be null!!! it is better to throw an exception
            //rather than to have the user wondering why their filter is not working.
            if (SqlCommand != null && !String.IsNullOrWhiteSpace(value)) {
                string paramName = Prefix + FixColumnNameForParam(columnName);
                // The column name goes into the text as given; only the value is sent as a
                // parameter.
                SqlCommand.CommandText += " AND " + columnName + (notIn ? " NOT " : "") + " LIKE " + paramName + " ";
                SqlHelper.AddWithLikeValue(SqlCommand, paramName, value, startsWith);
                paramsAdded = true;

                if (!isDefaultFilter) {
                    FilterActive = true;
                }
            }

            return paramsAdded;
        }

        protected bool AddTelephoneLikeClause(string columnName, string value, bool notIn = false,
            bool isDefaultFilter = false, bool startsWith = true) {
            bool paramsAdded = false;
            //when correctly integrated with the find forms this should never be null!!! it is better to throw an exception
            //rather than to have the user wondering why their filter is not working.
            if (SqlCommand != null && !String.IsNullOrWhiteSpace(value)) {
                string paramName = Prefix + FixColumnNameForParam(columnName);
                // Both sides lose their formatting: the column through dbo.DeformatPhoneNumber and
                // the value through Customer.UnFormatTelephone, so formatted and unformatted
                // numbers can match.
                SqlCommand.CommandText += " AND dbo.DeformatPhoneNumber(" + columnName + ") " + (notIn ? " NOT " : "") + " LIKE " + paramName + " ";
                SqlHelper.AddWithLikeValue(SqlCommand, paramName, Customer.UnFormatTelephone(value), startsWith);
                paramsAdded = true;

                if (!isDefaultFilter) {
                    FilterActive = true;
                }
            }

            return paramsAdded;
        }

        /// <summary>
        /// Adds the = clause to the SqlCommand string and the given value to the SqlCommand parameters. This method
        /// prepends the value with the _prefix private variable. If that variable is null the the @ character is used as
        /// the prefix value.
        /// </summary>
        /// <param name="columnName">The column name in the database for the filter</param>
        /// <param name="value">The value that the column is being filtered on</param>
        /// <param name="isDefaultFilter">If true this message is being called from invMaterial.HideDisactiveWhileEmpty for the
        /// isActive columns </param>
        protected bool AddEqualsClause(string columnName, double? value, bool isDefaultFilter = false) {
            bool paramsAdded = false;
            //when correctly integrated with the find forms this should never be null!!! it is better to throw an exception
            //rather than to have the user wondering why their filter is not working.
            if (SqlCommand != null && value.HasValue) {
                string paramName = Prefix + FixColumnNameForParam(columnName);
                SqlCommand.CommandText += " AND " + columnName + " = " + paramName + " ";
                SqlHelper.AddWithValue(SqlCommand, paramName, value.Value);
                paramsAdded = true;

                if (!isDefaultFilter) {
                    FilterActive = true;
                }
            }

            return paramsAdded;
        }

        /// <summary>
        /// Adds the != clause to the SqlCommand string and the given value to the SqlCommand parameters. This method
        /// prepends the value with the _prefix private variable. If that variable is null the the @ character is used as
        /// the prefix value.
        /// </summary>
        /// <param name="columnName">The column name in the database for the filter</param>
        /// <param name="value">The value that the column is being filtered on</param>
        /// <param name="isDefaultFilter">If true this message is being called from invMaterial.HideDisactiveWhileEmpty for the
        /// isActive columns </param>
        protected bool AddNotEqualsClause(string columnName, double? value, bool isDefaultFilter = false) {
            bool paramsAdded = false;
            //when correctly integrated with the find forms this should never be null!!! it is better to throw an exception
            //rather than to have the user wondering why their filter is not working.
            if (SqlCommand != null && value.HasValue) {
                string paramName = Prefix + FixColumnNameForParam(columnName);
                SqlCommand.CommandText += " AND " + columnName + " != " + paramName + " ";
                SqlHelper.AddWithValue(SqlCommand, paramName, value.Value);
                paramsAdded = true;

                if (!isDefaultFilter) {
                    FilterActive = true;
                }
            }

            return paramsAdded;
        }

        /// <summary>
        /// Adds the = clause to the SqlCommand string and the given value to the SqlCommand parameters. This method
        /// prepends the value with the _prefix private variable. If that variable is null the the @ character is used as
        /// the prefix value.
        /// </summary>
        /// <param name="columnName">The column name in the database for the filter</param>
        /// <param name="value">The value that the column is being filtered on</param>
        /// <param name="isDefaultFilter">If true this message is being called from invMaterial.HideDisactiveWhileEmpty for the
        /// isActive columns </param>
        protected bool AddEqualsClause(string columnName, int? value, bool isDefaultFilter = false) {
            bool paramsAdded = false;
            //when correctly integrated with the find forms this should never be null!!! it is better to throw an exception
            //rather than to have the user wondering why their filter is not working.
            if (SqlCommand != null && value.HasValue) {
                string paramName = Prefix + FixColumnNameForParam(columnName);
                SqlCommand.CommandText += " AND " + columnName + " = " + paramName + " ";
                SqlHelper.AddWithValue(SqlCommand, paramName, value.Value);
                paramsAdded = true;

                if (!isDefaultFilter) {
                    FilterActive = true;
                }
            }

            return paramsAdded;
        }

        /// <summary>
        /// Adds the != clause to the SqlCommand string and the given value to the SqlCommand parameters. This method
        /// prepends the value with the _prefix private variable. If that variable is null the the @ character is used as
        /// the prefix value.
        /// </summary>
        /// <param name="columnName">The column name in the database for the filter</param>
        /// <param name="value">The value that the column is being filtered on</param>
        /// <param name="isDefaultFilter">If true this message is being called from invMaterial.HideDisactiveWhileEmpty for the
        /// isActive columns </param>
        protected bool AddNotEqualsClause(string columnName, int? value, bool isDefaultFilter = false) {
            bool paramsAdded = false;
            //when correctly integrated with the find forms this should never be null!!! it is better to throw an exception
            //rather than to have the user wondering why their filter is not working.
            if (SqlCommand != null && value.HasValue) {
                string paramName = Prefix + FixColumnNameForParam(columnName);
                SqlCommand.CommandText += " AND " + columnName + " != " + paramName + " ";
                SqlHelper.AddWithValue(SqlCommand, paramName, value.Value);
                paramsAdded = true;

                if (!isDefaultFilter) {
                    FilterActive = true;
                }
            }

            return paramsAdded;
        }

        /// <summary>
        /// Adds the = clause to the SqlCommand string and the given value to the SqlCommand parameters. This method
        /// prepends the value with the _prefix private variable. If that variable is null the the @ character is used as
        /// the prefix value.
        /// </summary>
        /// <param name="columnName">The column name in the database for the filter</param>
        /// <param name="value">The value that the column is being filtered on</param>
        /// <param name="isDefaultFilter">If true this message is being called from invMaterial.HideDisactiveWhileEmpty for the
        /// isActive columns </param>
        protected bool AddEqualsClause(string columnName, bool? value, bool isDefaultFilter = false) {
            bool paramsAdded = false;
            //when correctly integrated with the find forms this should never be null!!! it is better to throw an exception
            //rather than to have the user wondering why their filter is not working.
            if (SqlCommand != null && value.HasValue) {
                string paramName = Prefix + FixColumnNameForParam(columnName);
                SqlCommand.CommandText += " AND " + columnName + " = " + paramName + " ";
                // The bool is sent as 1 or 0 to match a bit column.
                SqlHelper.AddWithValue(SqlCommand, paramName, (value.Value == true) ? 1 : 0);
                paramsAdded = true;

                if (!isDefaultFilter) {
                    FilterActive = true;
                }
            }

            return paramsAdded;
        }

        /// <summary>
        /// Adds the != clause to the SqlCommand string and the given value to the SqlCommand parameters. This method
        /// prepends the value with the _prefix private variable. If that variable is null the the @ character is used as
        /// the prefix value.
        /// </summary>
        /// <param name="columnName">The column name in the database for the filter</param>
        /// <param name="value">The value that the column is being filtered on</param>
        /// <param name="isDefaultFilter">If true this message is being called from invMaterial.HideDisactiveWhileEmpty for the
        /// isActive columns </param>
        protected bool AddNotEqualsClause(string columnName, bool? value, bool isDefaultFilter = false) {
            bool paramsAdded = false;
            //when correctly integrated with the find forms this should never be null!!! it is better to throw an exception
            //rather than to have the user wondering why their filter is not working.
            if (SqlCommand != null && value.HasValue) {
                string paramName = Prefix + FixColumnNameForParam(columnName);
                SqlCommand.CommandText += " AND " + columnName + " != " + paramName + " ";
                SqlHelper.AddWithValue(SqlCommand, paramName, (value.Value == true) ? 1 : 0);
                paramsAdded = true;

                if (!isDefaultFilter) {
                    FilterActive = true;
                }
            }

            return paramsAdded;
        }

        /// <summary>
        /// Adds the = clause to the SqlCommand string and the given value to the SqlCommand parameters. This method
        /// prepends the value with the _prefix private variable. If that variable is null the the @ character is used as
        /// the prefix value.
        /// </summary>
        /// <param name="columnName">The column name in the database for the filter</param>
        /// <param name="value">The value that the column is being filtered on</param>
        /// <param name="isDefaultFilter">If true this message is being called from invMaterial.HideDisactiveWhileEmpty for the
        /// isActive columns </param>
        protected bool AddEqualsClause(string columnName, string value, bool isDefaultFilter = false) {
            bool paramsAdded = false;
            //when correctly integrated with the find forms this should never be null!!! it is better to throw an exception
            //rather than to have the user wondering why their filter is not working.
            if (SqlCommand != null && value != null) {
                string paramName = Prefix + FixColumnNameForParam(columnName);
                SqlCommand.CommandText += " AND " + columnName + " = " + paramName + " ";
                SqlHelper.AddWithValue(SqlCommand, paramName, value);
                paramsAdded = true;

                if (!isDefaultFilter) {
                    FilterActive = true;
                }
            }

            return paramsAdded;
        }

        /// <summary>
        /// Adds the != clause to the SqlCommand string and the given value to the SqlCommand parameters. This method
        /// prepends the value with the _prefix private variable. If that variable is null the the @ character is used as
        /// the prefix value.
        /// </summary>
        /// <param name="columnName">The column name in the database for the filter</param>
        /// <param name="value">The value that the column is being filtered on</param>
        /// <param name="isDefaultFilter">If true this message is being called from invMaterial.HideDisactiveWhileEmpty for the
        /// isActive columns </param>
        protected bool AddNotEqualsClause(string columnName, string value, bool isDefaultFilter = false) {
            bool paramsAdded = false;
            //when correctly integrated with the find forms this should never be null!!! it is better to throw an exception
            //rather than to have the user wondering why their filter is not working.
            if (SqlCommand != null && value != null) {
                string paramName = Prefix + FixColumnNameForParam(columnName);
                SqlCommand.CommandText += " AND " + columnName + " != " + paramName + " ";
                SqlHelper.AddWithValue(SqlCommand, paramName, value);
                paramsAdded = true;

                if (!isDefaultFilter) {
                    FilterActive = true;
                }
            }

            return paramsAdded;
        }

        /// <summary>
        /// Adds a parenthesis enclosed list of = clauses joined by OR to the SqlCommand string and the given value to the
        /// SqlCommand parameters. This method prepends the value with the _prefix private variable. If that variable is
        /// null the the @ character is used as the prefix value.
        /// </summary>
        /// <param name="columnNames">The column names in the database for the filter</param>
        /// <param name="value">The value that the columns are being filtered on</param>
        /// <param name="isDefaultFilter">If true this message is being called from invMaterial.HideDisactiveWhileEmpty for the
        /// isActive columns </param>
        protected bool AddParenthesisEnclosedORStatment(List<string> columnNames, string value, bool isDefaultFilter = false) {
            bool paramsAdded = false;
            //when correctly integrated with the find forms this should never be null!!! it is better to throw an exception
            //rather than to have the user wondering why their filter is not working.
            if (SqlCommand != null && value != null && columnNames != null && columnNames.Count > 0) {
                string firstParamName = Prefix + FixColumnNameForParam(columnNames[0]);
                string where = " AND (" + columnNames[0] + " = " + firstParamName;
                SqlHelper.AddWithValue(SqlCommand, firstParamName, value);
                paramsAdded = true;
                if (!isDefaultFilter) {
                    FilterActive = true;
                }
                // The first column is handled above; the caller's list is left as it is.
                foreach (string c in columnNames.Skip(1)) {
                    string paramName = Prefix + FixColumnNameForParam(c);
                    where += " or " + c + " = " + paramName;
                    SqlHelper.AddWithValue(SqlCommand, paramName, value);
                }
                where += ") ";
                SqlCommand.CommandText += where;
            }
            return paramsAdded;
        }

        /// <summary>
        /// Adds the >= AND <= or > AND < clause to the SqlCommand string and the given value to the SqlCommand parameters.
        /// This method prepends the value with the _prefix private variable. If that variable is null the the @
        /// character is used as the prefix value.
        /// </summary>
        /// <param name="columnNameFrom">The column name in the database for the >= or > filter</param>
        /// <param name="columnNameTo">The column name in the database for the <= or < filter</param>
        /// <param name="range">The range object that contains the to and from values</param>
        /// <param name="isDefaultFilter">If true this message is being called from invMaterial.HideDisactiveWhileEmpty for the
        /// isActive columns </param>
        protected bool AddRangeClause(string columnNameFrom, string columnNameTo, ValueRange<Model.Types.Date> range, bool isDefaultFilter = false) {
            bool paramsAdded = false;

            if (SqlCommand != null && range != null) {
                string paramNameFrom = Prefix + FixColumnNameForParam(columnNameFrom);
                string paramNameTo = Prefix + FixColumnNameForParam(columnNameTo);
                // Nothing is added when both ends are null or sit at the MinZenlavoDate or
                // MaxZenlavoDate limits. Once one end is real, the other end is still written
                // even at its limit, but a limit does not make the search active.
                if ((range.From != null && range.From != Model.Types.Date.MinZenlavoDate) ||
                    (range.To != null && range.To != Model.Types.Date.MaxZenlavoDate)) {
                    if (range.From != null) {
                        SqlCommand.CommandText += " AND " + columnNameFrom + " >= " + paramNameFrom + "F ";
                        SqlHelper.AddWithValue(SqlCommand, paramNameFrom + "F", range.From);
                        if (range.From != Model.Types.Date.MinZenlavoDate &&
                            !isDefaultFilter) {
                            FilterActive = true;
                        }
                    }

                    if (range.To != null) {
                        SqlCommand.CommandText += " AND " + columnNameTo + " <= " + paramNameTo + "T ";
                        SqlHelper.AddWithValue(SqlCommand, paramNameTo + "T", range.To);
                        if (range.To != Model.Types.Date.MaxZenlavoDate &&
                            !isDefaultFilter) {
                            FilterActive = true;
                        }
                    }
                }
            }

            // This overload always returns false; callers should not rely on the return value. The
            // same holds for the other range overloads and for AddInClause and AddNotInClause.
            return paramsAdded;
        }

        /// <summary>
        /// Adds the >= AND <= or > AND < clause to the SqlCommand string and the given value to the SqlCommand parameters.
        /// This method prepends the value with the _prefix private variable. If that variable is null the the @
        /// character is used as the prefix value.
        /// </summary>
        /// <param name="columnName">The column name in the database for the >= or > AND <= or < filter</param>
        /// <param name="range">The range object that contains the to and from values</param>
        /// <param name="isDefaultFilter">If true this message is being called from invMaterial.HideDisactiveWhileEmpty for the
        /// isActive columns </param>
        protected bool AddRangeClause(string columnName, ValueRange<Model.Types.Date> range, bool isDefaultFilter = false) {
            // Both ends use the same column; it gives e.g. "@IPF_Date" plus "F" or "T".
            return AddRangeClause(columnName, columnName, range, isDefaultFilter);
        }

        /// <summary>
        /// Adds the >= AND <= or > AND < clause to the SqlCommand string and the given value to the SqlCommand parameters.
        /// This method prepends the value with the _prefix private variable. If that variable is null the the @
        /// character is used as the prefix value.
        /// </summary>
        /// <param name="columnName">The column name in the database for the >= or > AND <= or < filter</param>
        /// <param name="range">The range object that contains the to and from values</param>
        /// <param name="isDefaultFilter">If true this message is being called from invMaterial.HideDisactiveWhileEmpty for the
        /// isActive columns </param>
        protected bool AddRangeClause(string columnName, ValueRange<double?> range, bool isDefaultFilter = false) {
            bool paramsAdded = false;

            if (SqlCommand != null && range != null) {
                string paramNameFrom = Prefix + FixColumnNameForParam(columnName) + "F";
                string paramNameTo = Prefix + FixColumnNameForParam(columnName) + "T";
                if (range.From.HasValue) {
                    SqlCommand.CommandText += " AND " + columnName + " >= " + paramNameFrom;
                    SqlHelper.AddWithValue(SqlCommand, paramNameFrom, range.From.Value);
                    if (!isDefaultFilter) {
                        FilterActive = true;
                    }
                }

                if (range.To.HasValue) {
                    SqlCommand.CommandText += " AND " + columnName + " <= " + paramNameTo;
                    SqlHelper.AddWithValue(SqlCommand, paramNameTo, range.To.Value);
                    if (!isDefaultFilter) {
                        FilterActive = true;
                    }
                }
            }

            return paramsAdded;
        }

        /// <summary>
        /// Adds the >= AND <= or > AND < clause to the SqlCommand string and the given value to the SqlCommand parameters.
        /// This method prepends the value with the _prefix private variable. If that variable is null the the @
        /// character is used as the prefix value.
        /// </summary>
        /// <param name="columnName">The column name in the database for the >= or > AND <= or < filter</param>
        /// <param name="range">The range object that contains the to and from values</param>
        /// <param name="isDefaultFilter">If true this message is being called from invMaterial.HideDisactiveWhileEmpty for the
        /// isActive columns </param>
        protected bool AddRangeClause(string columnName, ValueRange<int?> range, bool isDefaultFilter = false) {
            bool paramsAdded = false;

            if (SqlCommand != null && range != null) {
                string paramName = Prefix + FixColumnNameForParam(columnName);
                if (range.From.HasValue) {
                    SqlCommand.CommandText += " AND " + columnName + " >= " + paramName + "F ";
                    SqlHelper.AddWithValue(SqlCommand, paramName + "F", range.From.Value);
                    if (!isDefaultFilter) {
                        FilterActive = true;
                    }
                }

                if (range.To.HasValue) {
                    SqlCommand.CommandText += " AND " + columnName + " <= " + paramName + "T ";
                    SqlHelper.AddWithValue(SqlCommand, paramName + "T", range.To.Value);
                    if (!isDefaultFilter) {
                        FilterActive = true;
                    }
                }
            }

            return paramsAdded;
        }

        /// <summary>
        /// Adds the >= AND <= or > AND < clause to the SqlCommand string and the given value to the SqlCommand parameters.
        /// This method prepends the value with the _prefix private variable. If that variable is null the the @
        /// character is used as the prefix value.
        /// </summary>
        /// <param name="columnName">The column name in the database for the >= or > AND <= or < filter</param>
        /// <param name="range">The range object that contains the to and from values</param>
        /// <param name="isDefaultFilter">If true this message is being called from invMaterial.HideDisactiveWhileEmpty for the
        /// isActive columns </param>
        protected bool AddRangeClause(string columnName, ValueRange<string> range, bool isDefaultFilter = false) {
            bool paramsAdded = false;

            if (SqlCommand != null && range != null) {
                string paramName = Prefix + FixColumnNameForParam(columnName);
                // Blank ends are skipped, so either end may be given alone. The compare is the
                // database's string order, not a numeric one.
                if (!String.IsNullOrWhiteSpace(range.From)) {
                    SqlCommand.CommandText += " AND " + columnName + " >= " + paramName + "F ";
                    SqlHelper.AddWithValue(SqlCommand, paramName + "F", range.From);
                    if (!isDefaultFilter) {
                        FilterActive = true;
                    }
                }

                if (!String.IsNullOrWhiteSpace(range.To)) {
                    SqlCommand.CommandText += " AND " + columnName + " <= " + paramName + "T ";
                    SqlHelper.AddWithValue(SqlCommand, paramName + "T", range.To);
                    if (!isDefaultFilter) {
                        FilterActive = true;
                    }
                }
            }

            return paramsAdded;
        }

        /// <summary>
        /// Adds an IN clause to the SqlCommand string and the given values to the SqlCommand parameters. This method
        /// prepends the values with the _prefix private variable. If that variable is null the the @ character is used as
        /// the prefix value.
        /// </summary>
        /// <typeparam name="T">The type of the column and the values being filtered by</typeparam>
        /// <param name="columnName">The column name in the database for the IN clause filter</param>
        /// <param name="parameters">The values that are being filtered on for the IN clause</param>
        /// <param name="prependAnd">If true the added clause will be prepended with AND otherwise it will be prepended
        /// with WHERE</param>
        /// <param name="isDefaultFilter">If true this message is being called from invMaterial.HideDisactiveWhileEmpty for the
        /// isActive columns </param>
        protected bool AddInClause<T>(string columnName, List<T> parameters, bool prependAnd = true, bool isDefaultFilter = false) {
            bool paramsAdded = false;

            if (SqlCommand != null && parameters != null && parameters.Count > 0) {
                string paramName = Prefix + FixColumnNameForParam(columnName);
                // SqlHelper writes both the IN text and its parameters, each named from paramName.
                SqlHelper.AddSqlInClause<T>(SqlCommand, paramName, columnName, parameters, prependAnd);
                if (!isDefaultFilter) {
                    FilterActive = true;
                }
            }

            return paramsAdded;
        }

        /// <summary>
        /// Replaces the named placeholder already in the command text with the list, and does not
        /// add a clause of its own.
        /// </summary>
        protected bool AddInClauseInline<T>(string replaceParamName, List<T> parameters, bool isDefaultFilter = false) {
            bool paramsAdded = false;

            if (SqlCommand != null && parameters != null && parameters.Count > 0) {
                SqlHelper.InlineAddCommaDelimitedList(SqlCommand, replaceParamName, parameters);
                paramsAdded = true;
                if (!isDefaultFilter) {
                    FilterActive = true;
                }
            }

            return paramsAdded;
        }

        /// <summary>
        /// Adds an NOT IN clause to the SqlCommand string and the given values to the SqlCommand parameters. This method
        /// prepends the values with the _prefix private variable. If that variable is null the the @ character is used as
        /// the prefix value.
        /// </summary>
        /// <typeparam name="T">The type of the column and the values being filtered by</typeparam>
        /// <param name="columnName">The column name in the database for the IN clause filter</param>
        /// <param name="parameters">The values that are being filtered on for the IN clause</param>
        /// <param name="isDefaultFilter">If true this message is being called from invMaterial.HideDisactiveWhileEmpty for the
        /// isActive columns </param>
        protected bool AddNotInClause<T>(string columnName, List<T> parameters, bool isDefaultFilter = false) {
            bool paramsAdded = false;

            if (SqlCommand != null && parameters != null && parameters.Count > 0) {
                string paramName = Prefix + FixColumnNameForParam(columnName);
                // The last true makes it NOT IN. Unlike AddInClause it always starts with AND.
                SqlHelper.AddSqlInClause<T>(SqlCommand, paramName, columnName, parameters, true, true);
                if (!isDefaultFilter) {
                    FilterActive = true;
                }
            }

            return paramsAdded;
        }

        /// <summary>
        /// This method takes filterList (typically produced by calling User.CurrentUser.GetFeatureSetting) and compares
        /// the users list to it. If userList contains elements that are in filterList they will be added to a new list that
        /// is passed into the AddInClause method and applied to the find list. If defaultToFilterList is true and there are
        /// no items in userList that match filterList then all elements in filterList will be applied to the find list.
        /// Example: user list "1,2,4" and defaultToFilterList == true == Results: "1,2"; user list "3,4" == Results: ""
        /// </summary>
        /// <typeparam name="T">The type of the column and the values being filtered by. This is usually of type int or
        /// string</typeparam>
        /// <param name="columnName">The column name in the database for the IN clause filter</param>
        /// <param name="userList">The list returned by User.CurrentUser.Settings.GetFeatureSetting(setting)</param>
        /// <param name="filterList">The list of data to be filtered by that will be compared to the userList</param>
        /// <param name="defaultToFilterList">If true when there are no matches between userList and filterList then the
        /// values in filterList will be applied to the filter list otherwise "1=1" will be applied to the find list. True
        /// should be used when the filterList should not be empty. Example: Stores visible to user in the order find list
        /// are dependent on what stores the user can see and can not be empty so this should be set to true. Conversely with
        /// Branch visible to user there must always be a branch to save the order to so this should be set to true,
        /// however, a user could have no branches selected.</param>
        protected bool ApplyFilterToList<T>(string columnName, List<T> userList, List<T> filterList, bool defaultToFilterList) {
            bool paramsAdded = false;
            List<T> parametersToFilterOn = new List<T>();

            if (SqlCommand != null) {
                if (userList != null && filterList != null) {
                    foreach (T i in userList) {
                        if (filterList.Contains(i)) {
                            parametersToFilterOn.Add(i);
                        }
                    }
                }

                // This block skips a null filterList and copies the whole list, duplicates
                // included.
                if (defaultToFilterList && parametersToFilterOn.Count == 0 && filterList != null) {
                    parametersToFilterOn.AddRange(filterList);
                }

                if (parametersToFilterOn.Count > 0) {
                    paramsAdded = AddInClause(columnName, parametersToFilterOn, true);
                    // Set after the call, so the search becomes active even if the list is the
                    // user's whole allowed set.
                    FilterActive = true;
                }
            }

            return paramsAdded;
        }

        /// <summary>
        /// This method filters the stores and applies that filter to the SqlCommand or does not apply and filter if the
        /// filtered stores results in all stores so there would be no change to the list being returned, "1=1" will be
        /// applied to the SqlCommand.
        /// </summary>
        /// <param name="columnName">The column name in the database for the IN clause filter</param>
        /// <param name="stores">The requested stores for applying the filter on, if null all stores visible to the user will
        /// be used</param>
        /// <param name="visibleType">The type of store visibility to use when filtering. Currently "Inventory" and
        /// "OrderEntry" are supported</param>
        protected bool ApplyFilteredStores(string columnName, List<int> stores, StoreVisibleType visibleType, bool isDefaultFilter = false) {
            List<int> list = FilterStores(stores, visibleType, isDefaultFilter);

            return AddInClause(columnName, list, true, !FilterActive);
        }

        protected bool ApplyFilteredStoresInline(string replaceParamName, List<int> stores, StoreVisibleType visibleType, bool isDefaultFilter = false) {
            List<int> list = FilterStores(stores, visibleType, isDefaultFilter);

            return AddInClauseInline(replaceParamName, list, !FilterActive);
        }

        /// <summary>
        /// Keeps only stores the user may see for the given visibility type. The search becomes
        /// active only when the list is non-empty and differs in count from the full visible set.
        /// </summary>
        private List<int> FilterStores(List<int> stores, StoreVisibleType visibleType, bool isDefaultFilter) {
            List<int> storesFiltered = new List<int>();

            if (visibleType == StoreVisibleType.Inventory) {
                if (stores == null) {
                    foreach (int i in DbLogon.SystemConfiguration.OrderEntry.InventoryStoresVisibleToUser()) {
                        storesFiltered.Add(i);
                    }
                } else {
                    foreach (int i in stores) {
                        if (DbLogon.SystemConfiguration.OrderEntry.InventoryStoreVisibleToUser(i)) {
                            storesFiltered.Add(i);
                        }
                    }
                }

                if (storesFiltered.Count > 0 &&
                    storesFiltered.Count !=
                    (DbLogon.SystemConfiguration.OrderEntry.InventoryStoresVisibleToUser().Count) &&
                    !isDefaultFilter) {
                    FilterActive = true;
                }
            } else if (visibleType == StoreVisibleType.OrderEntry) {
                if (stores == null) {
                    foreach (int i in DbLogon.SystemConfiguration.OrderEntry.OrderEntryStoresVisibleToUser()) {
                        storesFiltered.Add(i);
                    }
                } else {
                    foreach (int i in stores) {
                        if (DbLogon.SystemConfiguration.OrderEntry.OrderEntryStoreVisibleToUser(i)) {
                            storesFiltered.Add(i);
                        }
                    }
                }

                if (storesFiltered.Count > 0 &&
                    storesFiltered.Count !=
                    (DbLogon.SystemConfiguration.OrderEntry.OrderEntryStoresVisibleToUser().Count) &&
                    !isDefaultFilter) {
                    FilterActive = true;
                }
            } else if (visibleType == StoreVisibleType.Products &&
                DbLogon.SystemConfiguration.ProductSettings.StoreSpecificPricing) {
                if (stores == null) {
                    foreach (int i in DbLogon.SystemConfiguration.ProductSettings.ProductStoresVisibleToUser()) {
                        storesFiltered.Add(i);
                    }
                } else {
                    foreach (int i in stores) {
                        if (DbLogon.SystemConfiguration.ProductSettings.ProductStoresVisibleToUser(i)) {
                            storesFiltered.Add(i);
                        }
                    }
                }

                if (storesFiltered.Count > 0 &&
                    storesFiltered.Count !=
                    (DbLogon.SystemConfiguration.ProductSettings.ProductStoresVisibleToUser().Count) &&
                    !isDefaultFilter) {
                    FilterActive = true;
                }
            } else {
                bool allStores = false;
                if (stores != null) {
                    // This branch keeps the caller's list as it is, not a copy, and runs no
                    // visibility check on it.
                    storesFiltered = stores;
                } else {
                    storesFiltered = new List<int>();
                    allStores = true;

                    foreach (Model.Common.Store s in Common.Store.List(false)) {
                        storesFiltered.Add(s.StoreNumber);
                    }
                }

                // With the full list it compares against Store.List(false), the same list it was
                // built from, so all stores never counts as a search. A list from the caller is
                // compared against Store.List(true).
                if (storesFiltered.Count != 0 && storesFiltered.Count != Common.Store.List(!allStores).Count &&
                    !isDefaultFilter) {
                    FilterActive = true;
                }
            }

            return storesFiltered;
        }

        /// <summary>
        /// Restricts product codes to the chosen inventory type. With All and no list, no clause is
        /// added.
        /// </summary>
        protected bool ApplyFilteredProductCodes(string columnName, List<string> productCodes,
            InventoryTypeForFind invType, bool isDefaultFilter = false) {
            bool paramsAdded = false;
            List<string> productCodesFilter = null;
            List<int> codes = null;

            if (SqlCommand != null) {
                if (productCodes != null) {
                    productCodesFilter = new List<string>();
                    foreach (string i in productCodes) {
                        switch (invType) {
                            case InventoryTypeForFind.Roll:
                                if (ProdCode.InvType(i) == InventoryType.Roll) {
                                    productCodesFilter.Add(i);
                                }
                                break;
                            case InventoryTypeForFind.Item:
                                if (ProdCode.InvType(i) == InventoryType.Item) {
                                    productCodesFilter.Add(i);
                                }
                                break;
                            case InventoryTypeForFind.Service:
                                if (ProdCode.InvType(i) == InventoryType.Service) {
                                    productCodesFilter.Add(i);
                                }
                                break;
                            case InventoryTypeForFind.Material:
                                // Material takes both roll goods and items.
                                if (ProdCode.InvType(i) == InventoryType.Roll ||
                                    ProdCode.InvType(i) == InventoryType.Item) {
                                    productCodesFilter.Add(i);
                                }
                                break;
                            case InventoryTypeForFind.All:
                                productCodesFilter.Add(i);
                                break;
                        }
                    }
                }

                switch (invType) {
                    case InventoryTypeForFind.Roll:
                        codes = ProdCode.RollGoodProductCodes;
                        break;
                    case InventoryTypeForFind.Item:
                        codes = ProdCode.ItemProductCodes;
                        break;
                    case InventoryTypeForFind.Service:
                        codes = ProdCode.ServiceProductCodes;
                        break;
                    case InventoryTypeForFind.Material:
                        // Material adds the item codes to the list from RollGoodProductCodes
                        // itself, so that list grows if the property gives the same list back each
                        // time.
                        codes = ProdCode.RollGoodProductCodes;
                        foreach (int i in ProdCode.ItemProductCodes) {
                            codes.Add(i);
                        }
                        break;
                    case InventoryTypeForFind.All:
                        codes = ProdCode.AllProductCodes;
                        break;
                }

                // With no list from the caller, every code of the type is used, turned into
                // product code strings.
                if (invType != InventoryTypeForFind.All && productCodesFilter == null) {
                    productCodesFilter = new List<string>();
                    foreach (int i in codes) {
                        productCodesFilter.Add(ProdCode.ToProductCodeString(i));
                    }
                }

                if (invType != InventoryTypeForFind.All ||
                    (productCodesFilter != null && productCodesFilter.Count != codes.Count)) {
                    // A list the size of every code of the type is added as a default filter, so
                    // it does not make the search active. A list with none of the type gives no
                    // clause.
                    paramsAdded = AddInClause(columnName, productCodesFilter, true,
                        isDefaultFilter || productCodesFilter.Count == codes.Count);
                }
            }

            return paramsAdded;
        }

        /// <summary>
        /// This method filters the checkingAccounts and applies that filter to the SqlCommand or does not apply any filter
        /// if the filtered checkingAccounts results in all checkingAccounts so there would be no change to the list being
        /// returned, "1=1" will be applied to the SqlCommand.
        /// </summary>
        /// <param name="columnName">The column name in the database for the IN clause filter</param>
        /// <param name="checkingAccounts">The requested checkingAccounts for applying the filter on, if null all
        /// checkingAccounts visible to the user will be used</param>
        protected bool ApplyFilteredCheckingAccounts(string columnName, List<string> checkingAccounts, bool isDefaultFilter = false) {
            bool paramsAdded = false;
            List<string> visibleCheckingAccounts = new List<string>();
            List<string> usedCheckingAccounts = new List<string>();
            visibleCheckingAccounts = DbLogon.SystemConfiguration.AccountingSettings.CheckingAccountsVisable;

            Int32 visibleCheckingCount = visibleCheckingAccounts.Count;
            if (checkingAccounts == null) {
                checkingAccounts = visibleCheckingAccounts;
            }

            Dictionary<string, string> visibleCheckingAccountVer2 = new Dictionary<string, string>();
            foreach (string i in visibleCheckingAccounts) {
                visibleCheckingAccountVer2.Add(i, i);
            }

            foreach (string i in checkingAccounts) {
                if (visibleCheckingAccountVer2.ContainsKey(i)) {
                    usedCheckingAccounts.Add(i);
                }
            }

            // When none of the accounts are visible, "= 'NODATA'" is added and the search is
            // marked active. The find then shows nothing, not every account.
            if (usedCheckingAccounts.Count != 0) {
                // Using every visible account does not count as a search.
                if (usedCheckingAccounts.Count != visibleCheckingCount) {
                    FilterActive = true;
                }
                paramsAdded = AddInClause(columnName, usedCheckingAccounts, true, isDefaultFilter);
            } else { paramsAdded = AddEqualsClause(columnName, "NODATA", false); }

            return paramsAdded;
        }

        #endregion
    }
}
