/*
 * Checks a GL configuration record. Insert, Update and Save need a non-blank CONFIGNAME that no
 * other config uses, and Delete needs a row with the record's SEQNUM to exist. The base
 * validator's results are appended for every operation.
 */
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Utility;


namespace Zenlavo.Model.Validation.Common
{
        public class GLConfigValidator : AbstractDataValidator
        {
                private GLConfig _glConfig;

                public GLConfigValidator( GLConfig glConfig ) : base( glConfig )
                {
                        _glConfig = glConfig;
                }

                public override ValidationResultList Validate( ModelOperation operation )
                {
                        var results = new ValidationResultList( operation, _glConfig );

                        if ( Utilities.Inlist( operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save ) )
                        {
                                // do valid checks
                                if ( string.IsNullOrWhiteSpace( _glConfig.CONFIGNAME ) )
                                {
                                        results.AddResult( "CONFIGNAME", "ConfigurationName cannot be blank" );
                                }

                                using ( var cmd = DbLogon.SqlCommand )
                                {
                                        // Excluding the record's own SeqNum lets an update keep
                                        // its current name. Renaming config 3 to a name already
                                        // held by config 7 gives a count of 1 and the message
                                        // below.
                                        cmd.CommandText = "Select Count(*) From GLConfig Where [CONFIGNAME] = @ConfigName AND [SeqNum] <> @SeqNum";
                                        SqlHelper.AddWithValue( cmd, "@ConfigName", _glConfig.CONFIGNAME );
                                        SqlHelper.AddWithValue( cmd, "@SeqNum", _glConfig.SEQNUM );
                                        if ( SqlHelper.ExecuteScalar( cmd, 0 ) != 0 )
                                        {
                                                results.AddResult( "GLConfig", "ConfigurationName already in the system for a different config." );
                                        }
                                }
                        }
                        else if ( operation == ModelOperation.Delete )
                        {
                                using ( SqlCommand cmd = DbLogon.SqlCommand )
                                {
                                        cmd.CommandText = "Select Count(*) From [GLConfig] Where [SeqNum]  = @SeqNum";
                                        SqlHelper.AddWithValue( cmd, "@SeqNum", _glConfig.SEQNUM );
                                        // Count(*) arrives as a boxed int. A value below 1 means
                                        // the SEQNUM being deleted matches no row.
                                        if ( ( int ) cmd.ExecuteScalar() < 1 )
                                        {
                                                results.AddResult( "_glConfig", "No Config exists with that SeqNum." );
                                        }
                                }
                        }
                        results.AddResults( base.Validate( operation ) );

                        return results;
                }
        }
}
