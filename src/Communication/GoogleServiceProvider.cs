/*
 * Creates Gmail, Calendar and Tasks API clients that share one Google OAuth credential. Each
 * getter first calls GoogleAuthencate, which loads the client secrets from disk and blocks until
 * the authorization broker returns a user credential from its file token store or from a browser
 * sign-in. The getter then builds the service with an optional base address override taken from
 * the email settings. Any failure along the way yields null instead of an exception, and callers
 * treat null as failed authentication.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace Zenlavo.Communication
{
	public static class GoogleServiceProvider
	{
        private static string ApplicationName = "ZENLAVO Google Sync";
        /// <summary>
        /// All three scopes are requested together, so a single stored authorization serves the
        /// Gmail, Calendar and Tasks clients.
        /// </summary>
        static string[] Scopes = { Google.Apis.Calendar.v3.CalendarService.Scope.CalendarEvents,
            Google.Apis.Tasks.v1.TasksService.Scope.Tasks,
            Google.Apis.Gmail.v1.GmailService.Scope.GmailSend};

        /// <summary>
        /// Returns null on any failure, including a missing or unreadable secrets file or a
        /// declined sign-in. The call is synchronous because it waits on .Result.
        /// </summary>
        private static Google.Apis.Auth.OAuth2.UserCredential GoogleAuthencate()
        {
            Google.Apis.Auth.OAuth2.UserCredential credential = null;
            try
            {
                // The client secrets are read from credentials.json in the Zenlavo directory; the
                // user's tokens are kept separately under AppData\GoogleToken.
                String path = Database.DbLogon.ZenlavoDir+ "\\credentials.json";
                String credPath = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "GoogleToken");

                using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read))
                {
                    // Tokens are stored in the FileDataStore under the key "user"; passing true
                    // makes credPath a full folder path. When no usable token is stored there, the
                    // broker asks the user to sign in before this call returns.
                    credential = Google.Apis.Auth.OAuth2.GoogleWebAuthorizationBroker.AuthorizeAsync(Google.Apis.Auth.OAuth2.GoogleClientSecrets.FromStream(stream).Secrets,
                    Scopes,
                    "user",
                    System.Threading.CancellationToken.None,
                    new Google.Apis.Util.Store.FileDataStore(credPath, true)).Result;
                }

            }
            catch (Exception e)
            {
                credential = null;
            }
            return credential;
        }

        /// <summary>
        /// The address a service's requests go to when the GoogleApiUrl setting names one (the
        /// setting followed by the service's base path); null leaves the service's own Google host.
        /// </summary>
        private static string BaseUri(string basePath)
        {
            string url = Database.DbLogon.SystemConfiguration.EmailSettings.GoogleApiUrl;
            return String.IsNullOrEmpty(url) ? null : url + basePath;
        }

        /// <summary>
        /// Authenticates again on each call. Gmail and Tasks pass an empty base path, so an
        /// override address is used exactly as configured.
        /// </summary>
        public static Google.Apis.Gmail.v1.GmailService SendGmailService()
        {
            Google.Apis.Gmail.v1.GmailService service = null;
            Google.Apis.Auth.OAuth2.UserCredential credential = GoogleAuthencate();
           
            try
            {
                if (credential != null)
                {
                    service = new Google.Apis.Gmail.v1.GmailService(new Google.Apis.Services.BaseClientService.Initializer()
                    {
                        HttpClientInitializer = credential,
                        ApplicationName = ApplicationName,
                        BaseUri = BaseUri(""),
                    });
                }
            }
            catch (Exception e)
            {
                service = null;
            }
            return service;
        }

        public static Google.Apis.Calendar.v3.CalendarService GetCalendarService()
		{
            Google.Apis.Calendar.v3.CalendarService service = null;
            Google.Apis.Auth.OAuth2.UserCredential credential = GoogleAuthencate();
            try
            {
                if (credential != null)
                {
                    // Calendar appends "calendar/v3/", so a GoogleApiUrl setting S makes calendar
                    // requests go to S followed by "calendar/v3/".
                    service = new Google.Apis.Calendar.v3.CalendarService(new Google.Apis.Services.BaseClientService.Initializer()
                    {
                        HttpClientInitializer = credential,
                        ApplicationName = ApplicationName,
                        BaseUri = BaseUri("calendar/v3/"),
                    });
                }
            }
            catch (Exception e)
            {
                service = null;
            }
            return service;
        }

        public static Google.Apis.Tasks.v1.TasksService GetTasksService()
        {
            Google.Apis.Tasks.v1.TasksService service = null;
            Google.Apis.Auth.OAuth2.UserCredential credential = GoogleAuthencate();

            try
            {
                if (credential != null)
                {
                    service = new Google.Apis.Tasks.v1.TasksService(new Google.Apis.Services.BaseClientService.Initializer()
                    {
                        HttpClientInitializer = credential,
                        ApplicationName = ApplicationName,
                        BaseUri = BaseUri(""),
                    });
                }
            }
            catch (Exception e)
            {
                service = null;
            }
            return service;
        }
    }
}
