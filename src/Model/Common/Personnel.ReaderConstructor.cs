/*
 * Adds an internal constructor that builds a Personnel from a SqlDataReader by passing it to Init,
 * then calling AddOnInit.
 */
using System.Data.SqlClient;
using Zenlavo.BusinessLogic;
using Zenlavo.Locking;
using Zenlavo.Model.Interfaces;

namespace Zenlavo.Model.Common
{
  public partial class Personnel : AbstractModel, IPersonnel, ILockable
  {
    #region Constructors
    internal Personnel(SqlDataReader rs)
      : this()
    {
      // Runs only after the chained parameterless constructor has finished.
      Init(rs);
      AddOnInit(false);
    } 
    #endregion
  }
}
