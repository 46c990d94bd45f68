/*
 * Reads the chunk layout, audio format and INFO tags of a RIFF WAVE file, and writes edited tags
 * back. LoadInfo checks the RIFF/WAVE header, then GetChunks records each chunk's ID, size and
 * offset. GetWaveFormat decodes the "fmt " chunk and the duration, and GetWaveInfo parses the LIST
 * chunk whose data starts with "INFO" into InfoFrames. SaveInfo serializes InfoFrames into a new
 * LIST INFO chunk, writes it over the old one or appends it, and updates the RIFF size. SaveInfo
 * relies on infoChunk and bytesAfterInfoChunk set during LoadInfo, so LoadInfo must run first.
 */
using System;
using System.Text;
using System.IO;
using System.Collections;

namespace Symefen.Media.WaveInfo
{
	/// <summary>
	/// Reads and writes WAV file information. 
	/// </summary>
	public class WaveTags
	{
		#region Constants

		public enum eFrames : int
		{
			ArchivalLocation,  //IARL
			Artist,			   //IART
			CostumeDesigner,   //ICDS
			CommissionedBy,    //ICMS
			Comment,		   //ICMT
			Country,		   //ICNT
			Copyright,		   //ICOP
			CreationDate,	   //ICRD
			Dimensions,		   //IDIM
			DigitizationDate,  //IDIT
			Resolution,		   //IDPI
			Distributor,	   //IDST
			Editor,			   //IEDT
			Engineers,		   //IENG
			AccountOfParts,	   //IFRM
			Genre,			   //IGNR
			Keywords,		   //IKEY
			Lightness,		   //ILGT
			Language,		   //ILNG
			OrignalMedium,	   //IMED
			Composer,		   //IMUS
			Title,			   //INAM
			ProductionDesigner,//IPDS
			Palette,		   //IPLT
			Product,		   //IPRD
			Producer,		   //IPRO
			Part,			   //IPRT
			Rating,			   //IRTD
			Subject,		   //ISBJ
			Software,		   //ISFT
			SecondaryGenre,	   //ISGN
			Sharpness,		   //ISHP
			SourceSupplier,	   //ISRC
			DigitizationSource,//ISRF
			ProductionStudio,  //ISTD
			Starring,		   //ISTR
			EncodedBy,		   //ITCH
			Url,			   //IWEB
			Writer			   //IWRI
		}

		/// <summary>
		/// Index i holds the ID for eFrames value i, so this array and the enum must keep the same
		/// order and length.
		/// </summary>
		public static string[] InfoFramesID = new string [] {
																"IARL", "IART","ICDS","ICMS","ICMT","ICNT",
																"ICOP", "ICRD","IDIM","IDIT","IDPI","IDST",
																"IEDT", "IENG","IFRM","IGNR","IKEY","ILGT",
																"ILNG", "IMED","IMUS","INAM","IPDS","IPLT",
																"IPRD", "IPRO","IPRT","IRTD","ISBJ","ISFT",
																"ISGN", "ISHP","ISRC","ISRF","ISTD","ISTR",
																"ITCH", "IWEB","IWRI"
		
															};
		#endregion

		public ArrayList InfoFrames;

		#region Class members
		private string fileName;
		private FileStream stream;
		private ArrayList chunks;
		private WaveFormat waveFormat;
		private RIFF_Chunk infoChunk;
		/// <summary>
		/// Counts the file bytes that follow the INFO chunk's data. It is zero when that chunk is
		/// last in the file or when there is none.
		/// </summary>
		private long bytesAfterInfoChunk;

		#endregion
		

		//*** Constructors ****
		public WaveTags(string FileName)
		{
			fileName = FileName;
			InfoFrames = new ArrayList();
		}
			
		
#region Public methods
		public void LoadInfo()
		{
			byte[] header = new byte[12];
			try
			{
	   			stream = File.Open(fileName,FileMode.Open,FileAccess.Read,FileShare.Read);
				stream.Seek(0,SeekOrigin.Begin);
				// The first 12 bytes are "RIFF", the 4-byte RIFF size and "WAVE".
				stream.Read(header,0,12);
			}
			catch(Exception e)
			{
				throw e;
			}

			if(	Encoding.ASCII.GetString(header,0,4) == "RIFF"  &&	Encoding.ASCII.GetString(header,8,4) == "WAVE")
			{
				try
				{
					GetChunks();
					GetWaveFormat();
					GetWaveInfo();
				}
				catch(Exception e)
				{
					throw e;
				}
				finally
				{
					// The stream is closed after parsing; SaveInfo opens the file again through
					// the same field.
					stream.Close();
				}
			}
			else
			{
					stream.Close();
				throw new Exception(String.Format("File {0} is not valid WAVE file", fileName));
			}
		}

