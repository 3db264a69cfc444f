/*
 * Gets Microsoft identity platform access tokens for a given mailbox address through an MSAL
 * public client application. The static constructor builds that client once, with its authority
 * taken from the email settings, and attaches the file-backed token cache from MSTokenCacheHelper
 * so that sign-ins survive restarts. GetToken looks for a cached account matching the address,
 * tries to get a token silently, and only then falls back to an interactive sign-in; any failure
 * gives null.
 */
using Microsoft.Identity.Client;
using Zenlavo.Communication.MicrosoftSync;
using System;
using System.Threading.Tasks;

namespace Zenlavo.Communication
{
    public static class MSServiceProvider
    {
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(
            typeof(MSServiceProvider).FullName);

        private static String APP = "00000000-0000-0000-0000-000000000000";
        private static IPublicClientApplication MS_CLIENT_APP;
        /// <summary>
        /// If building the client fails, the error is logged and rethrown. Because this is a static
        /// constructor, callers then get a TypeInitializationException, and the class stays
        /// unusable for the rest of the process.
        /// </summary>
        static MSServiceProvider()
        {
            try
            {
                // The authority comes from the email settings; its default, the "common"
                // authority, accepts both work or school accounts and personal Microsoft accounts.
                MS_CLIENT_APP = PublicClientApplicationBuilder.Create(APP)
                .WithAuthority(Database.DbLogon.SystemConfiguration.EmailSettings.SignInAuthority, true)
                .Build();

                MSTokenCacheHelper.EnableSerialization(MS_CLIENT_APP.UserTokenCache);
            }
            catch (Exception exception)
            {
                LOG.Error(exception);
                throw exception;
            }
        }


        public static async Task<MSOauthToken> GetToken(String zenlavoUsername, string[] scope)
        {
            AuthenticationResult authResults = null;
            MSOauthToken ret = null;
            try
            {

                var accounts = await MS_CLIENT_APP.GetAccountsAsync();
                IAccount firstAccount = null;

                // Cached accounts are matched to the trimmed address ignoring case. With no match,
                // firstAccount stays null, silent acquisition then raises MsalUiRequiredException,
                // and the interactive path runs. A null address throws here and is caught by the
                // outer handler, so the result is null.
                var emailAddress = zenlavoUsername.Trim();
                foreach (var account in accounts)
                {
                    if (account.Username.Equals(emailAddress, StringComparison.InvariantCultureIgnoreCase))
                    {
                        firstAccount = account;
                        break;
                    }
                }

                try
                {

                    authResults = await MS_CLIENT_APP.AcquireTokenSilent(scope, firstAccount)
                    .ExecuteAsync();
                }
                catch (MsalUiRequiredException)
                {
                    try
                    {
                        // The interactive prompt lets the user pick an account, pre-selecting
                        // firstAccount when one was found.
                        authResults = await MS_CLIENT_APP.AcquireTokenInteractive(scope)
                            .WithAccount(firstAccount)
                            .WithPrompt(Prompt.SelectAccount)
                            .ExecuteAsync();
                    }
                    catch (MsalException exception)
                    {
                        LOG.Error(exception, "Zenlavo.Endpoints.Oauth.MSOauthToken.Authenticate - Error Trying to Acquire Token Interactively");
                        authResults = null;
                    }
                }
                catch (Exception exception)
                {
                    LOG.Error(exception, "Zenlavo.Endpoints.Oauth.MSOauthToken.Authenticate - Error Getting Token");
                    authResults = null;
                }
            }
            catch (Exception)
            {
                authResults = null;
            }

            // Only a successful silent or interactive acquisition produces a token. Every failure
            // path leaves authResults null, so the caller receives null.
            if (authResults != null)
            {
                ret = new MSOauthToken(0, authResults);
            }
            return ret;
        }

    }
}
