/*
 * Validates the web ordering setup for a supplier on Insert, Update and Save. It first looks up
 * the supplier in ECOMM and its EDI sender ID in PO_EDI_Suppliers, keeping that sender ID in a
 * local variable. The account-number query depends on that variable, so the supplier step must run
 * first. The setup passes only if an Ecomm2 account tied to that sender ID matches the record's
 * old account number, ignoring case. The remaining credential and address fields only need to be
 * non-blank, and the base validator's results are appended for every operation.
 */
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Utility;


namespace Zenlavo.Model.Validation.Common
{
        public class EC_WebSetupValidator : AbstractDataValidator
        {
                private EC_WebSetup _ec_WebSetup;

                public EC_WebSetupValidator( EC_WebSetup ec_WebSetup )
                        : base( ec_WebSetup )
                {
                        _ec_WebSetup = ec_WebSetup;
                }

                public override ValidationResultList Validate( ModelOperation operation )
                {
                        var results = new ValidationResultList( operation, _ec_WebSetup );
                        // Filled only when the supplier row has a sender ID. If the supplier is
                        // blank, unknown or has no sender ID, the account query below runs with an
                        // empty sender ID.
                        var senderId = "";

                        if ( Utilities.Inlist( operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save ) )
                        {
                                if ( string.IsNullOrWhiteSpace( _ec_WebSetup.Supplier ) )
                                {
                                        results.AddResult( "Supplier", "cannot be blank" );
                                }
                                else
                                {
                                        using ( var cmd = DbLogon.SqlCommand )
                                        {
                                                // The left outer join keeps a supplier with no
                                                // PO_EDI_Suppliers row and returns a null Sender_ID
                                                // instead of no row. This lets the code tell a
                                                // missing supplier from a missing sender ID. Only
                                                // the first returned row is read.
                                                cmd.CommandText = "SELECT E.[Supp_Name], PES.[Sender_ID] FROM ECOMM E WITH(NoLock) Left outer join PO_EDI_Suppliers PES with(NoLock) on E.Seq_Num = PES.SeqNum WHERE E.Supp_Name = @supplier";
                                                SqlHelper.AddWithValue( cmd, "@supplier", _ec_WebSetup.Supplier );
                                                using ( var rdr = SqlHelper.ExecuteReader( cmd ) )
                                                {
                                                        if ( rdr.Read() )
                                                        {
                                                                // A null sender ID column is reported and leaves
                                                                // senderId empty.
                                                                if ( rdr.IsDBNull( 1 ) )
                                                                {
                                                                        results.AddResult( "Supplier", "could not find supplier sender ID" );
                                                                }
                                                                else
                                                                {
                                                                        senderId = rdr.GetString( 1 );
                                                                }
                                                        }
                                                        else
                                                        {
                                                                results.AddResult( "Supplier", "could not find supplier record" );
                                                        }
                                                }
                                        }
                                }

                                // Only blankness is checked here. The record's SenderID is not
                                // compared with the sender ID looked up above.
                                if ( string.IsNullOrWhiteSpace( _ec_WebSetup.SenderID ) )
                                {
                                        results.AddResult( "SenderID", "cannot be blank" );
                                }

                                if ( string.IsNullOrWhiteSpace( _ec_WebSetup.AccountNum ) )
                                {
                                        results.AddResult( "AccountNum", "cannot be blank" );
                                }
                                else
                                {
                                        using ( var cmd = DbLogon.SqlCommand )
                                        {
                                                // Filtering on PES.Sender_ID drops Ecomm2 rows
                                                // without a matching EDI supplier, so only accounts
                                                // linked to that sender ID come back, possibly
                                                // several.
                                                cmd.CommandText = "Select E2.Account_Num, PES.Sender_ID From Ecomm2 E2 with (NoLock) Left outer join PO_EDI_Suppliers PES with(NoLock) on E2.EComm_Seq_Num = PES.SeqNum where PES.Sender_ID = @senderid";
                                                SqlHelper.AddWithValue( cmd, "@senderid", senderId );
                                                using ( var rdr = SqlHelper.ExecuteReader( cmd ) )
                                                {
                                                        var accountNumber = "";
                                                        var found = false;

                                                        // make sure the account number passed in matches with the senderId
                                                        while ( rdr.Read() )
                                                        {
                                                                accountNumber = rdr.GetString( 0 );
                                                                // Compares with what GetOldAccountNumber() returns,
                                                                // not with the AccountNum property tested for
                                                                // blankness above. The first case-insensitive match
                                                                // ends the loop, so "ab123" matches a stored
                                                                // "AB123".
                                                                if ( string.Equals( _ec_WebSetup.GetOldAccountNumber(), accountNumber, System.StringComparison.OrdinalIgnoreCase ) )
                                                                {
                                                                        found = true;
                                                                        break;
                                                                }
                                                        }
                                                        // A query that returns no rows, as in the
                                                        // empty-sender-ID case, also ends here with the
                                                        // invalid-account message.
                                                        if ( !found )
                                                        {
                                                                results.AddResult( "AccountNum", "account number is invalid - no match found" );
                                                        }
                                                }
                                        }
                                }

                                // ClientID, API_KEY, Secret_Key and WebAddress only need to be
                                // non-blank. Their contents are not verified.
                                if ( string.IsNullOrWhiteSpace( _ec_WebSetup.ClientID ) )
                                {
                                        results.AddResult( "ClientID", "cannot be blank" );
                                }
                                if ( string.IsNullOrWhiteSpace( _ec_WebSetup.API_KEY ) )
                                {
                                        results.AddResult( "API_KEY", "cannot be blank" );
                                }
                                if ( string.IsNullOrWhiteSpace( _ec_WebSetup.Secret_Key ) )
                                {
                                        results.AddResult( "Secret_Key", "cannot be blank" );
                                }
                                if ( string.IsNullOrWhiteSpace( _ec_WebSetup.WebAddress ) )
                                {
                                        results.AddResult( "WebAddress", "cannot be blank" );
                                }
                        }

                        results.AddResults( base.Validate( operation ) );

                        return results;
                }
        }
}
