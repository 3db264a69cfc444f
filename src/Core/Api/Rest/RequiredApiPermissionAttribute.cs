/*
 * Marks an API method with a permission that must be switched on for the calling user, and may
 * appear several times on one method. ValidatePermission looks up a boolean setting by the
 * attribute's name on the SiteUser and treats a null user, a missing setting or any error as not
 * permitted.
 */
using System;


namespace Zenlavo.Core.Api.Rest
{
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class RequiredApiPermissionAttribute : Attribute
    {
        private Model.Flags.PosEqu _applicationFlag;
        private string _name;

        public RequiredApiPermissionAttribute(Model.Flags.PosEqu applicationFlag, string name)
        {
            _applicationFlag = applicationFlag;
            _name = name;
        }
        public Model.Flags.PosEqu ApplicationFlag
        {
            get { return _applicationFlag; }
        }
        public string Name
        {
            get { return _name; }
        }
        /// <summary>
        /// Checks the site user's settings to ensure that this API is enabled
        /// </summary>
        /// <param name="siteUser">User whose settings are checked</param>
        /// <returns>Returns true if the API setting is enabled, otherwise false</returns>
        public bool ValidatePermission(SiteUser siteUser)
        {
            bool rv = false;
            try
            {
                if (siteUser != null)
                {
                    // ApplicationFlag plays no part here; only the setting named by Name decides,
                    // defaulting to false when absent.
                    rv = siteUser.GetSetting<bool>(_name, false);
                }
            }
            catch (Exception ex)
            {
                rv = false;
            }
            return rv;
        }

        public override string ToString()
        {
            return _name;
        }
        public override bool Equals(object obj)
        {
            if (obj != null && obj is RequiredApiPermissionAttribute)
            {
                RequiredApiPermissionAttribute attr = obj as RequiredApiPermissionAttribute;
                return attr.ApplicationFlag == _applicationFlag && attr.Name == _name;
            }
            return false;
        }
        public override int GetHashCode()
        {
            // Hashes the flag's text joined with the name, matching Equals, which compares both
            // values.
            return (_applicationFlag.ToString() + _name).GetHashCode();
        }
    }
}
