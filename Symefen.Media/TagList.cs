/*
 * Keeps the metadata of one music file as a fixed set of typed TagField entries keyed by eFields.
 * The constructor creates the entries, and strongly typed properties then read or write them. Each
 * property casts the field's Data to its own type. Value-typed properties need their field set
 * before they are read, because unboxing a null Data throws. Writes go through TagField.Data,
 * which marks the field changed.
 */
using System;
using System.Collections;
namespace Symefen.Media
{
/// <summary>
/// Each member's number, from id at 0 to genre at 21, becomes the field's Index and fixes the order
/// in which the sorted list enumerates fields.
/// </summary>
public enum eFields{id,file_path,file_name,title,artist,album,year,volume_label,
	file_size,time,bitrate,file_type,rating,bpm,comment,track,bit_resolution,sample_rate,
	channels,genre_id,miliseconds,genre};

	public class TagList
	{
		/// <summary>
		/// Sorted by eFields value, so entries enumerate in enum order whatever order the
		/// constructor adds them in.
		/// </summary>
		SortedList fields;
		public TagList()
		{
			fields=new SortedList();
			AddField(eFields.id,typeof(System.Int64),true);
			AddField(eFields.file_name,typeof(System.String));
			AddField(eFields.file_path,typeof(System.String),true);
			AddField(eFields.title,typeof(System.String));
			AddField(eFields.artist,typeof(System.String));
			AddField(eFields.album,typeof(System.String));
			AddField(eFields.year,typeof(System.String));
			AddField(eFields.volume_label,typeof(System.String),true);
			AddField(eFields.file_size,typeof(System.Int64),true);
			AddField(eFields.time,typeof(System.String),true);
			AddField(eFields.bitrate,typeof(System.Int32),true);
			AddField(eFields.file_type,typeof(System.Int32),true);
			AddField(eFields.rating,typeof(System.Int32));
			AddField(eFields.bpm,typeof(System.Double));
			AddField(eFields.comment,typeof(System.String));
			AddField(eFields.track,typeof(System.String));
			AddField(eFields.bit_resolution,typeof(System.Int32),true);
			AddField(eFields.sample_rate,typeof(System.Int32),true);
			AddField(eFields.channels,typeof(System.Int32),true);
			AddField(eFields.genre_id,typeof(System.Int32));
			AddField(eFields.miliseconds,typeof(System.Int64),true);
			AddField(eFields.genre,typeof(System.String));
			// Stores a boxed zero long, so ID can be read at once, and the id field starts out
			// marked changed.
			ID=0;
		}

		public TagField this[eFields f]
		{
			get{return (TagField)fields[f];}
			set{fields[f]=value;}
		}

		/// <summary>
		/// Numbers map straight onto enum values. A number with no field makes the getter return
		/// null and the setter add a new entry.
		/// </summary>
		public TagField this[int i]
		{
			get{return this[(eFields)i];}
			set{this[(eFields)i]=value;}
		}

		public string Rating
		{
			get{return (string)this[eFields.rating].Data;}
			set{this[eFields.rating].Data=value;}
		}

		public int GenreID
		{
			get{return (int)this[eFields.genre_id].Data;}
			set{this[eFields.genre_id].Data=value;}
		}

		public string Genre
		{
			get{return (string)this[eFields.genre].Data;}
			set{this[eFields.genre].Data=value;}
		}

		public string FilePath
		{
			get{return (string)this[eFields.file_path].Data;}
			set{
				if (value==null) return;
				// Ensures a trailing backslash, so C:\Music is stored as C:\Music\ and
				// FileFullPath can append the name directly. A null value is ignored and keeps the
				// old path.
				if (!value.EndsWith(@"\")) value=value+@"\";
				this[eFields.file_path].Data=value;
			}
		}
		
		public string FileName
		{
			get{return (string)this[eFields.file_name].Data;}
			set{this[eFields.file_name].Data=value;}
		}

		/// <summary>
		/// FileFullPath performs and returns the concatenation of FilePath + FileName.
		/// It is a read only property.
		/// </summary>
		public string FileFullPath
		{
			// String concatenation treats a null part as empty, so with no name set this returns
			// the path alone.
			get{return FilePath+FileName;}
		}

		public int FileType
		{
			get{return (int)this[eFields.file_type].Data;}
			set{this[eFields.file_type].Data=value;}
		}

		public string Artist
		{
			get{return (string)this[eFields.artist].Data;}
			set{this[eFields.artist].Data=value;}
		}

		public string Title
		{
			get{return (string)this[eFields.title].Data;}
			set{this[eFields.title].Data=value;}
		}

		public string Album
		{
			get{return (string)this[eFields.album].Data;}
			set{this[eFields.album].Data=value;}
		}

		public string Comment
		{
			get{return (string)this[eFields.comment].Data;}
			set{this[eFields.comment].Data=value;}
		}

		public string Year
		{
			get{return (string)this[eFields.year].Data;}
			set{this[eFields.year].Data=value;}
		}
		public string Track
		{
			get{return (string)this[eFields.track].Data;}
			set{this[eFields.track].Data=value;}
		}
		public int Bitrate
		{
			get{return (int)this[eFields.bitrate].Data;}
			set{this[eFields.bitrate].Data=value;}
		}
		public string Time
		{
			get{return (string)this[eFields.time].Data;}
			set{this[eFields.time].Data=value;}
		}
		public long ID
		{
			get{return (long)this[eFields.id].Data;}
			set{this[eFields.id].Data=value;}
		}

		public double BPM
		{
			get{return (double)this[eFields.bpm].Data;}
			set{this[eFields.bpm].Data=value;}
		}

		public long FileSize
		{
			get{return (long)this[eFields.file_size].Data;}
			set{this[eFields.file_size].Data=value;}
		}

		public string VolumeLabel
		{
			get{return (string)this[eFields.volume_label].Data;}
			set{this[eFields.volume_label].Data=value;}
		}

		public int BitResolution
		{
			get{return (int)this[eFields.bit_resolution].Data;}
			set{this[eFields.bit_resolution].Data=value;}
		}

		public int SampleRate
		{
			get{return (int)this[eFields.sample_rate].Data;}
			set{this[eFields.sample_rate].Data=value;}
		}

		public int Channels
		{
			get{return (int)this[eFields.channels].Data;}
			set{this[eFields.channels].Data=value;}
		}

		public long Miliseconds
		{
			get{return (long)this[eFields.miliseconds].Data;}
			set{this[eFields.miliseconds].Data=value;}
		}
		internal void AddField(eFields name_id,Type type,bool ReadOnlyForUser)
		{
			// The name is the member's text and the index its number, so file_name gets
			// "file_name" and 2. Adding a key twice throws from SortedList.Add.
			TagField f=new TagField(name_id.ToString(),type,(int)name_id,ReadOnlyForUser);
			fields.Add(name_id,f);
		}
		internal void AddField(eFields name_id,Type type)
		{
			AddField(name_id,type,false);
		}

		/// <summary>
		/// Replacing the list changes what every property reads. A key missing from the new list
		/// makes that property fail when it reaches Data.
		/// </summary>
		public SortedList Fields
		{
			get{return fields;}
			set{fields=value;}
		}
	}
}
