/*
 * Exposes each RIFF INFO frame of a WAVE file as a string property that a property grid can list
 * and edit. Every getter and setter forwards to one WaveTags instance. Load creates that instance
 * for a path and reads the file, so it must be called before any property or Save. The setters
 * change only the in-memory frame list, and Save writes the whole list back to the file.
 */
using System.ComponentModel;

namespace Symefen.Media.WaveInfo
{
	/// <summary>
	/// This class is the property bag for WAVE files.
	/// </summary>

	public class PB_WAV : ITagPropertyBag
	{
		//******** Class members ********
		private WaveTags WAV = null;

		//********** Interface methods *************
		public void Load(string FileName)
		{
			// Each call replaces the previous WaveTags, so unsaved edits made for an earlier file
			// are dropped.
			WAV = new WaveTags(FileName);
			WAV.LoadInfo();
		}

		public void Save()
		{
			// SaveInfo rebuilds the whole LIST INFO chunk from the current frames; changes made
			// through the setters reach the file only here.
			WAV.SaveInfo();
		}

	
//#Region "WAVE properties. Only get and set property tags are supported"

		[Description("IART"), Category("General")]
		public string Artist
		{
			// Returns null when the file has no IART frame. If the file holds the same ID more
			// than once, the first parsed frame wins.
			get{return WAV.GetFrameValue(WaveTags.eFrames.Artist);}
			// Assigning null removes the frame. Assigning text updates the existing frame, or
			// appends a new one, which SaveInfo later sorts by ID.
			set{WAV.SetFrameValue(WaveTags.eFrames.Artist, value);}
		}

		/// <summary>
		/// Each Description is the four-character ID that WaveTags.InfoFramesID pairs with this
		/// property's eFrames value, so the grid shows the raw chunk ID for each field.
		/// </summary>
		[Description("ICMT"), Category("General")]
		public string Comment
		{
			get{return WAV.GetFrameValue(WaveTags.eFrames.Comment);}
			set{WAV.SetFrameValue(WaveTags.eFrames.Comment, value);}
		}
		
		/// <summary>
		/// Values read from the file are cut at the first zero byte by FileUtil.TrimZeros, so text
		/// after an embedded NUL is not shown.
		/// </summary>
		[Description("ICOP"), Category("General")]
		public string Copyright
		{
			get{return WAV.GetFrameValue(WaveTags.eFrames.Copyright);}
			set{WAV.SetFrameValue(WaveTags.eFrames.Copyright, value);}
		}

		/// <summary>
		/// The date is kept as plain text exactly as stored in the file; nothing parses or checks
		/// its format. File_WAV maps this same frame to TagList.Year.
		/// </summary>
		[Description("ICRD"), Category("General")]
		public string CreationDate
		{
			get{return WAV.GetFrameValue(WaveTags.eFrames.CreationDate);}
			set{WAV.SetFrameValue(WaveTags.eFrames.CreationDate, value);}
		}

		/// <summary>
		/// Genre is free text here, not a numeric code.
		/// </summary>
		[Description("IGNR"), Category("General")]
		public string Genre
		{
			get{return WAV.GetFrameValue(WaveTags.eFrames.Genre);}
			set{WAV.SetFrameValue(WaveTags.eFrames.Genre, value);}
		}

		/// <summary>
		/// INAM is the frame that File_WAV copies into TagList.Title.
		/// </summary>
		[Description("INAM"), Category("General")]
		public string Title
		{
			get{return WAV.GetFrameValue(WaveTags.eFrames.Title);}
			set{WAV.SetFrameValue(WaveTags.eFrames.Title, value);}
		}
		
		/// <summary>
		/// Rating is stored as text like every other frame, so any string is accepted.
		/// </summary>
		[Description("IRTD"), Category("General")]
		public string Rating
		{
			get{return WAV.GetFrameValue(WaveTags.eFrames.Rating);}
			set{WAV.SetFrameValue(WaveTags.eFrames.Rating, value);}
		}

		/// <summary>
		/// The Category attribute groups properties in a property grid: General holds the tags
		/// File_WAV also maps, Misc holds the other text tags and Settings holds the last five.
		/// </summary>
		[Description("IARL"), Category("Misc")]
		public string ArchivalLocation
		{
			get{return WAV.GetFrameValue(WaveTags.eFrames.ArchivalLocation);}
			// Values are written with Encoding.ASCII, so characters outside ASCII are saved as
			// '?'.
			set{WAV.SetFrameValue(WaveTags.eFrames.ArchivalLocation, value);}
		}

