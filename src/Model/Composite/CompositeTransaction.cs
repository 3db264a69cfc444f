using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Zenlavo.Database;

namespace Zenlavo.Model.Composite
{
    /// <summary>
    /// Saves or deletes the parts of a composite as one unit of work.
    /// </summary>
    internal static class CompositeTransaction
    {
        /// <summary>
        /// Runs the operation on each part in turn inside one transaction and adds each result to
        /// results. The first error stops the run and rolls back every part; otherwise the
        /// transaction commits. An exception is recorded in results and rolls back too.
        /// </summary>
        internal static OperationResponseList Run(OperationResponseList results, IEnumerable<IModel> parts, Func<IModel, OperationResponseList> operation)
        {
            using (SqlCommand command = DbLogon.SqlCommand)
            {
                DbLogon.BeginTransation(command);
                try
                {
                    foreach (IModel part in parts)
                    {
                        results.AddResults(operation(part));
                        if (results.IsError)
                        {
                            break;
                        }
                    }

                    if (results.IsError)
                    {
                        DbLogon.RollBack(command);
                    }
                    else
                    {
                        DbLogon.Commit(command);
                    }
                }
                catch (Exception e)
                {
                    results.AddResult(results.Operation.ToString(), e);
                    DbLogon.RollBack(command);
                }
            }
            return results;
        }
    }
}
