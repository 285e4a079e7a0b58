using System;
using System.ComponentModel;
using System.Collections;
using System.Xml.Serialization;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Drawing;
using System.Text;


namespace Talterex.WinForms.Common
{
	/// <summary>
	/// Provides a set of functions for objects serialization
	/// This class cannot be inherited.
	/// </summary>
	public sealed class SerializationSupport
	{
		/// <summary>
		/// Prevents a default instance of the SerializationSupport class from being created.
		/// </summary>
		private SerializationSupport()
		{
		}

		/// <summary>
		/// Gets the property default value.
		/// </summary>
		/// <param name="pi">The Property to be processed</param>
		/// <returns>The default value of the porperty.
		/// Returns NULL if the value for DefaultValueAttribute was not instantiated.</returns>
		public static object GetPropertyDefaultValue(PropertyInfo pi)
		{
			// Only the first DefaultValueAttribute found is used; inherited attributes are
			// included because of the true argument.
			foreach(object attribute in pi.GetCustomAttributes(true))
				if (attribute is DefaultValueAttribute)
					return ((DefaultValueAttribute)attribute).Value;
			// Null here is the same as a declared default of null, so a caller cannot tell the two
			// apart.
			return null;
		}

		/// <summary>
		/// Checks if 2 serialization Infos are different.
		/// </summary>
		/// <param name="info1">Source Serialization Info</param>
		/// <param name="info2">Destination Serialization Info</param>
		/// <returns>true if the infos differ.</returns>
		public static bool CheckSerializationDataDifferent(SerializationInfo info1, SerializationInfo info2)
		{
			// Null infos are equal to each other, and a single null info differs from any other
			// info.
			bool identical = true;
			if (info1 == null && info2 == null)
				return false;
			if (info1 == null || info2 == null)
				return true;
			// Members are matched by name, so differing counts decide the result without looking
			// at the values.
			if (info1.MemberCount != info2.MemberCount)
				identical = false;
			else
			{
				SerializationInfoEnumerator enumerator = info1.GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						// A name that is missing from info2 makes GetValue throw, and the catch
						// below counts that as a difference.
						if (!object.Equals(enumerator.Value, info2.GetValue(enumerator.Name, typeof(System.Object))))
						{
							identical = false;
							break;
						}
					}
				}
				catch
				{
					identical = false;
				}
			}
			// The method returns true when the infos differ, so the flag is inverted here.
			return !identical;
		}

		/// <summary>
		/// Checks if the property should be serialized
		/// </summary>
		/// <param name="propertyInfo">Property information.</param>
		/// <param name="obj">Value to compare</param>
		/// <param name="considerDefaultAttribute">Do we test against default attribute.</param>
		/// <returns>true if the property should be serialized.</returns>
		public static bool CheckPropertyShouldBeSerialized(PropertyInfo propertyInfo, object obj, bool considerDefaultAttribute)
		{
			// Read-only and write-only properties and indexers are never serialized, because they
			// could not be applied back.
			bool serialize = propertyInfo.CanRead && propertyInfo.CanWrite && propertyInfo.GetIndexParameters().Length == 0;
			if (serialize)
				foreach(object attribute in propertyInfo.GetCustomAttributes(true))
				{
					// XmlIgnoreAttribute wins over any other attribute and stops the scan at once.
					if (attribute is XmlIgnoreAttribute)
					{
						serialize = false;
						break;
					}
					if (attribute is DefaultValueAttribute)
					{
						// With the default check off, the DefaultValueAttribute is ignored and
						// serialize keeps its value from CanRead and CanWrite.
						if (considerDefaultAttribute)
						{
							object defaultValue = ((DefaultValueAttribute)attribute).Value;
							// A null default means only a non-null value is written, so a null
							// property is skipped.
							if (defaultValue == null)
							{
								// set to true or false...
								serialize = obj != null;
							}
							else
								serialize = !defaultValue.Equals(obj);
						}
					}
				}
			return serialize;
		}

		/// <summary>
		/// Generates the object from the serialization Info based on object Properties
		/// </summary>
		/// <param name="objectToSerialize">Target object to be serialized.</param>
		/// <param name="info">Serialized object.</param>
		/// <param name="suppressInheritedFields">Do we serialize inherited fields?.</param>
		/// <param name="skipPropertiesWithDefaultValues">Don't serialize properties whose values are default.</param>
		public static void GenerateObjectDataByProperties(object objectToSerialize, SerializationInfo info, 
			bool suppressInheritedFields, bool skipPropertiesWithDefaultValues)
		{
			StringBuilder errorMessage = new StringBuilder(1024);
			Type classType = objectToSerialize.GetType();
			PropertyInfo[] properties = classType.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			foreach(PropertyInfo pi in properties)
			{
				// Properties that are not both readable and writable, and indexers, are read as null,
				// and CheckPropertyShouldBeSerialized then rejects them anyway.
				object obj = (pi.CanRead && pi.CanWrite && pi.GetIndexParameters().Length == 0)?pi.GetValue(objectToSerialize, null):null;
				bool serialize = CheckPropertyShouldBeSerialized(pi, obj, skipPropertiesWithDefaultValues);
				// With suppressInheritedFields set, only properties declared by the runtime type
				// itself are written.
				if (serialize && 
					(!suppressInheritedFields || (classType == pi.DeclaringType))) // field is from base class
				{
					String name = pi.Name;
					if (obj != null)
					{
						// The runtime type is tested, not the declared one, so a Bitmap held in an
						// Image property still goes through ImageToString.
						Type propertyType = obj.GetType();
						// Handle Type exceptions - those that do not support type converters - 
						if ((propertyType == typeof(Font)) || (propertyType == typeof(Size)))
						{
							TypeConverter converter = TypeDescriptor.GetConverter(propertyType);
							// Font and Size are stored as converter strings, and
							// ApplySerializationInfoToObjectByProperties parses them back the same
							// way.
							obj = converter.ConvertTo(obj, typeof(string));
						}
						else if (obj is Image)
							obj = ImageToString((Image)obj);
					}
					try
					{
						// Failures are collected rather than thrown, so every property is tried
						// and one exception reports them all.
						info.AddValue(name, obj);
					}
					catch(Exception e)
					{
						errorMessage.AppendFormat("Error serializing the property {0}. The error message: {1}\n",
							pi.DeclaringType.ToString(),
							e.Message);
					}
				}
			}

			// The whole batch is reported together, after all the values that could be added have
			// already gone into info.
			if (errorMessage.Length > 0)
				throw new System.Runtime.Serialization.SerializationException(errorMessage.ToString());
		}


		/// <summary>
		/// Applies the serialized Info to the corresponding object's properties.
		/// </summary>
		/// <param name="targetObject">Target object for the serialization.</param>
		/// <param name="info">Serialization Info.</param>
		/// <param name="suppressInheritedFields">Specifies whether inherited fields should be suppressed.</param>
		public static void ApplySerializationInfoToObjectByProperties(object targetObject, SerializationInfo info, bool suppressInheritedFields)
		{
			StringBuilder errorMessage = new StringBuilder(1024);
			Type classType = targetObject.GetType();
			PropertyInfo[] properties = classType.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			// convert properties to a list
			Hashtable list = new Hashtable();
			// Property names are the lookup keys, so the last property seen wins when a name is
			// hidden by a derived class.
			foreach(PropertyInfo pi in properties)
				list[pi.Name] = pi;

			// now iterate over serialization info data...
			SerializationInfoEnumerator enumInfo = info.GetEnumerator();
			while (enumInfo.MoveNext())
			{
				// Entries that have no matching property are recorded as errors, but the remaining
				// entries are still applied.
				PropertyInfo pi = (PropertyInfo)list[enumInfo.Name];
				if (pi != null)
				{
					// set the correct value from the info...
					object obj = null;
					Type propertyType = pi.PropertyType;
					try
					{
						// Handle Type exceptions - those that do not support type converters - 
						if ((propertyType == typeof(Font)) || (propertyType == typeof(Size)))
						{
							// A null string leaves obj null, and null is then assigned to the
							// property.
							String typeValue = (String)info.GetValue(enumInfo.Name, typeof(String));
							if (typeValue != null)
							{
								TypeConverter converter = TypeDescriptor.GetConverter(propertyType);
								obj = converter.ConvertFrom(typeValue);
							}
						}
						else
							if (typeof(System.Drawing.Image).IsAssignableFrom(propertyType))
						{
							String typeValue = (String)info.GetValue(enumInfo.Name, typeof(String));
							obj = StringToImage(typeValue);
						}
						else
						{
							// A null, or a value stored as the property's own type, such as an int,
							// bool or enum, is set as it is; any other goes through the type's
							// converter.
							TypeConverter converter = TypeDescriptor.GetConverter(propertyType);
							obj = (enumInfo.Value == null || propertyType.IsInstanceOfType(enumInfo.Value)) ? enumInfo.Value : converter.ConvertFrom(enumInfo.Value);
						}
						pi.SetValue(targetObject, obj, null);
					}
					catch (Exception e)
					{
						errorMessage.AppendFormat("Error deserializing the property {0}. The error message is {1}\n",
							enumInfo.Name,
							e.Message);
					}
				}
				else
				{
					// value does not exist - record
					errorMessage.AppendFormat("Failed to apply property {0} to an object {1} - the property does not exist in the object\n",
						enumInfo.Name,
						classType);
				}
			}
			if(errorMessage.Length > 0)
				throw new SerializationException(errorMessage.ToString());
		}

		/// <summary>
		/// Serializes a string into an Image object.
		/// </summary>
		/// <param name="serializedImage">Serialized string to load the image from.</param>
		/// <returns>An image object.</returns>
		public static Image StringToImage(string serializedImage)
		{
			Image img = null;
			if (serializedImage != null)
			{
				// The stream is left open, because an image made by Image.FromStream reads from it
				// for as long as the image lives.
				MemoryStream ms = new MemoryStream(Convert.FromBase64String(serializedImage));
				img = Image.FromStream(ms);
			}
			return img;
		}

		/// <summary>
		/// Converts an image to a string.
		/// </summary>
		/// <param name="image">Image to be converted to string.</param>
		/// <returns>String converted from the image's data.</returns>
		public static string ImageToString(Image image)
		{
			string b = null;
			// The cast to object makes this a reference check that no == operator on Image can
			// change.
			if((System.Object)image != null)
			{
				MemoryStream ms = new MemoryStream();
				// Every image is stored as PNG, whatever format it was loaded from.
				image.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
				b = Convert.ToBase64String(ms.ToArray());
				ms.Close();
			}
			return b;
		}

		/// <summary>
		/// Serializes a string into an Icon object.
		/// </summary>
		/// <param name="serializedIcon">The serialized icon.</param>
		/// <returns>Icon for the string.</returns>
		public static Icon StringToIcon(string serializedIcon)
		{
			Icon icon = null;
			if (serializedIcon != null)
			{
				MemoryStream ms = new MemoryStream(Convert.FromBase64String(serializedIcon));
				icon = new Icon(ms);
				ms.Close();
			}
			return icon;
		}

		///<summary>
		/// Converts an icon to a string.
		///</summary>
		/// <param name="icon">The icon to be converted.</param>
		/// <returns>String converted from the icon's data.</returns>
		public static string IconToString(Icon icon)
		{
			string b = null;
			if((System.Object)icon != null)
			{
				MemoryStream ms = new MemoryStream();
				icon.Save(ms);
				b = Convert.ToBase64String(ms.ToArray());
				ms.Close();
			}
			return b;
		}

		/// <summary>
		/// Generates the data to serialize from the object.
		/// </summary>
		/// <param name="objectToSerialize">The object to serialize.</param>
		/// <param name="info">Data to serialize.</param>
		public static void GenerateObjectData(object objectToSerialize, SerializationInfo info)
		{
			GenerateObjectData(objectToSerialize, info, false);
		}

		/// <summary>
		/// Generates the data to serialize from the class values.
		/// </summary>
		/// <param name="objectToSerialize">Class to serialize.</param>
		/// <param name="info">Info to be serialized.</param>
		/// <param name="suppressInheritedFields">Specifies whether inherited class fields should be suppressed.</param>
		public static void GenerateObjectData(object objectToSerialize, SerializationInfo info, bool suppressInheritedFields)
		{
			StringBuilder errorMessage = new StringBuilder(1024);
			Type classType = objectToSerialize.GetType();
			// Fields include compiler-generated backing fields of field-like events, which the
			// event check below skips.
			FieldInfo[] fields = classType.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			foreach(FieldInfo field in fields)
			{
				// Fields marked NonSerialized are skipped both here and in
				// ApplySerializationInfoToObject, so both sides see the same set.
				if(!field.IsNotSerialized)
					if (!suppressInheritedFields || (classType == field.DeclaringType)) // field is from base class
					{
						// Test against event
						EventInfo ei = classType.GetEvent(field.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
						if (ei == null)
						{

							// Images are not converted here, unlike in
							// GenerateObjectDataByProperties; only Font and Size become strings.
							object o = field.GetValue(objectToSerialize);
							String name = field.Name;
							if (o != null)
							{
								Type type = o.GetType();
								// Handle Type exceptions - those that do not support type converters - 
								if ((type == typeof(Font)) || (type == typeof(Size)))
								{

									TypeConverter converter = TypeDescriptor.GetConverter(type);
									o = converter.ConvertTo(o, typeof(string));
								}
							}
							try
							{
								info.AddValue (name, o);
							}
							catch(Exception e)
							{
								errorMessage.AppendFormat("Error serializing the field {0}. The error message: {1}\n",
									field.DeclaringType.ToString(),
									e.Message);
							}
						}
					}
			}
			if(errorMessage.Length > 0)
				throw new SerializationException(errorMessage.ToString());
		}

		/// <summary>
		/// Sets public properties to their default valuea.
		/// </summary>
		/// <param name="item">Source item that holds the properties with default values.</param>
		public static void SetClassPropertiesToDefaultValues(object item)
		{
			Type classType = item.GetType();
			PropertyInfo[] properties = classType.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			foreach(PropertyInfo property in properties)
			{
				object[] customAttributes = property.GetCustomAttributes(true);
				foreach (object o in customAttributes)
					if (o is DefaultValueAttribute)
				{
					// Only the first DefaultValueAttribute is applied; the value must be
					// assignable to the property, or SetValue throws.
					property.SetValue(item, ((DefaultValueAttribute)o).Value, null);
					break;
				}
			}
		}


		/// <summary>
		/// Applies the serialized info.
		/// </summary>
		/// <param name="targetObject">Object to which to apply the serialization.</param>
		/// <param name="info">Serialization info.</param>
		public static void ApplySerializationInfoToObject(object targetObject, SerializationInfo info)
		{
			ApplySerializationInfoToObject(targetObject, info, false);
		}

		/// <summary>
		/// Applies the serialized info.
		/// </summary>
		/// <param name="targetObject">Object to which to apply serialization.</param>
		/// <param name="info">Serialization info.</param>
		/// <param name="suppressInheritedFields">Specifies whether to suppress inherited fields.</param>
		public static void ApplySerializationInfoToObject(object targetObject, SerializationInfo info, bool suppressInheritedFields)
		{
			StringBuilder errorMessage = new StringBuilder(1024);
			Type classType = targetObject.GetType();
			FieldInfo[] fields = classType.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			foreach(FieldInfo fieldInfo in fields)
			{
				if (!fieldInfo.IsNotSerialized)
					if (!suppressInheritedFields || (classType == fieldInfo.DeclaringType)) // field is from base class
					{
						// Test against events
						EventInfo ei = classType.GetEvent(fieldInfo.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
						if (ei == null)
						{
							String name = fieldInfo.Name;
							Type infoType = fieldInfo.FieldType;
							object o = null;
							try
							{
								// Handle Type exceptions - those that do not support type converters - 
								if ((infoType == typeof(Font)) || (infoType == typeof(Size)))
								{
									string typeValue = (string)info.GetValue(name, typeof(string));
									if (typeValue != null)
									{
										TypeConverter converter = TypeDescriptor.GetConverter(infoType);
										o = converter.ConvertFrom(typeValue);
									}
								}
								else
									o = info.GetValue(name, infoType);

								fieldInfo.SetValue(targetObject, o);
							}
							catch(Exception e)
							{
								errorMessage.AppendFormat("Error deserializing the field {0}. The error message: {1}\n",
									fieldInfo.DeclaringType.ToString(),
									e.Message);
							}
						}
					}
			}
			if(errorMessage.Length > 0)
				throw new SerializationException(errorMessage.ToString());
		}

		/// <summary>
		/// Shallow copy all the fields from the source to the target.
		/// </summary>
		/// <param name="targetObject">Object to which to apply the values.</param>
		/// <param name="sourceObject">Source Object.</param>
		public static void ShallowCopyClassValues(object targetObject, object sourceObject)
		{
			ShallowCopyClassValues(targetObject, sourceObject, false);
		}

		/// <summary>
		/// Shallow copy all the fields from the source to the target - only the fields that are 
		/// from the right type.
		/// </summary>
		/// <param name="targetObject">Object to which to apply the values.</param>
		/// <param name="sourceObject">Source Object.</param>
		/// <param name="suppressInheritedFields">Specifies whether inherited fields should be suppressed.</param>
		public static void ShallowCopyClassValues(object targetObject, object sourceObject, bool suppressInheritedFields)
		{
			StringBuilder errorMessage = new StringBuilder(1024);
			BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			Type targetClassType = targetObject.GetType();
			Type sourceClassType = sourceObject.GetType();
			// Fields are listed from the target type; each one must also exist by name on the
			// source, or the null lookup is reported as an error.
			FieldInfo[] targetFields = targetClassType.GetFields(flags);
			foreach(FieldInfo field in targetFields)
				if (!field.IsNotSerialized)
					if (!suppressInheritedFields || (targetClassType == field.DeclaringType)) // field is from base class
					{
						EventInfo ei = targetClassType.GetEvent(field.Name, flags);
						if (ei == null)
						{
							try
							{
								field.SetValue(targetObject, sourceClassType.GetField(field.Name, flags).GetValue(sourceObject));
							}
							catch(Exception e)
							{
								errorMessage.AppendFormat("Error copying the field {0}. The error message: {1}\n",
									field.DeclaringType.ToString(),
									e.Message);
							}
						}
					}
			if(errorMessage.Length > 0)
				throw new SerializationException(errorMessage.ToString());
		}

		/// <summary>
		/// Applies the events.
		/// </summary>
		/// <param name="targetObject">Object to which to apply the events.</param>
		/// <param name="sourceObject">Object to take the events from.</param>
		public static void ApplyEvents(object targetObject, object sourceObject)
		{
			Type sourceType = sourceObject.GetType();
			Type targetType = targetObject.GetType();
			EventInfo [] events = sourceType.GetEvents(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			foreach(EventInfo ei in events)
			{
				FieldInfo fi = targetType.GetField(ei.Name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
				if (fi != null)
				{
					// Delegate references are copied, not cloned, so both objects then share the
					// same handler list.
					fi.SetValue(targetObject, sourceType.GetField(ei.Name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic).GetValue(sourceObject));
				}
			}
		}
	}
}
