/*
 * Declares only a class-wide NLog logger named after JournalRepository; the class has no methods.
 */
using System.Data.SqlClient;
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Utility;

namespace Zenlavo.Repositories;

public class JournalRepository
{
    private static readonly Logger LOG = LogManager.GetLogger(typeof(JournalRepository).FullName);
}
