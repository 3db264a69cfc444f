/*
 * Declares an empty PostProviderRepository class with no members.
 */
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;
using System.Data.SqlClient;

namespace Zenlavo.Repositories;

public class PostProviderRepository
{
}
