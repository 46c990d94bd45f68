using System;
using System.Text;
using System.IO;

namespace Symefen.Media.WaveInfo
{
	/// <summary>
	/// Chunk of a RIFF file: 4 byte ID, size and file offset.
	/// </summary>
	internal class RIFF_Chunk
	{
		public const int HEADER_SIZE = 8; // 4 bytes Chunk ID + 4 bytes Chunk size

		private string id = "";
		private long size = 0;
		private long offset = 0;
		
		/// <summary>
		/// Construct RIFF chunk
		/// </summary>
		/// <param name="buf">Buffer must contain firs 4 bytes as chunk ID and next 4 bytes as LittleEndian integer with chunk size </param>
		/// <param name="FileOffset">File pointer location where its chunk is start</param>
		public RIFF_Chunk(byte[] buf , long FileOffset)
		{
			id = Encoding.ASCII.GetString(buf,0,4);
			size = (uint)FileUtil.BytesLE_ToInt32(buf,4) ;
			offset = FileOffset;
		}

		/// <summary>
		/// Return data of chunk located in file pointed by FileStrean
		/// </summary>
		public byte[] GetData(System.IO.FileStream  stream)
		{
			long count = Math.Max(0, Math.Min(size, stream.Length - (offset + HEADER_SIZE)));
			byte[] buf = new byte[count];
			stream.Seek(offset+HEADER_SIZE,System.IO.SeekOrigin.Begin);
			stream.Read(buf, 0, (int)count);
			return buf;
		}

		/// <summary>
		/// Return size of chunk data
		/// </summary>
		public long Size
		{
			get{return size;}
		}

		/// <summary>
		/// Return 4byte ASCII ID
		/// </summary>
		public string ID
		{
			get{return id;}
		}

		/// <summary>
		/// File Offset
		/// </summary>
		public long Offset
		{
			get {return offset;}
		}
	}
}
