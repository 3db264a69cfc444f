/*
 * Validates a JCXTComm record on insert and update. Its role, ExtraComm sequence number and
 * commission schedule must be filled in and found in their tables, and its order type must be one
 * of the accepted codes. Each lookup is a COUNT query on its own SqlCommand from DbLogon, disposed
 * after use, and a count of zero means the record was not found. Other operations return an empty
 * list, and base.Validate is not called.
 */
#region Directives
using Zenlavo.Model.Common;
#endregion

namespace Zenlavo.Model.Validation.Common {
    /// <summary>
    /// Class is resposible for validating that all properties are not null prior to performing insert/update operations.
    /// </summary>
    public class JCXTCommValidator : AbstractDataValidator {
        #region Fields
        private Zenlavo.Model.Common.JCXTComm _jCXTComm;
        #endregion

        #region Methods
        #region Instance
        public JCXTCommValidator(Zenlavo.Model.Common.JCXTComm jCXTComm)
            : base(jCXTComm) {
            _jCXTComm = jCXTComm;
        }
        /// <summary>
        /// Validates insert/update/delete operations.
        /// </summary>
        /// <param name="operation">The model operation to check the data object against.</param>
        /// <returns>The results of the validations.</returns>
        public override ValidationResultList Validate(ModelOperation operation) {
            ValidationResultList results = new ValidationResultList(operation, _jCXTComm);
            if (operation == ModelOperation.Insert || operation == ModelOperation.Update) {

                // An empty Role is reported as missing and no query runs; any other value must
                // match at least one ExtraCommRole row.
                if (_jCXTComm.Role != "") { 
                    using (System.Data.SqlClient.SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand) {
                        cmd.CommandText = "Select Count(Seqnum) from ExtraCommRole Where Role = @ECR";
                        Utility.SqlHelper.AddWithValue(cmd, "@ECR", _jCXTComm.Role);
                        if (Utility.SqlHelper.ExecuteScalar<int>(cmd,0) == 0)
                            results.AddResult("Role", "Role does not exist");
                    }
                }else
                    results.AddResult("Role", "Must enter a Role");
                
                // Zero counts as not entered; any other value must equal a Seqnum in ExtraComm.
                if (_jCXTComm.ExtraCommSeqNum != 0) {
                    using (System.Data.SqlClient.SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand) {
                        cmd.CommandText = "Select Count(Seqnum) From ExtraComm Where Seqnum = @ECS";
                        Utility.SqlHelper.AddWithValue(cmd, "@ECS", _jCXTComm.ExtraCommSeqNum);
                        if (Utility.SqlHelper.ExecuteScalar<int>(cmd, 0) == 0)
                            results.AddResult("ExtraCommSeqNum", "ExtraComm record does not exist");
                    }
                }else
                    results.AddResult("ExtraCommSeqNum", "Must enter a ExtraCommSeqNum");

                if (_jCXTComm.Comm_Schd != 0) {
                    using (System.Data.SqlClient.SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand) {
                    cmd.CommandText = "Select Count(Seqnum) From Comm Where Seqnum = @CS";
                    // The parameter is Comm_Schd plus one, so schedule 3 is looked up as Comm
                    // Seqnum 4.
                    Utility.SqlHelper.AddWithValue(cmd, "@CS", _jCXTComm.Comm_Schd + 1);
                    if (Utility.SqlHelper.ExecuteScalar<int>(cmd,0) == 0)
                        results.AddResult("ExtraCommSeqNum", "Commission does not exist");
                    }
                }else
                    results.AddResult("Comm_Schd", "Must enter a Commission Schedule");

                // Only "", "Q" and "U" pass. The comparisons are case-sensitive, so "q" is
                // reported as invalid.
                if (_jCXTComm.OrderType != ""
                            && _jCXTComm.OrderType != "Q"
                            && _jCXTComm.OrderType != "U")
                            results.AddResult("OrderType", "Invalid order type");

            }
            return results;
        }

        #endregion
        #endregion
    }

}
