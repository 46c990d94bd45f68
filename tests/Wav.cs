using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Symefen.Media.Tests
{
	/// <summary>
	/// Builds small RIFF files in a temp folder and reads their chunks back.
	/// </summary>
	static class Wav
	{
		public static byte[] Chunk(string id, byte[] body)
		{
			MemoryStream ms = new MemoryStream();
			ms.Write(Encoding.ASCII.GetBytes(id), 0, 4);
			ms.Write(BitConverter.GetBytes(body.Length), 0, 4);
			ms.Write(body, 0, body.Length);
			if(body.Length % 2 == 1)
				ms.WriteByte(0);
			return ms.ToArray();
		}

		/// <summary>
		/// fmt chunk of a 44100 Hz, 16 bit, stereo file; tag 1 is PCM.
		/// </summary>
		public static byte[] Format(short tag)
		{
			byte[] body = new byte[16];
			BitConverter.GetBytes(tag).CopyTo(body, 0);
			BitConverter.GetBytes((short)2).CopyTo(body, 2);
			BitConverter.GetBytes(44100).CopyTo(body, 4);
			BitConverter.GetBytes(44100 * 4).CopyTo(body, 8);
			BitConverter.GetBytes((short)4).CopyTo(body, 12);
			BitConverter.GetBytes((short)16).CopyTo(body, 14);
			return Chunk("fmt ", body);
		}

		public static byte[] Data(int length)
		{
			byte[] body = new byte[length];
			for(int i = 0; i < length; i++)
				body[i] = (byte)(i % 251);
			return Chunk("data", body);
		}

		/// <summary>
		/// LIST/INFO chunk; each frame is given as "IART=value" and stored with its NUL.
		/// </summary>
		public static byte[] Info(params string[] frames)
		{
			MemoryStream ms = new MemoryStream();
			ms.Write(Encoding.ASCII.GetBytes("INFO"), 0, 4);
			foreach(string frame in frames)
			{
				byte[] chunk = Chunk(frame.Substring(0, 4), Encoding.ASCII.GetBytes(frame.Substring(5) + "\0"));
				ms.Write(chunk, 0, chunk.Length);
			}
			return Chunk("LIST", ms.ToArray());
		}

		/// <summary>
		/// Writes RIFF, size, form and the chunks to a new folder; the TagList names the file.
		/// </summary>
		public static TagList Write(string form, params byte[][] chunks)
		{
			MemoryStream ms = new MemoryStream();
			ms.Write(Encoding.ASCII.GetBytes(form), 0, 4);
			foreach(byte[] chunk in chunks)
				ms.Write(chunk, 0, chunk.Length);
			string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			File.WriteAllBytes(Path.Combine(dir, "test.wav"), Chunk("RIFF", ms.ToArray()));
			TagList tags = new TagList();
			tags.FilePath = dir;
			tags.FileName = "test.wav";
			return tags;
		}

		public static List<KeyValuePair<string, byte[]>> Chunks(byte[] file)
		{
			List<KeyValuePair<string, byte[]>> chunks = new List<KeyValuePair<string, byte[]>>();
			for(int pos = 12; pos + 8 <= file.Length; )
			{
				byte[] body = new byte[BitConverter.ToInt32(file, pos + 4)];
				Array.Copy(file, pos + 8, body, 0, body.Length);
				chunks.Add(new KeyValuePair<string, byte[]>(Encoding.ASCII.GetString(file, pos, 4), body));
				pos += 8 + body.Length + body.Length % 2;
			}
			return chunks;
		}
	}
}
