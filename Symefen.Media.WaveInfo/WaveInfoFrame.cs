/*
 * Holds one INFO sub-chunk: its four-character ID, its eFrames type, and its text value, plus the
 * zero padding and byte size needed to write it back. The type is the ID's position in
 * WaveTags.InfoFramesID. WaveTags sorts frames with CompareTo, adds up their Size values and
 * concatenates their ToByteArray output to rebuild the LIST chunk.
 */
using System;
using System.Text;

namespace Symefen.Media.WaveInfo
{
	/// <summary>
	/// Single frame of the WAVE INFO chunk.
	/// </summary>

	public class WaveInfoFrame : IComparable
	{
		private string frameValue;
		private WaveTags.eFrames frameType;
		private string frameID;
		private int size;
		private string padding;

		//************** Constructors ************
		internal WaveInfoFrame(string FrameValue, string ID)
		{
			Value = FrameValue;
			frameID = ID;
			frameType = (WaveTags.eFrames)(-1); // An ID not in InfoFramesID has no type
			for(int i = 0; i < WaveTags.InfoFramesID.Length; i++)
				if(ID == WaveTags.InfoFramesID[i])
				{
					// The position in InfoFramesID equals the enum value because both are listed
					// in the same order; for example, "ICMT" at index 4 becomes Comment.
					frameType = (WaveTags.eFrames)i;
					break;
				}
		}

		public WaveInfoFrame(string FrameValue, WaveTags.eFrames FrameType)
		{
			Value = FrameValue;
			frameType = FrameType;
			for(int i = 0; i < WaveTags.InfoFramesID.Length; i++)
				if(FrameType == (WaveTags.eFrames)i)
				{
					// A type outside the table's range never matches, and frameID stays null.
					frameID = WaveTags.InfoFramesID[i];
					break;
				}
		}
		internal byte[] ToByteArray()
		{
			if(Value == null) // Deleted frame is not written, as its Size is 0
				return new byte[0];
			// Equals Size minus the 8-byte header: the text length plus one or two NUL bytes.
			int bufSize = Value.Length + padding.Length;
			byte[] buf = new byte[RIFF_Chunk.HEADER_SIZE + bufSize];
			Array.Copy(Encoding.ASCII.GetBytes(frameID), buf, 4);
			FileUtil.Int32ToBytesLE(bufSize, buf, 4);
			Array.Copy(Encoding.ASCII.GetBytes(Value + padding),0 , buf, RIFF_Chunk.HEADER_SIZE, bufSize);
			return buf;
		}
		//************ Properties *****************
		public WaveTags.eFrames Type
		{
			get{return frameType;}
		}

		public string ID
		{
			get{return frameID;}
		}

		public string Name
		{
			get{return frameType.ToString();}
		}

		public string Value
		{
			get{return frameValue;}
			set
			{
				frameValue = value;
				if(value != null)
				{
					// Padding ends the text with a NUL and keeps the data length even. "Rock" (4
					// chars) gets two NULs, giving 6 data bytes and Size 14; "Pop" (3 chars) gets
					// one NUL, giving 4 data bytes and Size 12.
					if(Value.Length % 2 == 0) // 2byte align padding
						padding = "\0\0"; 
					else // 1 byte padding
						padding = "\0";
					size = RIFF_Chunk.HEADER_SIZE + Value.Length + padding.Length ;
				}
				else
				{
					size = 0; // For delete flag
				}
			}
		}

		internal int Size
		{
			get{return size;}
		}


		#region IComparable Members

		public int CompareTo(object obj)
		{
			// Used by ArrayList.Sort in SaveInfo to write frames in ID order.
			return frameID.CompareTo(((WaveInfoFrame)obj).ID);
		}

		#endregion
	}
}
