/*
 * Worker scopes 0 to 3; AllWorkers (3) equals Employees | SubContractors numerically.
 */
using System;

namespace Zenlavo.Model.Flags
{
	public enum PreparePayEmployeeType
	{
		NoAccess = 0, Employees = 1, SubContractors = 2, AllWorkers = 3
	}
}
