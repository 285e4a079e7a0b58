/*
 * Converts Margins values for the designer and property grid. A "left; top; right; bottom" string
 * parses into a new Margins. A Margins formats back to that string, or to an InstanceDescriptor
 * naming its four-int constructor for code generation. Edits to the expandable sub-properties
 * rebuild a whole instance through CreateInstance. The string ConvertTo writes reads back through
 * ConvertFrom, since int.Parse accepts the space after each semicolon.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Collections;

namespace Talterex.WinForms.Common.Design
{
	#region MarginsConverter class

	/// <summary>
	/// Serializes Margins object
	/// </summary>
	public class MarginsConverter : ExpandableObjectConverter
	{
		//Standard In-Place Type Convertor constructor.
		public MarginsConverter() : base()
		{
		}

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) 
		{
			// Supporting InstanceDescriptor lets designer serialization emit a constructor call,
			// which ConvertTo below builds.
			if (destinationType==typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
				return true;

			return base.CanConvertTo(context, destinationType);
		}

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			if (sourceType == typeof(string))
				return true;

			return base.CanConvertFrom(context, sourceType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			if (value is string) 
			{
				try
				{
					string displayString = (string)value;

					// Exactly four fields are required, so "1;2;3" and "1;2;3;4;5" are rejected.
					// An empty field, as in "1;;3;4", fails int.Parse with FormatException and is
					// reported below as a number format error.
					string[] fields = displayString.Split(';');

					if (fields.Length != 4)
					{
						throw new ArgumentException("Invalid input string.", "value");
					}

					// The order is left, top, right, bottom, matching ConvertTo and the
					// constructor it looks up.
					return new Margins(int.Parse(fields[0]), int.Parse(fields[1]), int.Parse(fields[2]), int.Parse(fields[3]));
				} 
				catch (ArgumentNullException)
				{
					throw new ArgumentException("Invalid margins: missed margin number.", "value");
				}
				catch (FormatException)
				{
					throw new ArgumentException("Invalid margins. Number format error.", "value");
				}
				catch (OverflowException)
				{
					throw new ArgumentException("Invalid margins: overflow.", "value");
				}
			} 
			else 
			{
				return base.ConvertFrom(context, culture, value);
			}
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			Margins margins = (Margins)value;

			if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor)) 
			{
				object[] consparam = new object[] { margins.LeftMargin, margins.TopMargin, margins.RightMargin, margins.BottomMargin};

				// The constructor is found by four int parameters, and the values in consparam
				// must follow the same left, top, right, bottom order.
				Type[] param = new Type[] {typeof(int), typeof(int), typeof(int), typeof(int)};
				ConstructorInfo cons = typeof(Margins).GetConstructor(param);
				return new System.ComponentModel.Design.Serialization.InstanceDescriptor(cons, consparam);
			}
			if (destinationType == typeof(string))
			{
				return string.Format("{0}; {1}; {2}; {3}", margins.LeftMargin, margins.TopMargin, margins.RightMargin, margins.BottomMargin);
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}

		public override bool GetCreateInstanceSupported(ITypeDescriptorContext context) 
		{
			// Returning true makes the property grid rebuild the value through CreateInstance
			// whenever one sub-property changes.
			return true;
		}

		public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues) 
		{
			// The dictionary must hold all four property names with boxed int values, which these
			// casts unbox.
			return new Margins((int)propertyValues["LeftMargin"], (int)propertyValues["TopMargin"],
				(int)propertyValues["RightMargin"], (int)propertyValues["BottomMargin"]);
		}
	}

	#endregion
} //Talterex.WinForms.Common.Design
