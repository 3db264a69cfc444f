using Zenlavo.Model.Common;
using Zenlavo.Utility;
using Zenlavo.Model.Validation;
using System.Data.SqlClient;
using Zenlavo.Database;

namespace Zenlavo.Model.Validation.Common
{
    /// <summary>
    /// Validates a color assigned to a slot; a color may appear only once per slot and must exist
    /// in the color table.
    /// </summary>
    public class RXE_Slot_Color_XRefValidator : AbstractDataValidator
    {
        //The concrete class instance member for validation members/types 
        RXE_Slot_Color_XRef _rxe_Slot_Color_XRef;

        //A constructor MUST exist! It sets the interface instance the abstract class needs to validate
        public RXE_Slot_Color_XRefValidator(RXE_Slot_Color_XRef rxe_Slot_Color_XRef)
            : base(rxe_Slot_Color_XRef) 
        {
            _rxe_Slot_Color_XRef = rxe_Slot_Color_XRef;
        }

        public override ValidationResultList Validate(ModelOperation operation)
        {
            ValidationResultList validationResults = new ValidationResultList(operation, _rxe_Slot_Color_XRef);

            //Verify member constraints/types, etc. (verify here rather than the model because you do not need these checks for fetching data. (Or maybe you do, you determine)
            if (Utility.Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
            {
                // Zero means no slot was set.
                if (_rxe_Slot_Color_XRef.RXE_SlotSeqNum == 0)
                {
                    validationResults.AddResult("RXE_SlotSeqNum", "A vaid RXE_SlotSeqNum must be provided, zero is not allowed.");
                }

                // The database lookups below run only when a color is set.
                if (_rxe_Slot_Color_XRef.ColorSeqNum == 0)
                {
                    validationResults.AddResult("ColorSeqNum", "A valid ColorSeqNum must be provided, zero is not allowed.");
                }
                else
                {
                    // One command serves both lookups; parameters are cleared between them so each
                    // query gets only its own values.
                    using(SqlCommand command = DbLogon.SqlCommand)
                    {
                        //Check to make sure this ColorSeqNum does not already exist for this slot
                        command.CommandText = "Select Count(*) " +
                                              "From RXE_Slot_Color_XRef " +
                                              "Where [RXE_SlotSeqNum] = @RXE_SlotSeqNum AND [SeqNum] <> @SeqNum AND [ColorSeqNum] = @ColorSeqNum";
                        SqlHelper.AddWithValue(command, "@RXE_SlotSeqNum", _rxe_Slot_Color_XRef.RXE_SlotSeqNum);
                        SqlHelper.AddWithValue(command, "@SeqNum", _rxe_Slot_Color_XRef.SeqNum);
                        SqlHelper.AddWithValue(command, "@ColorSeqNum", _rxe_Slot_Color_XRef.ColorSeqNum);
                        // Any other row in the same slot with this color is a duplicate.
                        if ((int)command.ExecuteScalar() != 0)
                        {
                            validationResults.AddResult("ColorSeqNum", "This ColorSeqNum already exists in this slot");
                        }

                        //Check to make sure assigned ColorSeqNum is valid
                        command.Parameters.Clear();
                        command.CommandText = "Select Count(*) " +
                                              "From ColorDesc " +
                                              "Where [ColorSeqNum] = @ColorSeqNum";
                        SqlHelper.AddWithValue(command, "@ColorSeqNum", _rxe_Slot_Color_XRef.ColorSeqNum);
                        // A count of zero means the color is not in the color table.
                        if ((int)command.ExecuteScalar() <= 0)
                        {
                            validationResults.AddResult("ColorSeqNum", "This ColorSeqNum does not exist, and therefore cannot be added to color_slot_xref");
                        }
                    }
                }
            }
            else if (operation == ModelOperation.Delete)
            {
                // On delete only the row's existence is checked.
                using(SqlCommand command = DbLogon.SqlCommand)
                {
                    command.CommandText = "Select Count(*) From [RXE_Slot_Color_XRef] Where [SeqNum] = @SeqNum";
                    SqlHelper.AddWithValue(command, "@SeqNum", _rxe_Slot_Color_XRef.SeqNum);
                    //if the query returns 0 then there are no slot_color_xref exists with this SeqNum
                    if (SqlHelper.ExecuteScalar<int>(command, 0) == 0)
                    {
                        validationResults.AddResult("RXE_Slot_Color_XRef", "No Slot_Color_XRef exists with that SeqNum.");
                    }
                }
                // Delete returns here, so base checks never run for a delete.
                return validationResults;
            }

            // Base checks run only for the non-delete operations that reach this line.
            validationResults.AddResults(base.Validate(operation));
            return validationResults;
        }
    }
}
