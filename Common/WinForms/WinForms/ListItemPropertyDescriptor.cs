/*
 * Presents one collection element as a read-only property whose value is fixed at construction.
 * GetValue ignores the component passed in, and SetValue and ResetValue do nothing, so edits made
 * in a grid never reach the collection.
 */
using System;
using System.ComponentModel;

namespace BriraRa.Common.WinForms.WinForms
{
	public class ListItemPropertyDescriptor : PropertyDescriptor
	{
		private object collection;
		private object key;
		private object value;
		private const int minKeyValueLength = 12;

		/// <summary>
		/// The key must not be null, because its ToString becomes the property name.
		/// </summary>
		public ListItemPropertyDescriptor(object collection, object key, object value) :
			base(key.ToString(), null)
		{
			this.collection = collection;
			this.key = key;
			this.value = value;
		}

		public override AttributeCollection Attributes
		{
			get
			{
				return new AttributeCollection(null);
			}
		}

		public override bool CanResetValue(object component)
		{
			return true;
		}

		public override Type ComponentType
		{
			get
			{
				return collection.GetType();
			}
		}

		public override string DisplayName
		{
			get
			{
				// Integer keys get group separators and are left-padded to 12 characters, so text
				// order matches numeric order. For example, 5 becomes "[           5]", which
				// sorts before "[       1,234]".
				var nullableInteger = key as int?;
				string keyText;
				if (nullableInteger.HasValue)
				{
					keyText = nullableInteger.Value.ToString("N0").PadLeft(minKeyValueLength);
				}
				else
				{
					keyText = key.ToString();
				}
				return string.Format("[{0}]", keyText);
			}
		}

		public override string Description
		{
			get
			{
				return base.Description;
			}
		}

		public override object GetValue(object component)
		{
			return value;
		}

		public override bool IsReadOnly
		{
			get { return true; }
		}

		public override string Name
		{
			get
			{
				return base.Name;
			}
		}

		public override Type PropertyType
		{
			get
			{
				// A null element reports object as its type.
				return value != null ? value.GetType() : typeof(object);
			}
		}

		public override void ResetValue(object component)
		{
		}

		public override bool ShouldSerializeValue(object component)
		{
			return true;
		}

		public override void SetValue(object component, object value)
		{
		}
	}
}
