/*
 * Validates a displays record. Its only check of its own runs on Delete: it counts the rows in the
 * RXE_Displays table that carry the record's SeqNum and reports an error if there are none.
 * Insert, Update and Save add nothing here, and base results are appended last.
 */
using Zenlavo.Utility;
using Zenlavo.Database;
using System.Data.SqlClient;
using Zenlavo.Model.Composite;

namespace Zenlavo.Model.Validation.Composite
{
    public class DisplaysValidator : AbstractDataValidator
    {
        private Zenlavo.Model.Composite.Displays _displays;

        public DisplaysValidator(Zenlavo.Model.Composite.Displays displays)
            : base(displays)
        {
            this._displays = displays;
        }

        public override ValidationResultList Validate(ModelOperation operation)
        {
            ValidationResultList validationResults = new ValidationResultList(operation, _displays);

            if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
            {
            }
            else
            {
                if (operation == ModelOperation.Delete)
				{
                    // The command comes from DbLogon and is disposed by the using block once the
                    // count has been read.
                    using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                    {
                        sqlCommand.CommandText = "Select Count(*) From [RXE_Displays] Where [SeqNum]  = @SeqNum";
                        SqlHelper.AddWithValue(sqlCommand, "@SeqNum", _displays.SeqNum);

                        // The cast to int relies on Count(*) being returned as an SQL int.
                        if ((int)sqlCommand.ExecuteScalar() < 1)
                        {
                            validationResults.AddResult("Displays", "No Display exists with that SeqNum.");
                        }
                    }
                }
            }

            validationResults.AddResults(base.Validate(operation));

            return validationResults;
        }
    }
}
