using System;
using System.Collections.Generic;
using System.Linq;
using Zenlavo.Database;
using Zenlavo.Utility;
using System.Data.SqlClient;
using System.Security.Policy;

namespace Zenlavo.Model
{
    public abstract class AbstractModel : AbstractBaseModel
    {
        protected AbstractModel()
        {
        }

        protected virtual void AddOnInit(bool isDefaultConstructor)
        {
            
        }

        protected virtual object GetNextIdentity()
        {
            return "";
        }

        /// <summary>
        /// Gives access to subclass that at least some of validation of properties
        /// passed.
        /// </summary>
        /// <param name="operationResponseList"></param>
        /// <param name="skipValidation"></param>
        protected virtual void PreSave(OperationResponseList operationResponseList, bool skipValidation)
        {
        }

        /// <summary>
        /// Gives access to subclass after validation checks and saving of the instance
        /// have been performed, regardless of whether they were successful or not.
        /// </summary>
        /// <param name="operationResponseList"></param>
        /// <param name="skipValidation"></param>
        protected virtual void PostSave(OperationResponseList operationResponseList, bool skipValidation)
        {

        }

        /// <summary>
        /// Gives acess to subclass after the object has been deleted. 
        /// </summary>
        /// <param name="operationResponseList">Response from attempting to delete the instance.</param>
        protected virtual void PostDelete(OperationResponseList operationResponseList)
        {

        }

        private static string QuoteSqlIdentifier(string name)
        {
            // Closing brackets are doubled so a name can sit inside [ ] in SQL; for example "a]b"
            // becomes "a]]b". A null name becomes an empty identifier.
            return (name ?? "").Replace("]", "]]");
        }

        /// <summary>
        /// 
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="table"></param>
        /// <param name="column"></param>
        /// <param name="defaultValue">This will determine type of value returned. Use Basetype.DBNullInt/DBNull.Value/etc.</param>
        /// <returns></returns>
        protected T GetNextTableIdentity<T>(string table, string column, T defaultValue)
        {
            T results = defaultValue;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // NOLOCK reads uncommitted rows, so the maximum may count rows that later roll
                    // back.
                    cmd.CommandText = "SELECT MAX([" + QuoteSqlIdentifier(column) + "])+1 FROM [dbo].[" + QuoteSqlIdentifier(table) + "] WITH(NOLOCK)";
                    results = Utility.SqlHelper.ExecuteScalar(cmd, defaultValue);
                }
            }
            catch (Exception exception)
            {
                results = defaultValue;
            }
            return results;
        }
        /// <summary>
        /// Unlike GetNextTableIdentity, database exceptions here are not caught and reach the
        /// caller.
        /// </summary>
        protected static DateTime? GetLastChangedDateTime(string tableName)
        {
            DateTime? results;
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = "SELECT MAX([LastChangedDateTime]) FROM [dbo].[" + QuoteSqlIdentifier(tableName) + "] WITH(NOLOCK)";
                results = Utility.SqlHelper.ExecuteScalar(cmd, (DateTime?)null);
            }
            return results;
        }
        
        /// <summary>
        /// Returns true when the cache holds no timestamp at all, or when the table's newest
        /// LastChangedDateTime is later than the newest cached one. A null list throws.
        /// </summary>
        protected static bool NeedToRefreshStaticList(string tableName, List<DateTime?> cachedLastChangeDateTimes)
        {
            bool results = false;
            DateTime? lastCachedTime = null;
            foreach(DateTime? lastChangedDateTime in cachedLastChangeDateTimes)
            {
                // Null entries are skipped once a value is found, but a null after a value never
                // resets it; a later value replaces the current one only when it is greater.
                if (!lastCachedTime.HasValue)
                {
                    lastCachedTime = lastChangedDateTime;
                }
                else
                {
                    if (lastChangedDateTime.HasValue)
                    {
                        if (lastChangedDateTime.Value > lastCachedTime.Value)
                        {
                            lastCachedTime = lastChangedDateTime;
                        }
                    }
                }
                
            }
            if (lastCachedTime.HasValue)
            {
                DateTime? lastChangedTime = GetLastChangedDateTime(tableName);
                // If the table yields no timestamp (for example, it is empty), no refresh is
                // requested.
                if (lastChangedTime.HasValue && lastChangedTime.Value > lastCachedTime.Value)
                {
                    results = true;
                }
            }
            else
            {
                results = true;
            }
            return results;
        }
    }
}
