/*
 * Returns personnel departments from the PersonnelDept model, either every department or only
 * those GetAllActive selects; the class also holds an NLog logger.
 */
using System.Collections.Generic;
using NLog;
using Zenlavo.Model.Common;
using Zenlavo.Model.Find;

namespace Zenlavo.Repositories;

public class PersonnelDeptRepository
{
    private static readonly Logger LOG = LogManager.GetLogger(typeof(PersonnelDeptRepository).FullName);

    public List<PersonnelDept> GetList()
    {
        return PersonnelDept.GetAll();
    }

    public List<PersonnelDept> GetActiveList()
    {
        return PersonnelDept.GetAllActive();
    }
}
