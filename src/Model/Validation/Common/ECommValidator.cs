/*
 * Requires an EComm record to name at least one transfer server, FTP through Server or SFTP
 * through SFTP_ServerName. For each named server it demands the full set of credentials, port and
 * paths, and it also requires a supplier name. If both servers are named, both sets are checked.
 * The base validator's results are appended for every operation.
 */
using Zenlavo.Utility;
using Zenlavo.Model.Common;


namespace Zenlavo.Model.Validation.Common
{
        public class ECommValidator : AbstractDataValidator
        {
                private EComm _ecomm;

                public ECommValidator( EComm ecomm )
                        : base( ecomm )
                {
                        _ecomm = ecomm;
                }

                public override ValidationResultList Validate( ModelOperation operation )
                {
                        var results = new ValidationResultList( operation, _ecomm );

                        if ( Utilities.Inlist( operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save ) )
                        {
                                // RequiredServer is reported only when neither server is named,
                                // and the per-server checks are skipped in that case.
                                if ( string.IsNullOrWhiteSpace( _ecomm.Server ) && string.IsNullOrWhiteSpace( _ecomm.SFTP_ServerName ) )
                                {
                                        results.AddResult( "RequiredServer", "Either Server or SFTPServerName must be valid" );
                                }
                                else
                                {
                                        if ( !string.IsNullOrWhiteSpace( _ecomm.Server ) )
                                        {
                                                // A port of 0 counts as missing, as does a blank
                                                // user name, password or path. For example, a named
                                                // Server with a blank Password yields one Server
                                                // message listing all required fields, not one
                                                // message per field.
                                                if ( string.IsNullOrWhiteSpace( _ecomm.UserName ) || string.IsNullOrWhiteSpace( _ecomm.Password ) || _ecomm.FTP_Port == 0
                                                     || string.IsNullOrWhiteSpace( _ecomm.DownloadPath ) || string.IsNullOrWhiteSpace( _ecomm.UploadPath ) )
                                                {
                                                        results.AddResult( "Server", "Server credentials required (UserName, Password, FtpPort, DownloadPath and UploadPath)" );
                                                }
                                        }

                                        if ( !string.IsNullOrWhiteSpace( _ecomm.SFTP_ServerName ) )
                                        {
                                                if ( string.IsNullOrWhiteSpace( _ecomm.SFTP_UserName ) || string.IsNullOrWhiteSpace( _ecomm.SFTP_Password ) || _ecomm.SFTP_Port == 0
                                                     || string.IsNullOrWhiteSpace( _ecomm.SFTP_DownloadPath ) || string.IsNullOrWhiteSpace( _ecomm.SFTP_UploadPath ) )
                                                {
                                                        results.AddResult( "SFTP_ServerName", "SFTP Server credentials required (SFTPUserName, SFTPPassword, SFTPPort, SFTPDownloadPath and SFTPUploadPath)" );
                                                }
                                        }
                                }

                                // Only blankness of Supp_Name is checked, and it is reported under
                                // the "Supplier" key.
                                if ( string.IsNullOrWhiteSpace( _ecomm.Supp_Name ) )
                                {
                                        results.AddResult( "Supplier", "Invalid supplier" );
                                }
                        }
                        results.AddResults( base.Validate( operation ) );

                        return results;
                }
        }
}
