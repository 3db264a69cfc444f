/*
 * Returns every StdDeductAct record by passing straight to StdDeductAct.GetAll.
 */
using System.Collections.Generic;
using Zenlavo.Model.Common;

namespace Zenlavo.Repositories;

public class StdDeductActRepository
{
    public List<StdDeductAct> GetAll()
    {
        return StdDeductAct.GetAll();
    }
}
