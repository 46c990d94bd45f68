namespace Symefen.Media
{
	/// <summary>
	/// Save has no file argument, so it relies on the file given to Load.
	/// </summary>
	public interface ITagPropertyBag
	{
		/// <summary>
		/// Load file
		/// </summary>
		void Load(string FileName);

		/// <summary>
		/// Save file
		/// </summary>
		void Save();
	}
}
