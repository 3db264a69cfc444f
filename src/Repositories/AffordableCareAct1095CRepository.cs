/*
 * Hands callers every AffordableCareAct1095C record by passing straight to the model's GetAll.
 */
using System.Collections.Generic;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Find;

namespace Zenlavo.Repositories;

public class AffordableCareAct1095CRepository
{
    public List<AffordableCareAct1095C> GetAll()
    {
        return AffordableCareAct1095C.GetAll();
    }
}