		public void SaveInfo()
		{
			byte[] infoBuf = null;
			// 12 bytes cover "LIST", its size field and "INFO", before any frames.
			int infoBufSize = 12;
			try
			{
				InfoFrames.Sort();
				foreach(WaveInfoFrame infoFrame in InfoFrames)
					infoBufSize += infoFrame.Size;
				infoBuf = new byte[infoBufSize];
				Array.Copy(Encoding.ASCII.GetBytes("LIST"),infoBuf,4);
				// The stored size leaves out the 8-byte LIST header: with one 14-byte frame,
				// infoBufSize is 26 and the value written is 18.
				FileUtil.Int32ToBytesLE(infoBufSize-RIFF_Chunk.HEADER_SIZE,infoBuf,4);
				Array.Copy(Encoding.ASCII.GetBytes("INFO"),0,infoBuf,8,4);
				
				byte[] frmBuf;
				int idx = 12;
				foreach(WaveInfoFrame infoFrame in InfoFrames)
				{
					frmBuf = infoFrame.ToByteArray();
					Array.Copy(frmBuf, 0, infoBuf, idx, frmBuf.Length);
					idx += frmBuf.Length;
				}
			}
			catch(Exception e)
			{
				throw new Exception("Prepare buffer for save failed!\n" + e.Message);
			}
			try
			{
				long offset;
				byte[] newBuff;
				//Replace all INFO chunk
				if(bytesAfterInfoChunk == 0)//Info chunk is last
				{
					// With no INFO chunk, offset stays at the file length and the chunk is
					// appended. Otherwise the old last chunk is overwritten, and SetLength trims
					// any leftover bytes.
					stream = File.Open(fileName, FileMode.Open, FileAccess.Write, FileShare.Read);
					offset = stream.Length;
					if(infoChunk != null)
						offset = infoChunk.Offset;
					stream.SetLength(offset + infoBuf.Length);
					stream.Seek(offset, SeekOrigin.Begin);
					stream.Write(infoBuf,0,infoBuf.Length);
				}
				else //Info chunk is not last
				{
					stream = File.Open(fileName, FileMode.Open, FileAccess.ReadWrite, FileShare.Read);
					offset = infoChunk.Offset;
					// Saves the bytes after the old chunk, resizes the file, then writes the new
					// chunk followed by those saved bytes.
					stream.Seek(-bytesAfterInfoChunk,SeekOrigin.End);
					newBuff = new byte[bytesAfterInfoChunk];
					stream.Read(newBuff,0,(int)bytesAfterInfoChunk);
					// New length = old length − (old data size + 8) + new chunk length. For a
					// 1000-byte file with a 30-byte data chunk and a 26-byte new chunk, this gives
					// 1000 − 38 + 26 = 988.
					stream.SetLength(stream.Length-infoChunk.Size-RIFF_Chunk.HEADER_SIZE+infoBuf.Length);
					stream.Seek(infoChunk.Offset,SeekOrigin.Begin);
					stream.Write(infoBuf,0,infoBuf.Length);
					stream.Write(newBuff,0,(int)bytesAfterInfoChunk);
				}
				//Keep the chunk just written for the next save, and the RIFF size in step
				infoChunk = new RIFF_Chunk(infoBuf,offset);
				byte[] riffSize = new byte[4];
				// The RIFF size field counts every byte after the first 8.
				FileUtil.Int32ToBytesLE((int)stream.Length-RIFF_Chunk.HEADER_SIZE,riffSize,0);
				stream.Seek(4,SeekOrigin.Begin);
				stream.Write(riffSize,0,4);
			}
			catch(Exception e)
			{
				throw e;
			}
			finally
			{
				stream.Close();
			}
		}

		public string GetFrameValue(WaveTags.eFrames type)
		{
			foreach(WaveInfoFrame wif in InfoFrames)
				if(wif.Type == type)
					return wif.Value;
			return null;
		}
		
		public void SetFrameValue(WaveTags.eFrames Type, string Value)
		{
			foreach(WaveInfoFrame wif in InfoFrames)
				if(wif.Type == Type)
				{
					if(Value != null)
						wif.Value = Value;
					else
						InfoFrames.Remove(wif);
					// Returning right after Remove keeps the foreach from continuing over a list
					// that has just changed.
					return;
				}
			if(Value != null)
				InfoFrames.Add(new WaveInfoFrame(Value,Type));
		}

#endregion
		//Properties
		public string FileName
		{
			get{return fileName;}
		}

		public WaveFormat FormatInfo
		{
			get{return waveFormat;}
		}
		public WaveInfoFrame GetFrameByType(WaveTags.eFrames type)
		{
			foreach(WaveInfoFrame wif in InfoFrames)
				if(wif.Type == type)
					return wif;
			return null;
		}


