/*
 * Wraps one SqlCommand, taken from DbLogon when the unit is constructed, and routes
 * BeginTransaction, Commit and RollBack for it through DbLogon. Save and Delete call the model's
 * own Save or Delete and turn an error result into an exception, so a caller can catch it and roll
 * back. Disposing the unit disposes that command.
 */
using System;
using System.Web;
using System.Data.SqlClient;

using Zenlavo.Database;
using Zenlavo.Model;
using Zenlavo.Model.Interfaces;

namespace Zenlavo.Utility
{
    public class UnitOfWork : IUnitOfWork, IDisposable
    {
        #region Constructors

        public UnitOfWork()
        {
            SqlCommand = DbLogon.SqlCommand;
        }

        #endregion

        #region IDisposable

        public void Dispose()
        {
            SqlCommand.Dispose();
        }

        #endregion

        #region Properties

        private SqlCommand SqlCommand { get; set; }

        #endregion

        #region IUnitOfWork

        public void BeginTransaction()
        {
            DbLogon.BeginTransation(SqlCommand);
        }

        public void Commit()
        {
            DbLogon.Commit(SqlCommand);
        }

        public void RollBack()
        {
            DbLogon.RollBack(SqlCommand);
        }

        public void Save(IModel model, bool skipValidation = false)
        {
            var rv = model.Save(skipValidation);
            if (rv.IsError)
            {
                // The exception carries no message and no details from rv.
                throw new Exception();
            }
        }

        public void Delete(IModel model, bool skipValidation = false)
        {
            var rv = model.Delete(skipValidation);
            if (rv.IsError)
            {
                throw new Exception();
            }
        }
        #endregion
    }
}
