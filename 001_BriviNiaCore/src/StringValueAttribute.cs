/*
 * Attribute that attaches a fixed string to a member; the string is set once and read through
 * Value.
 */
using System;

namespace BriviNia.Core
{
	public class StringValueAttribute : Attribute
	{
		private string _value;

		public StringValueAttribute (string value)
		{
			_value = value;
		}

		public string Value {
			get { return _value; }
		}
	}
}
