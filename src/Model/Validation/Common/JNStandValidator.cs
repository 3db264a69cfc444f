/*
 * Validates a standing journal entry on Insert, Update and Save. An entry that has never posted,
 * meaning LastPostedDate is null, must have a start date that is not in a closed accounting
 * period. Every entry must name an existing, active store and an existing, active
 * chart-of-accounts code. It also needs a comment, an operator ID and a non-zero debit or credit.
 * The base validator's results are appended for every operation.
 */
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Utility;


namespace Zenlavo.Model.Validation.Common
{
        public class JNStandValidator : AbstractDataValidator
        {
                private JNStand _jnstand;

                public JNStandValidator( JNStand jnstand ) : base( jnstand ) { _jnstand = jnstand; }

                public override ValidationResultList Validate( ModelOperation operation )
                {
                        var results = new ValidationResultList( operation, _jnstand );

                        if ( Utilities.Inlist( operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save ) )
                        {
                                // do valid checks
                                if ( _jnstand.LastPostedDate == null )
                                {
                                        if ( _jnstand.StartDate == null )
                                        {
                                                results.AddResult( "StartDate", "Please Provide a Start Date for Posting to Begin" );
                                        }

                                        if ( DbLogon.SystemConfiguration.AccountingSettings.PeriodClosed( _jnstand.StartDate ) )
                                        {
                                                results.AddResult( "StartDate", "Start Date Cannot Be In A Closed Period" );
                                        }
                                }

                                // A null store means the store number is unknown. An existing but
                                // inactive store gets its own message.
                                var store = Store.GetByStoreNumber( _jnstand.Store_Loc );

                                if ( store == null )
                                {
                                        results.AddResult( "Store_Loc", "Store does not exist" );
                                }
                                else if ( store.InActive )
                                {
                                        results.AddResult( "Store_Loc", "Store is not active" );
                                }

                                if ( string.IsNullOrWhiteSpace( _jnstand.Act_Code ) )
                                {
                                        results.AddResult( "Act_Code", "Account code Field Required" );
                                }
                                else
                                {
                                        // The code is looked up only when it is non-blank. A
                                        // missing account and an inactive account get different
                                        // messages.
                                        var acctCodeInfo = AccountCode.Get( _jnstand.Act_Code, false );
                                        if ( acctCodeInfo == null )
                                        {
                                                results.AddResult( "Act_Code", "Account code does not exist in chart of accounts" );
                                        }
                                        else if ( !acctCodeInfo.Active )
                                        {
                                                results.AddResult( "Act_Code", "Account code is not active" );
                                        }
                                }
                                if ( string.IsNullOrWhiteSpace( _jnstand.Comment ) )
                                {
                                        results.AddResult( "Comment", "Comment Field Required" );
                                }
                                if ( string.IsNullOrWhiteSpace( _jnstand.Op_ID ) )
                                {
                                        results.AddResult( "Op_ID", "OperatorID Field Required" );
                                }
                                // Fails only when both are zero. Debit 0 with Credit 125.50
                                // passes, and so does a line with both values non-zero.
                                if ( _jnstand.Debit == 0 && _jnstand.Credit == 0 )
                                {
                                        results.AddResult( "Debit", "Debit and Credit cannot both equal zero" );
                                }
                        }

                        results.AddResults( base.Validate( operation ) );

                        return results;
                }
        }
}
