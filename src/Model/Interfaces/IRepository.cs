/*
 * Declares a generic repository over any T, with listing, lookup and deletion by int SeqNum, and
 * save of a whole model.
 */
using Zenlavo.Model.Common;
using System.Collections.Generic;

namespace Zenlavo.Model.Interfaces
{
    public interface IRepository<T>
    {
        List<T> List();
        T GetBySeqNum(int SeqNum);
        OperationResponseList Save(T model);
        OperationResponseList Delete(int SeqNum);
    }
}
