/*
 * Validates a GLHAct record. Insert, Update and Save need a non-blank ActCode whose converted
 * value lies within the inclusive GLParams range, and Delete needs an existing GLHAct row with the
 * record's SeqNum. The base validator's results are appended for every operation.
 */
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Utility;


namespace Zenlavo.Model.Validation.Common
{
        public class GLHActValidator : AbstractDataValidator
        {
                private GLHAct _glhAct;

                public GLHActValidator( GLHAct glhAct ) : base( glhAct ) { _glhAct = glhAct; }

                public override ValidationResultList Validate( ModelOperation operation )
                {
                        var results = new ValidationResultList( operation, _glhAct );

                        if ( Utilities.Inlist( operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save ) )
                        {
                                // do valid checks
                                if ( string.IsNullOrWhiteSpace( _glhAct.ActCode ) )
                                {
                                        results.AddResult( "ActCode", "ActCode cannot be blank" );
                                }

                                // Converted through Utilities.ConvertType and then tested against
                                // both inclusive ends of the range. Unlike the chart-of-accounts
                                // check, no query tests this code for uniqueness.
                                int actCode = Utilities.ConvertType( _glhAct.ActCode, 0 );
                                if ( actCode < GLParams.BeginRange || actCode > GLParams.EndRange )
                                {
                                        results.AddResult( "ActCode", "Account Code must be between " + GLParams.BeginRange + " AND " + GLParams.EndRange );
                                }

                        }
                        else if ( operation == ModelOperation.Delete )
                        {
                                using ( SqlCommand cmd = DbLogon.SqlCommand )
                                {
                                        cmd.CommandText = "Select Count(*) From [GLHAct] Where [SeqNum]  = @SeqNum";
                                        SqlHelper.AddWithValue( cmd, "@SeqNum", _glhAct.SeqNum );
                                        // A zero count means no GLHAct row exists under that
                                        // SeqNum, so there is nothing to delete.
                                        if ( SqlHelper.ExecuteScalar( cmd, 0 ) == 0 )
                                        {
                                                results.AddResult( "GLHAct", "No GLHAct exists with that SeqNum." );
                                        }
                                }
                        }
                        results.AddResults( base.Validate( operation ) );

                        return results;
                }
        }
}