		[Description("ICDS"), Category("Misc")]
		public string CostumeDesigner
		{
			get{return WAV.GetFrameValue(WaveTags.eFrames.CostumeDesigner);}
			set{WAV.SetFrameValue(WaveTags.eFrames.CostumeDesigner, value);}
		}

		[Description("ICMS"), Category("Misc")]
		public string CommissionedBy
		{
			get{return WAV.GetFrameValue(WaveTags.eFrames.CommissionedBy);}
			set{WAV.SetFrameValue(WaveTags.eFrames.CommissionedBy, value);}
		}

		[Description("ICNT"), Category("Misc")]
		public string Country
		{
			get{return WAV.GetFrameValue(WaveTags.eFrames.Country);}
			set{WAV.SetFrameValue(WaveTags.eFrames.Country, value);}
		}

		/// <summary>
		/// IDIT is a separate frame from ICRD; setting one does not touch the other.
		/// </summary>
		[Description("IDIT"), Category("Misc")]
		public string DigitizationDate
		{
			get{return WAV.GetFrameValue(WaveTags.eFrames.DigitizationDate);}
			set{WAV.SetFrameValue(WaveTags.eFrames.DigitizationDate, value);}
		}

		[Description("IDST"), Category("Misc")]
		public string Distributor
		{
			get{return WAV.GetFrameValue(WaveTags.eFrames.Distributor);}
			set{WAV.SetFrameValue(WaveTags.eFrames.Distributor, value);}
		}

		[Description("IEDT"), Category("Misc")]
		public string Editor
		{
			get{return WAV.GetFrameValue(WaveTags.eFrames.Editor);}
			set{WAV.SetFrameValue(WaveTags.eFrames.Editor, value);}
		}

		[Description("IENG"), Category("Misc")]
		public string Engineers
		{
			get{return WAV.GetFrameValue(WaveTags.eFrames.Engineers);}
			set{WAV.SetFrameValue(WaveTags.eFrames.Engineers, value);}
		}

		[Description("IFRM"), Category("Misc")]
		public string AccountOfParts
		{
			get{return WAV.GetFrameValue(WaveTags.eFrames.AccountOfParts);}
			set{WAV.SetFrameValue(WaveTags.eFrames.AccountOfParts, value);}
		}

		[Description("IKEY"), Category("Misc")]
		public string Keywords
		{
			get{return WAV.GetFrameValue(WaveTags.eFrames.Keywords);}
			set{WAV.SetFrameValue(WaveTags.eFrames.Keywords, value);}
		}

		[Description("ILNG"), Category("Misc")]
		public string Language
		{
			get{return WAV.GetFrameValue(WaveTags.eFrames.Language);}
			set{WAV.SetFrameValue(WaveTags.eFrames.Language, value);}
		}

		[Description("IMED"), Category("Misc")]
		public string OrignalMedium
		{
			get{return WAV.GetFrameValue(WaveTags.eFrames.OrignalMedium);}
			set{WAV.SetFrameValue(WaveTags.eFrames.OrignalMedium, value);}
		}

		[Description("IMUS"), Category("Misc")]
		public string Composer
		{
			get{return WAV.GetFrameValue(WaveTags.eFrames.Composer);}
			set{WAV.SetFrameValue(WaveTags.eFrames.Composer, value);}
		}

		[Description("IPDS"), Category("Misc")]
		public string ProductionDesigner
		{
			get{return WAV.GetFrameValue(WaveTags.eFrames.ProductionDesigner);}
			set{WAV.SetFrameValue(WaveTags.eFrames.ProductionDesigner, value);}
		}

		[Description("IPRD"), Category("Misc")]
		public string Product
		{
			get{return WAV.GetFrameValue(WaveTags.eFrames.Product);}
			set{WAV.SetFrameValue(WaveTags.eFrames.Product, value);}
		}

		[Description("IPRO"), Category("Misc")]
		public string Producer
		{
			get{return WAV.GetFrameValue(WaveTags.eFrames.Producer);}
			set{WAV.SetFrameValue(WaveTags.eFrames.Producer, value);}
		}

