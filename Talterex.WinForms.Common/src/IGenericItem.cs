namespace Talterex.WinForms.Common
{
	/// <summary>
	/// IGenericItem is a common interface used to implement generic item properties.  
	/// </summary>
	public interface IGenericItem
	{
        /// <summary>
        /// Gets the unique ID of the item.
        /// </summary>
		string Id { get; }

        /// <summary>
        /// Gets/sets the caption of the item.
        /// </summary>
        string Caption { get; set; }
	}
}
