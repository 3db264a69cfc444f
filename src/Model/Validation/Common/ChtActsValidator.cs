/*
 * Validates a chart-of-accounts record and collects each failed rule as a message keyed by field,
 * instead of stopping at the first one. For Insert, Update and Save it checks that the account
 * code is present, numeric, inside the GLParams range and unique, and that the account name is
 * present and unique. It also checks that a record with a SubstCode stays active. For Delete it
 * refuses removal while the code appears in journal, receipt or payroll history data, has a
 * matching checking-account table, or is a standard code. Each rule queries the live database
 * through DbLogon.SqlCommand, so results depend on the data at call time.
 */
using System;
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Utility;


namespace Zenlavo.Model.Validation.Common
{
        public class ChtActsValidator : AbstractDataValidator
        {
                private ChtActs _chtActs;

                public ChtActsValidator( ChtActs chtActs )
                        : base( chtActs )
                {
                        _chtActs = chtActs;
                }

                /// <summary>
                /// Failed rules are added to the list, not thrown. Only the conversion exception
                /// below is caught, so errors from the database queries reach the caller.
                /// </summary>
                public override ValidationResultList Validate( ModelOperation operation )
                {
                        var results = new ValidationResultList( operation, _chtActs );

                        // Insert, Update and Save share the field checks, and Delete runs its own
                        // set. Any other operation returns an empty list, because the base results
                        // are merged only in the Delete branch.
                        if ( Utilities.Inlist( operation,
                                               ModelOperation.Insert,
                                               ModelOperation.Update,
                                               ModelOperation.Save ) )
                        {
                                if ( string.IsNullOrWhiteSpace( _chtActs.ActCode ) )
                                {
                                        results.AddResult( "ActCode", "ActCode cannot be blank" );
                                }

                                // Stays 0 when the code is null, blank or not numeric.
                                // Convert.ToInt32 returns 0 for null and throws for text such as
                                // "ABC", which the empty catch swallows. A blank code therefore
                                // gets the blank message and also the range message whenever 0
                                // lies outside the range.
                                var actCode = 0;

                                try
                                {
                                        actCode = Convert.ToInt32( _chtActs.ActCode );
                                }
                                catch ( Exception )
                                {
                                }

                                // Both ends are inclusive. If the range were 1000 to 9999, "1000"
                                // would pass and "999" would fail.
                                if ( actCode < GLParams.BeginRange || actCode > GLParams.EndRange )
                                {
                                        results.AddResult( "ActCode", "Account Code must be between " + GLParams.BeginRange + " AND " + GLParams.EndRange );
                                }

                                using ( var cmd = DbLogon.SqlCommand )
                                {
                                        // Excluding the record's own SeqNum lets an update keep
                                        // its code. For record 5 holding "1010", only other rows
                                        // with "1010" are counted, so any count above zero means
                                        // another account already uses it. The parameter carries
                                        // the raw ActCode text, not the converted number.
                                        cmd.CommandText = "Select Count(*) From ChtActs Where [ActCode] = @ActCode and SeqNum != @SeqNum";
                                        SqlHelper.AddWithValue( cmd, "@ActCode", _chtActs.ActCode );
                                        SqlHelper.AddWithValue( cmd, "@SeqNum", _chtActs.SeqNum );
                                        // Count(*) comes back as a boxed int, which this cast
                                        // unboxes.
                                        if ( ( int ) cmd.ExecuteScalar() != 0 )
                                        {
                                                results.AddResult( "ActCode", "Account Code " + _chtActs.ActCode + " already in the system." );
                                        }
                                }

                                if ( string.IsNullOrWhiteSpace( _chtActs.ActName ) )
                                {
                                        results.AddResult( "ActName", "Account Name cannot be blank" );
                                }

                                using ( var cmd = DbLogon.SqlCommand )
                                {
                                        cmd.CommandText = "Select Count(*) From ChtActs Where [ActName] = @ActName AND [SeqNum] <> @SeqNum";
                                        SqlHelper.AddWithValue( cmd, "@ActName", _chtActs.ActName );
                                        SqlHelper.AddWithValue( cmd, "@SeqNum", _chtActs.SeqNum );
                                        if ( SqlHelper.ExecuteScalar( cmd, 0 ) != 0 )
                                        {
                                                results.AddResult( "ActName", "Account Name already in system" );
                                        }
                                }

                                // A non-blank SubstCode marks a standard account, and such a
                                // record may not be set inactive. Records without one are not
                                // limited by this rule.
                                if ( !string.IsNullOrWhiteSpace( _chtActs.SubstCode ) && !_chtActs.Active )
                                {
                                        results.AddResult( "SubstCode", "Standard Account Codes can not be inactive." );
                                }
                        }
                        else if ( operation == ModelOperation.Delete )
                        {
                                // One command serves every Delete query. Changing CommandText
                                // keeps the parameters already added, so @ActCode, added once, is
                                // used by each query below.
                                using ( var cmd = DbLogon.SqlCommand )
                                {
                                        SqlHelper.AddWithValue( cmd, "@ActCode", _chtActs.ActCode );

                                        //-- Account Code should not delete if it is used in  Journal  
                                        cmd.CommandText = "Select Count(*) From Journal Where [Act_Code]=@ActCode";

                                        if ( SqlHelper.ExecuteScalar( cmd, 0 ) != 0 )
                                        {
                                                results.AddResult( "ActCode", "Account Code already exists in Journal table." );
                                        }

                                        //-- Account Code should not delete if it is used in  Receipt  
                                        cmd.CommandText = "Select Count(*) From Receipt Where [Disc_Act]=@ActCode";

                                        if ( SqlHelper.ExecuteScalar( cmd, 0 ) != 0 )
                                        {
                                                results.AddResult( "ActCode", "Account Code already exists in Receipt table." );
                                        }

                                        //-- Account Code should not delete if it is used in  PayHistDetail_Earnings  
                                        cmd.CommandText = "Select Count(*) From rfv_PayhistDetail_Earnings Where [Act]=@ActCode";

                                        if ( SqlHelper.ExecuteScalar( cmd, 0 ) != 0 )
                                        {
                                                results.AddResult( "ActCode", "Account Code already exists in PayHistDetail_Earnings table." );
                                        }


                                        //-- Account Code should not delete if it is used in  PayHistDetail_MiscEarning

                                        cmd.CommandText = "Select Count(*) From rfv_PayhistDetail_MiscEarnings  Where [Act]=@ActCode";

                                        if ( SqlHelper.ExecuteScalar( cmd, 0 ) != 0 )
                                        {
                                                results.AddResult( "ActCode", "Account Code already exists in rfv_PayHistDetail_MiscEarnings table." );
                                        }

                                        //-- Account Code Should not delete  if This is used as a checking account
                                        cmd.CommandText = "Select Count(*) From sys.[Tables] Where [Name]=@CKActCode";
                                        // A checking account is recognised by a table named "CK"
                                        // plus the code. For code "1010", a table "CK1010" in
                                        // sys.Tables blocks the delete. This parameter stays on
                                        // the command for the next query, which does not reference
                                        // it.
                                        SqlHelper.AddWithValue( cmd, "@CKActCode", "CK" + _chtActs.ActCode );
                                        if ( SqlHelper.ExecuteScalar( cmd, 0 ) != 0 )
                                        {
                                                results.AddResult( "ActCode", "Account Code is used as a checking account." );
                                        }

                                        //-- Account Code should not delete  if This is a standard code
                                        cmd.CommandText = "Select Count(*) From [ChtActs] Where [ActCode]=@ActCode and SubstCode != ''";
                                        if ( SqlHelper.ExecuteScalar( cmd, 0 ) != 0 )
                                        {
                                                results.AddResult( "ActCode", "Account Code is a standard code." );
                                        }
                                }

                                // Base results are merged only here, so for Insert, Update and
                                // Save the list holds just the checks above.
                                results.AddResults( base.Validate( operation ) );
                        }

                        return results;
                }
        }
}
