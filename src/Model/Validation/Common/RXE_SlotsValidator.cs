/*
 * Validates an RXE_Slots row. Insert, Update or Save require a non-zero display SeqNum and a
 * non-blank SlotName that no other slot on the same display uses, checked with a count query.
 * Delete requires that a row with this SeqNum exists, and base results are appended in every case.
 */
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Utility;
using System.Data.SqlClient;

namespace Zenlavo.Model.Validation.Common
{
	public class RXE_SlotsValidator: AbstractDataValidator
	{
		private RXE_Slots _rxe_Slots;

		public RXE_SlotsValidator(RXE_Slots rxe_Slots): base(rxe_Slots)
		{
			_rxe_Slots = rxe_Slots;
		}

		public override ValidationResultList Validate(ModelOperation operation)
		{
			ValidationResultList validationResults = new ValidationResultList(operation, _rxe_Slots);

			if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
			{
				if (_rxe_Slots.RXE_DisplaySeqNum == 0)
				{
					validationResults.AddResult("RXE_DisplaySeqNum", "A vaid DisplaySeqNum must be provided, zero is not allowed.");
				}

				if (string.IsNullOrWhiteSpace(_rxe_Slots.SlotName))
				{
					validationResults.AddResult("SlotName", "SlotName cannot be blank.");
				}

				// Leaving out this slot's own SeqNum lets an update keep its current name, and
				// scoping by RXE_DisplaySeqNum allows the same name on different displays.
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					//SQL
					cmd.CommandText = @"Select Count(*) From RXE_Slots Where [SlotName] = @SlotName AND [SeqNum] <> @SeqNum AND [RXE_DisplaySeqNum] = @DisplaySeqNum";
					SqlHelper.AddWithValue(cmd, "@SlotName", _rxe_Slots.SlotName);
					SqlHelper.AddWithValue(cmd, "@SeqNum", _rxe_Slots.SeqNum);
					SqlHelper.AddWithValue(cmd, "@DisplaySeqNum", _rxe_Slots.RXE_DisplaySeqNum);

					if (SqlHelper.ExecuteScalar<int>(cmd, 0) != 0)
					{
						validationResults.AddResult("SlotName", "SlotName already in use for this display.");
					}
				}
			}
			else if (operation == ModelOperation.Delete)
			{
				// Delete only confirms the row is present; it does not look for rows that refer to
				// the slot.
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = @"Select Count(*) From [RXE_Slots] Where [SeqNum]  = @SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", _rxe_Slots.SeqNum);

					// A count below 1, that is 0, means nothing matched the SeqNum.
					if (SqlHelper.ExecuteScalar<int>(cmd, 0) < 1)
					{
						validationResults.AddResult("_rxe_Slots", "No Slot exists with that SeqNum.");
					}
				}
			}

			validationResults.AddResults(base.Validate(operation));
			return validationResults;
		}
	}
}
