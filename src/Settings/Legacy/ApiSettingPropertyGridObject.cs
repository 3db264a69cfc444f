/*
 * A list of settings is exposed to a Windows Forms PropertyGrid as one dynamic property per
 * setting. ICustomTypeDescriptor.GetProperties builds a DynamicPropertyDescriptor for each entry.
 * The descriptor reads and writes the setting's Value, so every edit in the grid is stored at once
 * through AbstractSetting. Display name, category and description come from the setting. The
 * setting's ConverterType chooses either a drop-down limited to AllowedValues or a modal editor.
 */
using Zenlavo.JsonModel.Converters;
using Zenlavo.Settings.Legacy;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Dynamic;
using System.Linq;
using System.Windows.Forms.Design;

namespace Zenlavo.Settings.Legacy
{
    public class ApiSettingPropertyGridObject : DynamicObject, ICustomTypeDescriptor, INotifyPropertyChanged
    {
        private Dictionary<string, AbstractSetting> _settings;

        /// <summary>
        /// Settings are keyed by Name. A duplicate Name makes Dictionary.Add throw, and a null list
        /// throws when it is enumerated.
        /// </summary>
        public ApiSettingPropertyGridObject(List<AbstractSetting> settings)
        {
            _settings = new Dictionary<string, AbstractSetting>();

            foreach (AbstractSetting setting in settings)
            {
                _settings.Add(setting.Name, setting);
            }
        }

        public PropertyDescriptorCollection GetProperties()
        {
            // The property type is the runtime type of each setting's Value, which is a string in
            // the base getter because that getter never returns null.
            var properties = _settings.Select(pair => new DynamicPropertyDescriptor(this, pair.Key, pair.Value.Value.GetType(), pair.Value)).ToArray();
            return new PropertyDescriptorCollection(properties);
        }

        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            // The attribute filter is ignored, so every setting is always listed.
            return GetProperties();
        }

        public PropertyDescriptor GetDefaultProperty()
        {
            return TypeDescriptor.GetDefaultProperty(this, true);
        }

        public object GetPropertyOwner(PropertyDescriptor pd)
        {
            // All descriptors read and write through this object's dictionary, so the grid object
            // itself owns every property.
            return this;
        }

        public EventDescriptorCollection GetEvents()
        {
            return EventDescriptorCollection.Empty;
        }

        public EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
            return EventDescriptorCollection.Empty;
        }

        public object GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(this, editorBaseType, true);
        }

        public EventDescriptor GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(this, true);
        }

        public TypeConverter GetConverter()
        {
            return TypeDescriptor.GetConverter(this, true);
        }

        public string GetComponentName()
        {
            return null;
        }

        public AttributeCollection GetAttributes()
        {
            return AttributeCollection.Empty;
        }

        public string GetClassName()
        {
            return GetType().Name;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged == null)
                return;

            PropertyChangedEventArgs args = new PropertyChangedEventArgs(propertyName);
            this.PropertyChanged(this, args);
        }

        private void NotifyToRefreshAllProperties()
        {
            // By the INotifyPropertyChanged convention, an empty property name means every
            // property has changed.
            OnPropertyChanged(string.Empty);
        }

        private class DynamicPropertyDescriptor : PropertyDescriptor
        {
            private readonly ApiSettingPropertyGridObject _propertyGridObject;
            private readonly AbstractSetting _propertyObject;
            private readonly Type _propertyType;

            public DynamicPropertyDescriptor(ApiSettingPropertyGridObject propertyGridObject, string propertyName, Type propertyType, AbstractSetting propertyObject)
                : base(propertyName, null)
            {
                _propertyGridObject = propertyGridObject;
                _propertyObject = propertyObject;
                _propertyType = propertyType;

                // Attributes are built here and then assigned to AttributeArray, because the base
                // constructor received none.
                List<Attribute> attributes = new List<Attribute>
                {
                    new DisplayNameAttribute(_propertyObject.DisplayName),
                    new CategoryAttribute(_propertyObject.Group),
                    new DescriptionAttribute(_propertyObject.Description)
                };

                // String settings get a fixed drop-down, List settings get the modal editor, and
                // any other kind is edited as plain text.
                if (_propertyObject.ConverterType == Conveters.String)
                {
                    attributes.Add(new TypeConverterAttribute(typeof(StringListConverter)));
                }
                else if (_propertyObject.ConverterType == Conveters.List)
                {
                    attributes.Add(new EditorAttribute(typeof(UIListEditor), typeof(UITypeEditor)));
                }

                this.AttributeArray = attributes.ToArray();
            }

            public override string Name => base.Name;

            public AbstractSetting GetPropertyObject()
            {
                return _propertyObject;
            }

            public override bool CanResetValue(object component)
            {
                return true;
            }

            public override object GetValue(object component)
            {
                // The setting is looked up by this descriptor's name on every read, so the grid
                // always shows the current stored value.
                return _propertyGridObject._settings[this.Name].Value;
            }

            public override void ResetValue(object component)
            {
                // A reset assigns null, which the Value setter stores as an empty string rather
                // than as DefaultValue.
                _propertyGridObject._settings[this.Name].Value = null;
            }

            public override void SetValue(object component, object value)
            {
                // Any edited value is converted to text and persisted immediately.
                _propertyGridObject._settings[this.Name].Value = value != null ? value.ToString() : "";
            }

            public override bool ShouldSerializeValue(object component)
            {
                // Returning false reports no property as changed from its default.
                return false;
            }

            public override Type ComponentType => typeof(ApiSettingPropertyGridObject);

            public override bool IsReadOnly => false;

            public override Type PropertyType => _propertyType;
        }

        private class StringListConverter : TypeConverter
        {
            public StringListConverter()
            {
            }

            public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
            {
                return true;
            }

            public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
            {
                // Exclusive values restrict the user to picking from AllowedValues, with no free
                // text.
                return true;
            }

            public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
            {
                // The cast assumes this converter is only attached by DynamicPropertyDescriptor;
                // any other descriptor makes the as-cast null and throws here.
                return new StandardValuesCollection(((context.PropertyDescriptor as DynamicPropertyDescriptor).GetPropertyObject().AllowedValues));
            }
        }

        private class UIListEditor : UITypeEditor
        {
            public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
            {
                // Modal style makes the grid show a button that opens an editor dialog.
                return UITypeEditorEditStyle.Modal;
            }

            public override bool GetPaintValueSupported(ITypeDescriptorContext context)
            {
                return false;
            }

            public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
            {
                IWindowsFormsEditorService editorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
                DynamicPropertyDescriptor propertyDescriptor = context.PropertyDescriptor as DynamicPropertyDescriptor;

                return value;
            }
        }
    }
}
