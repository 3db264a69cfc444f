/*
 * Begins, commits and rolls back a transaction on a context that is also disposable.
 */
using System;

namespace Zenlavo.Model.Interfaces
{
    public interface IDbContext : IDisposable
    {
        void BeginTransaction();

        void Commit();

        void RollBack();
    }
}
