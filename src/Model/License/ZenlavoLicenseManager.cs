using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using System;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Zenlavo.Model.License {
	/// <summary>
	/// ZenlavoLicenseManager class
	/// </summary>
	public static class ZenlavoLicenseManager {
		private static readonly Logger LOG = LogManager.GetLogger( typeof( ZenlavoLicenseManager ).FullName );

		/// <summary>
		/// Validates the license.
		/// </summary>
		/// <param name="application"></param>
		/// <param name="hasGui"></param>
		/// <returns></returns>
		public static bool ValidateApplicationLicense( ILicense application, bool hasGui ) {
			// Stores the resolved date on the application; a null date means unlicensed.
			application.LicenseDate = ValidateApplicationLicense( application.LicensePosConfgNum, application.LicenseName, hasGui );
			return application.LicenseDate != null;
		}

		/// <summary>
		/// Validates the license.
		/// </summary>
		/// <param name="posEqu"></param>
		/// <param name="applicationName"></param>
		/// <param name="hasGui"></param>
		/// <returns></returns>
		public static Date ValidateApplicationLicense( PosEqu posEqu, string applicationName, bool hasGui ) {
			// Reads the encrypted POSConfig line for this slot and splits it on single spaces. Any
			// unreadable or unparsable license returns null, and the message box appears only for
			// callers with a GUI. A slot marked DoNotCheckLicense is always valid as of now.
			Date validDate = null;
			try {
				if ( posEqu != PosEqu.DoNotCheckLicense ) {
					string license = "";
					using ( SqlCommand command = DbLogon.SqlCommand ) {
						command.CommandText = "SELECT [Line_] FROM [dbo].[POSConfig] WITH (NOLOCK) WHERE [seqNo]=@line";
						command.Parameters.AddWithValue( "@line", posEqu );
						license = Utilities.Decrypt( SqlHelper.ExecuteScalar( command, "" ) );
					}
					String[] licenseParts = license.Split( ' ' );
					// A bid pro trial extension is not accepted as a valid license
					if ( posEqu == PosEqu.BidProLicense && licenseParts.Length >= 2 && licenseParts[1] == "TRIALEXT" ) {
						validDate = null;
					} else if ( posEqu == PosEqu.CMLicense ) {
						licenseParts = license.Split( ' ' );
						if ( licenseParts.Length == 3 ) {
							string licenseType = licenseParts[0] + " " + licenseParts[1];
							if ( licenseType == "CM TRIALEXT" ) {
								Date trialExpDate = new Date( licenseParts[licenseParts.Length - 1].Trim() );
								if ( Date.Now < trialExpDate ) {
									validDate = trialExpDate;
								} else {
									validDate = null;
								}
							} else if ( licenseType == "UP REGIS"
								|| licenseType == "COM REGIS"
								|| licenseType == "CM REGIS" ) {
								validDate = new Date( licenseParts[licenseParts.Length - 1].Trim() );
							} else {
								validDate = null;
							}
						}
					} else if ( ( licenseParts.Length >= 2 ) && ( string.Compare( licenseParts[0].Trim(), applicationName, true ) == 0 ) ) {
						// Get the date from the last part of the license.
						validDate = new Date( licenseParts[licenseParts.Length - 1].Trim() );
					} else if ( ( licenseParts.Length == 1 ) && ( string.Compare( licenseParts[0].Trim(), applicationName, true ) == 0 ) ) {
						// This is the new license format used after 20.3.9 update and future versions
						validDate = Date.Now;
					} else {
						validDate = null;
					}
				} else {
					validDate = Date.Now;
				}
			} catch ( Exception e ) {
				LOG.Error( e );
				validDate = null;
			}
			if ( validDate == null ) {
				if ( hasGui ) {
					MessageBox.Show( "A valid license could not be found for this application", "No valid license.",
							MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
				}
			}
			return validDate;
		}

		/// <summary>
		/// Gets the seat count from the POSConfig table for the requested application.
		/// </summary>
		/// <param name="posEqu"></param>
		/// <param name="applicationName"></param>
		/// <returns></returns>
		public static int GetSeatCount( PosEqu posEqu, string applicationName ) {
			int seatCount = 0;
			try {
				// Validates silently first. The seat count is read from the POSConfig row right
				// after the license row. Any failure yields 0 seats.
				if ( ValidateApplicationLicense( posEqu, applicationName, false ) != null ) {
					using ( SqlCommand command = DbLogon.SqlCommand ) {
						command.CommandText = "SELECT [Line_] FROM [dbo].[POSConfig] WITH(NOLOCK) WHERE [seqNo]=@line";
						SqlHelper.AddWithValue( command, "@line", (int)posEqu + 1 );
						seatCount = SqlHelper.ExecuteScalar( command, 0 );
					}
				}
			} catch ( Exception ) {
				seatCount = 0;
			}
			return seatCount;
		}

		/// <summary>
		/// Returns the license key number based on the numbers provided.
		/// </summary>
		/// <param name="a"></param>
		/// <param name="b"></param>
		/// <param name="c"></param>
		/// <returns></returns>
		public static int GetLicenseKeyValue( int a, int b, int c ) {
			// Sums both roots of a·x² + b·x + c. The square roots cancel, so the result is
			// mathematically -b/a whatever c is. Rounding to one decimal absorbs floating error
			// before the cast truncates. Example: a=4, b=-10 gives 2.5, which the cast turns into
			// 2.
			int licenseKey = -999999;
			try {
				// The infamous b^2 - 4ac feature from high school is back! 
				double q = b * b - 4 * a * c;
				// if q is negative, there are no real roots, so use 0
				if ( q < 0 )
					q = 0;
				double root1 = (-1 * b + Math.Sqrt( q )) / (2 * a);
				double root2 = (-1 * b - Math.Sqrt( q )) / (2 * a);
				licenseKey = (int)Math.Round( root1 + root2, 1 );
			} catch ( Exception ) {
				licenseKey = -999999;
			}
			return licenseKey;
		}
	}
}
