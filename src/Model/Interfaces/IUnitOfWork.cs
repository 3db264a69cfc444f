/*
 * Declares a disposable contract for beginning, committing and rolling back a transaction.
 */
using System;

namespace Zenlavo.Model.Interfaces
{
    public interface IUnitOfWork : IDisposable
    {
        void BeginTransaction();
        void Commit();
        void RollBack();
    }
}
