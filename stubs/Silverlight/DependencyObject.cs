// Stand-in for the Silverlight 5 runtime, which does not run here: dependency properties, with
// their values stored per object and the metadata's default until one is set.
using System;
using System.Collections.Generic;

namespace System.Windows
{
    /// <summary>
    /// An object that holds the values of dependency properties
    /// </summary>
    public class DependencyObject
    {
        private readonly Dictionary<DependencyProperty, object> values = new Dictionary<DependencyProperty, object>();

        public object GetValue(DependencyProperty dp)
        {
            object value;
            return values.TryGetValue(dp, out value) ? value : dp.DefaultValue;
        }

        public void SetValue(DependencyProperty dp, object value)
        {
            values[dp] = value;
        }
    }

    /// <summary>
    /// A property whose values a DependencyObject stores
    /// </summary>
    public class DependencyProperty
    {
        private DependencyProperty(object defaultValue)
        {
            DefaultValue = defaultValue;
        }

        internal object DefaultValue { get; private set; }

        public static DependencyProperty Register(string name, Type propertyType, Type ownerType, PropertyMetadata typeMetadata)
        {
            return new DependencyProperty(typeMetadata == null ? null : typeMetadata.DefaultValue);
        }
    }

    /// <summary>
    /// The default value of a dependency property
    /// </summary>
    public class PropertyMetadata
    {
        public PropertyMetadata(object defaultValue)
        {
            DefaultValue = defaultValue;
        }

        public object DefaultValue { get; private set; }
    }
}
