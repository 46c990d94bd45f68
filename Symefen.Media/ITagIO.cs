namespace Symefen.Media
{
	/// <summary>
	/// Implemented per file format; SupportedExt lists the extensions an implementation handles.
	/// </summary>
	public interface ITagIO
	{
		string[] SupportedExt
		{get;}
		
		/// <summary>
		/// Tag loading function.
		/// </summary>
		/// <param name="Tags"> 
		/// Collection of fields where the results of the TagLoading
		/// are going to be placed.</param>
		void Load(TagList Tags);
		
		/// <summary>
		/// Tag updating function.
		/// </summary>
		/// <param name="Tags">
		/// Collection of fields where are placed the tags to 
		/// be stored in the music file.
		/// </param>
		void Update(TagList Tags);
		
		/// <summary>
		/// Remove the tag information inform in the TagList collection.
		/// </summary>
		/// <param name="Tags">
		/// Collection of fields where are placed the tags to
		/// be removed from the music file.
		/// </param>
		void Remove(TagList Tags);
		/// <summary>
		/// Both report frames found in the file as FrameList entries.
		/// </summary>
		FrameList FramesInfo(TagList Tags);
		FrameList TechnicalInfo(TagList Tags);
	}
}