		//******* Private methods *********
		private void GetChunks()
		{
			byte[] buf = new byte[RIFF_Chunk.HEADER_SIZE];
			chunks = new ArrayList();
			RIFF_Chunk chunk = null;
			// Position 12 is just past the "RIFF", size and "WAVE" header.
			long pos = 12; //Position of first chunk - standart wav header is 44 bytes, but i want to skip ID,offsets int he begin.
			while(pos < stream.Length)
			{
				stream.Seek(pos,SeekOrigin.Begin);
				stream.Read(buf,0,RIFF_Chunk.HEADER_SIZE);
				//Skip 0x00
				while(buf[0] == 0x00)
				{
					// Steps over zero bytes one at a time, such as the pad byte after an odd-sized
					// chunk, and stops the scan at end of file.
					stream.Seek(++pos, SeekOrigin.Begin);
					if(pos == stream.Length)
						return;
					stream.Read(buf, 0, RIFF_Chunk.HEADER_SIZE);
				}
				chunk = new RIFF_Chunk(buf,pos);
				chunks.Add(chunk);
				// A "fmt " chunk at 12 with size 16 puts the next chunk at 12 + 16 + 8 = 36.
				pos = pos + chunk.Size + RIFF_Chunk.HEADER_SIZE; // Size of Chunk header(8)+content
			}
		}

		private RIFF_Chunk FindChunk(string ChunkID)
		{
			foreach(RIFF_Chunk chunk in chunks)
				if(chunk.ID == ChunkID)
					return chunk;
			return null;
		}

		private void GetWaveFormat()
		{
			RIFF_Chunk fmtChunk = FindChunk("fmt ");
			if(fmtChunk == null) throw new System.Exception("chunk 'fmt ' not found");
			byte[] buf = fmtChunk.GetData(stream);
			short compression    = FileUtil.BytesLE_ToInt16(buf,0); 
			short numChans       = FileUtil.BytesLE_ToInt16(buf,2); 
			int sampleRate       = FileUtil.BytesLE_ToInt32(buf,4); 
			Int32 bytesPerSec    = FileUtil.BytesLE_ToInt32(buf,8); 
			Int16 blockAlign     = FileUtil.BytesLE_ToInt16(buf,12);
			Int16 bitResolution  = 8; 
			Int64 lengthMs       = 0;
			if(compression == 1)
			{
				bitResolution = FileUtil.BytesLE_ToInt16(buf,14);
				RIFF_Chunk dataChunk = FindChunk("data");
				if(dataChunk != null)
				{
					// Only PCM (compression 1) gets a duration. For example, data of 176400 bytes
					// at 16 bits, 2 channels and 44100 Hz gives 1000 × 176400 / (2 × 2 × 44100) =
					// 1000 ms.
					lengthMs = (1000 * dataChunk.Size / ((bitResolution/8) * numChans * sampleRate));
				}
			}
			waveFormat = new WaveFormat(bitResolution,numChans,lengthMs , sampleRate);
		}

		private void GetWaveInfo()
		{
			//Find info chunk
			int i;
			RIFF_Chunk chunk = null;
			infoChunk = null;
			byte[] buf = new byte[4];
			for(i=0; i < chunks.Count; i++)
			{
				chunk = (RIFF_Chunk)chunks[i];
				if( chunk.ID == "LIST")
				{
					stream.Seek(chunk.Offset+RIFF_Chunk.HEADER_SIZE,SeekOrigin.Begin);
					stream.Read(buf,0,4);
					if(Encoding.ASCII.GetString(buf,0,4) == "INFO")
					{
						infoChunk = chunk;
						// This goes negative when the declared size runs past the end of the file,
						// so it is clamped to zero below.
						bytesAfterInfoChunk = stream.Length - (chunk.Offset+RIFF_Chunk.HEADER_SIZE) - chunk.Size;
						if(bytesAfterInfoChunk < 0)
							bytesAfterInfoChunk = 0;
						break;
					}
				}
			}
			if(infoChunk == null)
				return;
			//Parse info chunk
			buf = infoChunk.GetData(stream);
			InfoFrames.Clear();
			int frameSize = 0;
			string frameID = "";
			string frameValue = "";
			// Parsing starts at 4 to skip the "INFO" type bytes.
			i = 4;
			while(i < buf.Length)
			{
				// Zero bytes between frames are padding and are skipped.
				if(buf[i] == 0x00)
				{
					i++;
					continue;
				}
				if(buf.Length - i < RIFF_Chunk.HEADER_SIZE)
					break;
				frameID = Encoding.ASCII.GetString(buf,i,4);
				i += 4;
				frameSize = FileUtil.BytesLE_ToInt32(buf,i);
				i += 4;
				// A negative size, or one running past the buffer, ends parsing; frames read up to
				// that point are kept.
				if(frameSize < 0 || frameSize > buf.Length - i)
					break;
				frameValue = Encoding.ASCII.GetString(buf,i,frameSize);
				// TrimZeros strips the NUL padding, and anything after it, from the stored text.
				InfoFrames.Add(new WaveInfoFrame(FileUtil.TrimZeros(frameValue),frameID));
				i += frameSize;
			}
		}
	}
}
