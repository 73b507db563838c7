/*
 * Lets a property grid expand a list or dictionary into one read-only row per element. Each row is
 * a ListItemPropertyDescriptor keyed by list index or dictionary key and holds the element value
 * captured at expansion time. Any other object falls back to standard expandable-object behaviour.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace BriraRa.Common.WinForms.WinForms
{
	public class ExpandableCollectionObjectConverter : ExpandableObjectConverter
	{
		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
		{
			var list = value as IList;
			if (list != null)
			{
				// The attributes filter is ignored for collections, so every element gets a row.
				var properties = new PropertyDescriptorCollection(null);
				for (int i = 0; i < list.Count; i++)
				{
					var listItemPropertyDescriptor = new ListItemPropertyDescriptor(list, i, list[i]);
					properties.Add(listItemPropertyDescriptor);
				}
				return properties;
			}
			
			var dictionary = value as IDictionary;
			if (dictionary != null)
			{
				var properties = new PropertyDescriptorCollection(null);
				foreach (DictionaryEntry de in dictionary)
				{
					var listItemPropertyDescriptor = new ListItemPropertyDescriptor(dictionary, de.Key, de.Value);
					properties.Add(listItemPropertyDescriptor);
				}
				return properties;
			}

			return base.GetProperties(context, value, attributes);
		}
	}
}
