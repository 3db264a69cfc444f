using System;
using Xunit;
using Zenlavo.Contexts.Payroll;
using Zenlavo.Model.Common;

namespace Zenlavo.Tests.BusinessLogic.Payroll
{
    [Collection("Database")]
    public class PayrollSchemaRepairTests
    {
        /// <summary>The repair reads the column types from the catalog and makes its audit triggers once; a state row saved
        /// after it carries the client's host name, which the insert trigger writes.</summary>
        [Fact]
        public void TheSchemaRepairRunsAgainAndItsTriggerStampsNewStateRows()
        {
            PayrollDbContext payroll = new PayrollDbContext();
            payroll.FixDatabaseMissingStructure();
            payroll.FixDatabaseMissingStructure();

            int person = new Random().Next(100000, 900000);
            Assert.False(new PersonnelState { PerSeqNum = person, State_Subst = "OH" }.Save(true).IsError);
            Assert.Equal(Environment.MachineName, Assert.Single(PersonnelState.GetByPersonnelSeqNum(person)).InsertedBy);
        }
    }
}