		[Description("IPRT"), Category("Misc")]
		public string Part
		{
			get{return WAV.GetFrameValue(WaveTags.eFrames.Part);}
			set{WAV.SetFrameValue(WaveTags.eFrames.Part, value);}
		}

		[Description("ISBJ"), Category("Misc")]
		public string Subject
		{
			get{return WAV.GetFrameValue(WaveTags.eFrames.Subject);}
			set{WAV.SetFrameValue(WaveTags.eFrames.Subject, value);}
		}

		[Description("ISFT"), Category("Misc")]
		public string Software
		{
			get{return WAV.GetFrameValue(WaveTags.eFrames.Software);}
			set{WAV.SetFrameValue(WaveTags.eFrames.Software, value);}
		}

		[Description("ISGN"), Category("Misc")]
		public string SecondaryGenre
		{
			get{return WAV.GetFrameValue(WaveTags.eFrames.SecondaryGenre);}
			set{WAV.SetFrameValue(WaveTags.eFrames.SecondaryGenre, value);}
		}

		[Description("ISRC"), Category("Misc")]
		public string SourceSupplier
		{
			get{return WAV.GetFrameValue(WaveTags.eFrames.SourceSupplier);}
			set{WAV.SetFrameValue(WaveTags.eFrames.SourceSupplier, value);}
		}

		[Description("ISRF"), Category("Misc")]
		public string DigitizationSource
		{
			get{return WAV.GetFrameValue(WaveTags.eFrames.DigitizationSource);}
			set{WAV.SetFrameValue(WaveTags.eFrames.DigitizationSource, value);}
		}

		[Description("ISTD"), Category("Misc")]
		public string ProductionStudio
		{
			get{return WAV.GetFrameValue(WaveTags.eFrames.ProductionStudio);}
			set{WAV.SetFrameValue(WaveTags.eFrames.ProductionStudio, value);}
		}

		[Description("ISTR"), Category("Misc")]
		public string Starring
		{
			get{return WAV.GetFrameValue(WaveTags.eFrames.Starring);}
			set{WAV.SetFrameValue(WaveTags.eFrames.Starring, value);}
		}

		[Description("ITCH"), Category("Misc")]
		public string EncodedBy
		{
			get{return WAV.GetFrameValue(WaveTags.eFrames.EncodedBy);}
			set{WAV.SetFrameValue(WaveTags.eFrames.EncodedBy, value);}
		}

		/// <summary>
		/// The URL is stored as ordinary text, with no validation.
		/// </summary>
		[Description("IWEB"), Category("Misc")]
		public string Url
		{
			get{return WAV.GetFrameValue(WaveTags.eFrames.Url);}
			set{WAV.SetFrameValue(WaveTags.eFrames.Url, value);}
		}

		[Description("IWRI"), Category("Misc")]
		public string Writer
		{
			get{return WAV.GetFrameValue(WaveTags.eFrames.Writer);}
			set{WAV.SetFrameValue(WaveTags.eFrames.Writer, value);}
		}
		
		/// <summary>
		/// The Settings properties use the same get and set path as all others; only their grid
		/// category differs.
		/// </summary>
		[Description("IDIM"), Category("Settings")]
		public string Dimensions
		{
			get{return WAV.GetFrameValue(WaveTags.eFrames.Dimensions);}
			set{WAV.SetFrameValue(WaveTags.eFrames.Dimensions, value);}
		}

		[Description("IDPI"), Category("Settings")]
		public string Resolution
		{
			get{return WAV.GetFrameValue(WaveTags.eFrames.Resolution);}
			set{WAV.SetFrameValue(WaveTags.eFrames.Resolution, value);}
		}

		[Description("ILGT"), Category("Settings")]
		public string Lightness
		{
			get{return WAV.GetFrameValue(WaveTags.eFrames.Lightness);}
			set{WAV.SetFrameValue(WaveTags.eFrames.Lightness, value);}
		}

		[Description("IPLT"), Category("Settings")]
		public string Palette
		{
			get{return WAV.GetFrameValue(WaveTags.eFrames.Palette);}
			set{WAV.SetFrameValue(WaveTags.eFrames.Palette, value);}
		}

		[Description("ISHP"), Category("Settings")]
		public string Sharpness
		{
			get{return WAV.GetFrameValue(WaveTags.eFrames.Sharpness);}
			set{WAV.SetFrameValue(WaveTags.eFrames.Sharpness, value);}
		}
		//#EndRegion //Properties
	}
}
