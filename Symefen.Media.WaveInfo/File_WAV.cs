/*
 * Adapts WaveTags to the ITagIO interface by copying common tags and format data from a WAVE file
 * into a TagList, and writing TagList edits back. Load creates and parses the WaveTags and keeps
 * it in WAV. Update, Remove, TechnicalInfo and FramesInfo all work on that same instance, so Load
 * must run first.
 */
namespace Symefen.Media.WaveInfo
{
	/// <summary>
	/// Class for reading technical information and tags from WAV files.
	/// </summary>
	public class File_WAV : ITagIO
	{
		protected WaveTags WAV = null;
		private string[] supportedExt = new string[] {".wav"};

		#region ITagIO Members

		public string[] SupportedExt
		{
			get
			{
				return supportedExt;
			}
		}
		public void Load(TagList Tags)
		{
			WAV = new WaveTags(Tags.FileFullPath);
			WAV.LoadInfo();
			// A tag the file lacks comes back from GetFrameValue as null and is stored in the
			// TagList as null.
			Tags.Artist = WAV.GetFrameValue(WaveTags.eFrames.Artist);
			Tags.Title = WAV.GetFrameValue(WaveTags.eFrames.Title);
			Tags.Comment = WAV.GetFrameValue(WaveTags.eFrames.Comment);
			Tags.Year = WAV.GetFrameValue(WaveTags.eFrames.CreationDate);
			Tags.Genre = WAV.GetFrameValue(WaveTags.eFrames.Genre);
			Tags.Rating = WAV.GetFrameValue(WaveTags.eFrames.Rating);
			Tags.Miliseconds = WAV.FormatInfo.Miliseconds;
			// The duration in milliseconds is divided by 1000 and formatted by TimeSpan, so a file
			// lasting 1000 ms shows as "00:00:01".
			Tags.Time = System.TimeSpan.FromSeconds(WAV.FormatInfo.Miliseconds / 1000).ToString();
			Tags.Bitrate = WAV.FormatInfo.Bitrate;
			Tags.BitResolution = WAV.FormatInfo.BitResolution;
			Tags.Channels = WAV.FormatInfo.Channels;
			Tags.SampleRate = WAV.FormatInfo.SampleRate;
		}

		public void Update(TagList Tags)
		{
			// A TagList field that is null deletes the matching frame, because SetFrameValue
			// removes a frame when given null.
			WAV.SetFrameValue(WaveTags.eFrames.Artist, Tags.Artist);
			WAV.SetFrameValue(WaveTags.eFrames.Title, Tags.Title);
			WAV.SetFrameValue(WaveTags.eFrames.Comment, Tags.Comment);
			WAV.SetFrameValue(WaveTags.eFrames.CreationDate, Tags.Year);
			WAV.SetFrameValue(WaveTags.eFrames.Genre, Tags.Genre);
			WAV.SetFrameValue(WaveTags.eFrames.Rating, Tags.Rating);
			WAV.SaveInfo();
		}

		public void Remove(TagList Tags)
		{
			// After Clear, SaveInfo still writes a LIST chunk holding only the 12-byte "LIST",
			// size and "INFO" header.
			WAV.InfoFrames.Clear();
			WAV.SaveInfo();
		}

		public FrameList TechnicalInfo(TagList Tags)
		{
			FrameList TechInfo = new FrameList();
			WaveFormat waveFormat = WAV.FormatInfo;
			TechInfo.Add("Resolution", waveFormat.BitResolution.ToString()  + "bit" );
			TechInfo.Add("Frequency", waveFormat.SampleRate.ToString() + "Hz");
			TechInfo.Add("Channels", waveFormat.Channels.ToString());
			// Time is taken from the TagList rather than recomputed, so it is whatever Load stored
			// unless the caller changed it.
			TechInfo.Add("Time", Tags.Time);
			return TechInfo;

		}

		public FrameList FramesInfo(TagList Tags)
		{
			FrameList Frames = new FrameList();
			foreach(WaveInfoFrame infoFrame in WAV.InfoFrames)
			{
				// A frame whose ID is not in WaveTags.InfoFramesID has type -1, and its Name is
				// then the text "-1".
				Frames.Add(infoFrame.Name, infoFrame.Value, infoFrame.ID);
			}
			return Frames;
		}
		#endregion
	}
}
