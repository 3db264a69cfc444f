/*
 * Validates a GL heading. Insert, Update and Save require a heading and a GLConfigFileSeqNum that
 * GLConfig.Get can load. Delete requires an existing GLHead row with the record's SeqNum. The base
 * validator's results are appended for every operation.
 */
using System;
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Utility;


namespace Zenlavo.Model.Validation.Common
{
        public class GLHeadValidator : AbstractDataValidator
        {
                private GLHead _glHead;

                public GLHeadValidator( GLHead glHead ) : base( glHead ) { _glHead = glHead; }

                public override ValidationResultList Validate( ModelOperation operation )
                {
                        var results = new ValidationResultList( operation, _glHead );

                        if ( Utilities.Inlist( operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save ) )
                        {
                                // do valid checks
                                if ( String.IsNullOrEmpty( _glHead.Heading ) )
                                {
                                        results.AddResult( "Heading", "Heading cannot be blank" );
                                }
                                // Any seq num for which GLConfig.Get returns null is rejected, so
                                // each heading must point at a configuration that can be loaded.
                                if ( GLConfig.Get( _glHead.GLConfigFileSeqNum ) == null )
                                {
                                        results.AddResult( "GLConfigFileSeqNum", "GeneralLedgerHeaders must contain a valid GLConfigFileSeqNum" );
                                }
                        }
                        else if ( operation == ModelOperation.Delete )
                        {
                                using ( SqlCommand cmd = DbLogon.SqlCommand )
                                {
                                        cmd.CommandText = "Select Count(*) From [GLHead] Where [SeqNum]  = @SeqNum";
                                        SqlHelper.AddWithValue( cmd, "@SeqNum", _glHead.SeqNum );
                                        // The boxed Count(*) result is unboxed, and zero means the
                                        // heading to delete does not exist.
                                        if ( ( Int32 ) cmd.ExecuteScalar() <= 0 )
                                        {
                                                results.AddResult( "_glHead", "No Header exists with that SeqNum." );
                                        }
                                }
                        }
                        results.AddResults( base.Validate( operation ) );

                        return results;
                }
        }
}
