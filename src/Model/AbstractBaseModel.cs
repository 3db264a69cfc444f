/*
 * Base class for models that reads or restores a property's value through its underscore-prefixed
 * backing field, normalizes strings for SQL, and supplies default friendly-name overrides and a
 * default validator. GetBackingFieldValue and the one-argument RevertValue derive the field name
 * with GetBackingFieldName and look the field up by reflection on the runtime type. RevertValue
 * then pushes the field's value back through the property's setter. Every reflection path catches
 * exceptions and falls back to the supplied default or to false. Save, Delete, Refresh,
 * ExistsInDatabase and IsInsert are abstract and left to subclasses.
 */
using System;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using Zenlavo.Utility;
using Zenlavo.Model.Validation;

namespace Zenlavo.Model
{
    public abstract class AbstractBaseModel : IModel, IValidationMessageInfoProvider
    {
        
        protected AbstractBaseModel()
        {

        }

        public abstract bool ExistsInDatabase { get; }
        public abstract bool IsInsert { get; }
       
        /// <summary>
        /// Prefixes an underscore and lower-cases only the first character, so "FirstName" becomes
        /// "_firstName". An empty name throws IndexOutOfRangeException and a null name throws
        /// NullReferenceException; both callers catch these.
        /// </summary>
        private string GetBackingFieldName(string propertyName)
        {
            return "_" + Char.ToLower(propertyName[0]) + propertyName.Substring(1);
        }
        /// <summary>
        /// For simple models. Get the last value of the property from the object instantiation time
        /// that has also been validated and used for this model.
        /// Subclasses with specialized handling (e.g. prerequisite tests) must handle this for themselves.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        public virtual T GetBackingFieldValue<T>(string propertyName, T defaultValue)
        {
            T results = defaultValue;
            try
            {
                string backingFieldName = GetBackingFieldName(propertyName);
                // GetType() returns the runtime subclass, and with Instance and NonPublic, private
                // fields declared on a base class of that type are not returned, so the default is
                // used for them; IgnoreCase also lets "_FirstName" match.
                FieldInfo fieldInfo = GetType().GetField(backingFieldName, BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.NonPublic);
                if (fieldInfo != null)
                {
                    // Conversion to T is handed to Utilities.ConvertType, with defaultValue passed
                    // along as its fallback.
                    results = Utility.Utilities.ConvertType<T>(fieldInfo.GetValue(this), defaultValue);
                }
            }
            catch (Exception exception)
            {
                results = defaultValue;
            }
            return results;
        }
        /// <summary>
        /// For the given property name. Call prerequisites.
        /// </summary>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        public bool RevertValue(string propertyName)
        {
            bool results = false;
            try
            {
                string backingFieldName = GetBackingFieldName(propertyName);
                FieldInfo fieldInfo = GetType().GetField(backingFieldName, BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.NonPublic);
                if (fieldInfo != null)
                {
                    object value = fieldInfo.GetValue(this);
                    // The property may be non-public, and GetSetMethod(true) below also accepts a
                    // private setter, so properties whose setters callers cannot reach can still
                    // be reverted.
                    PropertyInfo propertyInfo = GetType().GetProperty(propertyName, BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                    if (propertyInfo != null)
                    {
                        MethodInfo setMethod = propertyInfo.GetSetMethod(true);
                        if (setMethod != null)
                        {
                            // The value goes through the setter rather than straight into the
                            // field, so the setter's own logic runs again. If the setter throws,
                            // the exception arrives wrapped in TargetInvocationException and the
                            // method returns false.
                            setMethod.Invoke(this, new object[] { value });
                            results = true;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                results = false;
            }
            return results;

        }
        /// <summary>
        /// For the given property name. Call prerequisites.
        /// </summary>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        public bool RevertValue(string propertyName, string backingFieldName)
        {
            bool results = false;
            try
            {
                FieldInfo fieldInfo = GetType().GetField(backingFieldName, BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.NonPublic);
                if (fieldInfo != null)
                {
                    object value = fieldInfo.GetValue(this);
                    PropertyInfo propertyInfo = GetType().GetProperty(propertyName, BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                    if (propertyInfo != null)
                    {
                        MethodInfo setMethod = propertyInfo.GetSetMethod(true);
                        if (setMethod != null)
                        {
                            setMethod.Invoke(this, new object[] { value });
                            results = true;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                results = false;
            }
            return results;
        }

        /// <summary>
        /// A null value becomes null when allowNull is set and an empty string otherwise. A
        /// non-null value is optionally upper-cased with the current culture before
        /// Utilities.EvalStringIgnoreTab processes it.
        /// </summary>
        public static string EvalSqlString (bool allowNull, bool forceUpperCase, string value)
        {
            string results;
            if (value == null)
            {
                results = allowNull ? null : "";

            }
            else if (forceUpperCase) results = Utilities.EvalStringIgnoreTab(value.ToUpper());
            else results = Utilities.EvalStringIgnoreTab(value);

            return results;
            
        }

        /// <summary>
        /// Both override properties return null here unless a subclass overrides them.
        /// </summary>
        public virtual string FriendlyNameOverride
        {
            get { return null; }
        }

        public virtual string FriendlyIdentityOverride
        {
            get { return null; }
        }


        public abstract string DefaultFriendlyName { get; }

        public abstract string DefaultFriendlyIdentity { get; }

        public abstract OperationResponseList Save(bool skipValidation);

        public abstract OperationResponseList Delete(bool skipValidation);
        
        public abstract bool Refresh();

        /// <summary>
        /// Returns a NullDataValidator bound to this model unless a subclass supplies its own
        /// validator.
        /// </summary>
        public virtual IDataValidator GetDataValidator()
        {
            return new NullDataValidator(this);
        }

        #region Validation Code
        #endregion
    }
}
