using System;

namespace Symefen.Media.WaveInfo
{
	/// <summary>
	/// Helper class
	/// </summary>
	public class FileUtil
	{
		///********************** Static methods *********************
		public static string TrimZeros(string s)
		{
			if(s != null)
			{
				int i = s.IndexOf('\0');
				if(i < s.Length && i >= 0)
					s = s.Substring(0, i);
			}
			return s;
		}

		public static int BytesLE_ToInt32 (byte[] buff, int offset)
		{
			Int32 b1 = buff[offset];
			Int32 b2 = buff[offset+1] << 8;
			Int32 b3 = buff[offset+2] << 16;
			Int32 b4 = buff[offset+3] << 24;
			return b1 | b2 | b3 | b4;
		}

		public static Int16 BytesLE_ToInt16 (byte[] buff, int offset)
		{
			int b1 = buff[offset];
			int b2 = buff[offset+1] << 8;	
			return (Int16)(b1 | b2);
		}

		/// <summary>
		/// Convert Motorola byte order integer byte array into Int32
		/// </summary>
		public static Int32 BytesBE_ToInt32(byte[] buff,int offset)
		{
			Int32 b1 = buff[offset] << 24;
			Int32 b2 = buff[offset+1] << 16;
			Int32 b3 = buff[offset+2] << 8;
			Int32 b4 = buff[offset+3];
			return (b1 | b2 | b3 | b4);
		}

		public static Int16 BytesBE_ToInt16 (byte[] buff, int offset)
		{
			int b1 = buff[offset] << 8;
			int b2 = buff[offset+1];	
			return (Int16)(b1 | b2);
		}

		/// <summary>
		///  Convert 32 bit integer into MSB byte array, and place it in to buff[] at specified offset. 
		/// </summary>
		public static void Int32ToBytesBE(int i , byte[] buff , int offset)
		{
			buff[offset] = (byte)((i & 0xFF000000) >> 24);
			buff[offset+1] = (byte)((i & 0xFF0000) >> 16);
			buff[offset+2] = (byte)((i & 0xFF00) >> 8);
			buff[offset+3] = (byte)(i & 0xFF);
		}

		/// <summary>
		/// Convert 32 bit integer into LSB byte array, and place it in to buff[] at specified offset. 
		/// </summary>
		public static void Int32ToBytesLE(int i , byte[] buff , int offset)
		{
			buff[offset] = (byte)(i & 0xFF);
			buff[offset+1] = (byte)((i & 0xFF00) >> 8);
			buff[offset+2] = (byte)((i & 0xFF0000) >> 16);
			buff[offset+3] = (byte)((i & 0xFF000000) >> 24);
		}
	}
}
