/*
 * Runs a callback over every component-model property of a type, passing the property's attribute
 * of a requested type and either its name or its descriptor; two DefaultValueAttribute subclasses
 * accept unsigned integer defaults.
 */
using System;
using System.ComponentModel;

namespace BriraRa.Common.Attributes
{
    public static class LocalizedAttributeHelper
    {
        public static void InitializeKeys<TargetClass, Attribute>(Action<Attribute, String> action)
            where Attribute : class
        {
            InitializeFromDescriptor<TargetClass, Attribute>((Attribute attr, PropertyDescriptor prop) => action(attr, prop.Name));
        }


        public static void InitializeFromDescriptor<TargetClass, Attribute>(Action<Attribute, PropertyDescriptor> action)
            where Attribute : class
        {
            foreach (PropertyDescriptor descriptor in TypeDescriptor.GetProperties(typeof(TargetClass)))
            {
                // The action runs for every property, so att is null where the property has no
                // usable attribute of that type.
                Attribute att = descriptor.Attributes[typeof(Attribute)] as Attribute;
                action(att, descriptor);
            }
        }
    }

    public class UIntDefaultValueAttribute : DefaultValueAttribute
    {
        /// <summary>
        /// Passing the decimal text with its type lets the base convert the default back to UInt32.
        /// </summary>
        public UIntDefaultValueAttribute(UInt32 value) :
            base(typeof(UInt32), value.ToString())
        {
        }
    }

    public class UShortDefaultValueAttribute : DefaultValueAttribute
    {
        public UShortDefaultValueAttribute(UInt16 value) :
            base(typeof(UInt16), value.ToString())
        {
        }
    }
}
