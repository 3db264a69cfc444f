/*
 * Named database choices one to six, with None as the zero default.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public enum UnitTestDatabase
    {
        None = 0,
        UnitTest = 1,
        UnitTestAU = 2,
        UnitTestERRM = 3,
        QA_Solratec = 4,
        QA_ZENLAVO_DNT = 5,
        QA_DashboardTesting = 6
    }
}
