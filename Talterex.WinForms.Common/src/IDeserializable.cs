using System.Collections;
using System.Runtime.Serialization;

namespace Talterex.WinForms.Common
{
	/// <summary>
	/// Interface for deserializing custom objects.
	/// </summary>
	public interface IDeserializable : ISerializable
	{
		/// <summary>
		/// Set object state data.
		/// </summary>
		/// <param name="si">Serialization Info.</param>
		/// <returns>Callback info.</returns>
		Hashtable SetObjectData( SerializationInfo si );
	}
}
