/*
 * Builds the search filter for PersonnelYTD rows and passes null for all three base constructor
 * arguments. Reset nulls each criterion. ApplyFilters adds a record-number clause and then passes
 * employee, type, state, account and sub-account straight to the equality helper. How null values
 * are handled is left to the base class.
 */
using System;
using System.Collections.Generic;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;


namespace Zenlavo.Model.Find
{
    public class PersonnelYTDFind : AbstractFindFilter
    {
        //
        //Constructors 
        //
        public PersonnelYTDFind() : base(null, null, null)
        {
            Reset();
        }

        //
        //Overrides
        //
        protected override string RefreshListColumn { get { return null; } }

        //
        //Reset
        //
        public override void Reset()
        {
            SeqNums = null;
            PersonnelSeqNum = null;
            Type = null;
            State = null;
            AccountCode = null;
            SubAccountCode = null;
        }

        protected override void ApplyFilters()
        {
            if (SeqNums != null && SeqNums.Count == 1)
            {
                // One record number becomes an equality; a null list, or one with several values,
                // goes to AddInClause.
                AddEqualsClause("[PersonnelYTD].[SeqNum]", SeqNums[0]);
            }
            else
            {
                AddInClause("[PersonnelYTD].[SeqNum]", SeqNums);
            }

            //Personnel
            AddEqualsClause("[PersonnelYTD].[PerSeqNum]", PersonnelSeqNum);

            //Type
            AddEqualsClause("[PersonnelYTD].[Type]", Type);

            //State
            AddEqualsClause("[PersonnelYTD].[State]", State);

            //Account
            AddEqualsClause("[PersonnelYTD].[Act]", AccountCode);

            //Sub
            AddEqualsClause("[PersonnelYTD].[Sub]", SubAccountCode);

        }

        //
        //Values
        //
        public List<int> SeqNums { get; set; }
        public int? PersonnelSeqNum { get; set; }
        /// <summary>
        /// Type, State and both account codes are plain strings here, so they reach the equality
        /// helper without any conversion.
        /// </summary>
        public string Type { get; set; }
        public string State { get; set; }
        public string AccountCode { get; set; }
        public string SubAccountCode { get; set; }
    }
}
