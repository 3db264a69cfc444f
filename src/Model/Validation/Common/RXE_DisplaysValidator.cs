/*
 * Validates an RXE_Displays row on Insert, Update or Save. The DisplayName must be non-blank and
 * unique among displays of the same store, checked with a direct count query against RXE_Displays;
 * other operations add only base results.
 */
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Utility;
using System.Data.SqlClient;

namespace Zenlavo.Model.Validation.Common
{
	public class RXE_DisplaysValidator: AbstractDataValidator
	{
		private RXE_Displays _rxe_Displays;

		public RXE_DisplaysValidator(RXE_Displays rxe_Displays): base(rxe_Displays)
		{
			_rxe_Displays = rxe_Displays;
		}

		public override ValidationResultList Validate(ModelOperation operation)
		{
			ValidationResultList validationResults = new ValidationResultList(operation, _rxe_Displays);

			if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
			{
				if (string.IsNullOrWhiteSpace(_rxe_Displays.DisplayName))
				{
					validationResults.AddResult("DisplayName", "SlotName cannot be blank.");
				}

				// The count leaves out this row's own SeqNum and is limited to its Store, so a
				// name used in another store passes; the query runs even when DisplayName is
				// blank.
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					//SQL
					cmd.CommandText = @"Select Count(*) From [RXE_Displays] Where [DisplayName] = @DisplayName AND [SeqNum] <> @SeqNum AND [Store] = @Store";
					SqlHelper.AddWithValue(cmd, "@DisplayName", _rxe_Displays.DisplayName);
					SqlHelper.AddWithValue(cmd, "@SeqNum", _rxe_Displays.SeqNum);
					SqlHelper.AddWithValue(cmd, "@Store", _rxe_Displays.Store);

					// Any non-zero count means another display in the store already has the name.
					if (SqlHelper.ExecuteScalar<int>(cmd, 0) != 0)
					{
						validationResults.AddResult("DisplayName", "DisplayName already in use for this store's displays.");
					}
				}
			}

			validationResults.AddResults(base.Validate(operation));
			return validationResults;
		}
	}
}
