/*
 * Integration tests that build small RIFF files with the Wav helper, read and rewrite them through
 * WaveTags, File_WAV and PB_WAV, and check the bytes and values that come back. Each Wav.Write
 * call makes its own temporary folder, so no two tests share a file. FileUtil's byte-order helpers
 * are checked on a plain buffer.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Symefen.Media.WaveInfo;
using Xunit;

namespace Symefen.Media.Tests
{
	public class WaveInfoTests
	{
		/// <summary>
		/// Reads the same file into a fresh TagList, so the check sees what is on disk rather than
		/// what is held in memory.
		/// </summary>
		static TagList Reload(TagList tags, File_WAV io)
		{
			TagList read = new TagList();
			read.FilePath = tags.FilePath;
			read.FileName = tags.FileName;
			io.Load(read);
			return read;
		}

		[Fact]
		public void LoadInfo_ReadsFormatAndFrames()
		{
			// 176400 data bytes at 44100 Hz with 4 bytes per frame is exactly one second, so 1000
			// ms; the bitrate is 44100 × 16 × 2 / 1000 = 1411.2, which is expected to come back as
			// 1411.
			TagList tags = Wav.Write("WAVE", Wav.Format(1), Wav.Data(176400), Wav.Info("IART=Bach", "INAM=Fugue"));
			WaveTags wav = new WaveTags(tags.FileFullPath);
			wav.LoadInfo();
			Assert.Equal(16, wav.FormatInfo.BitResolution);
			Assert.Equal(2, wav.FormatInfo.Channels);
			Assert.Equal(44100, wav.FormatInfo.SampleRate);
			Assert.Equal(1411, wav.FormatInfo.Bitrate);
			Assert.Equal(1000, wav.FormatInfo.Miliseconds);
			Assert.Equal(2, wav.InfoFrames.Count);
			WaveInfoFrame artist = (WaveInfoFrame)wav.InfoFrames[0];
			Assert.Equal("IART", artist.ID);
			Assert.Equal(WaveTags.eFrames.Artist, artist.Type);
			Assert.Equal("Bach", artist.Value);
			Assert.Equal("Fugue", wav.GetFrameValue(WaveTags.eFrames.Title));
		}

		[Fact]
		public void LoadInfo_RejectsFilesThatAreNotWave()
		{
			TagList avi = Wav.Write("AVI ", Wav.Format(1));
			// Both the form name and the presence of a fmt chunk are checked, each with its own
			// message.
			Exception e = Assert.ThrowsAny<Exception>(() => new WaveTags(avi.FileFullPath).LoadInfo());
			Assert.Contains("is not valid WAVE file", e.Message);
			TagList noFormat = Wav.Write("WAVE", Wav.Data(40));
			e = Assert.ThrowsAny<Exception>(() => new WaveTags(noFormat.FileFullPath).LoadInfo());
			Assert.Contains("chunk 'fmt ' not found", e.Message);
		}

		[Fact]
		public void SetFrameValue_AddsChangesAndRemoves()
		{
			// LoadInfo is not called, so the path need not exist and the frames are edited only in
			// memory.
			WaveTags wav = new WaveTags("unused.wav");
			wav.SetFrameValue(WaveTags.eFrames.Artist, "Bach");
			Assert.Equal("IART", wav.GetFrameByType(WaveTags.eFrames.Artist).ID);
			wav.SetFrameValue(WaveTags.eFrames.Artist, "Handel");
			Assert.Equal("Handel", wav.GetFrameValue(WaveTags.eFrames.Artist));
			Assert.Single(wav.InfoFrames);
			// Setting null removes the frame instead of storing an empty value, leaving the list
			// empty.
			wav.SetFrameValue(WaveTags.eFrames.Artist, null);
			Assert.Null(wav.GetFrameValue(WaveTags.eFrames.Artist));
			Assert.Null(wav.GetFrameByType(WaveTags.eFrames.Artist));
			Assert.Empty(wav.InfoFrames);
		}

		[Theory]
		[InlineData("none")]
		[InlineData("last")]
		[InlineData("before data")]
		public void SaveInfo_TwiceKeepsOneInfoChunkAndTheAudio(string info)
		{
			byte[] list = Wav.Info("IART=Bach", "ICMT=Organ");
			byte[] data = Wav.Data(4000);
			// The INFO chunk is absent, placed after the audio, or placed before it. In every
			// case, two saves in a row must still leave one LIST chunk, a correct RIFF size and
			// unchanged audio bytes.
			TagList tags = info == "none" ? Wav.Write("WAVE", Wav.Format(1), data)
				: info == "last" ? Wav.Write("WAVE", Wav.Format(1), data, list)
				: Wav.Write("WAVE", Wav.Format(1), list, data);
			WaveTags wav = new WaveTags(tags.FileFullPath);
			wav.LoadInfo();
			wav.SetFrameValue(WaveTags.eFrames.Artist, "Handel");
			wav.SetFrameValue(WaveTags.eFrames.Title, "Air on the G String");
			wav.SetFrameValue(WaveTags.eFrames.Keywords, "fugue");
			wav.SaveInfo();
			wav.SetFrameValue(WaveTags.eFrames.Title, "Aria");
			wav.SetFrameValue(WaveTags.eFrames.Comment, null);
			// Nulling a frame's Value directly, not through SetFrameValue, is also expected to
			// make it read back as null.
			wav.GetFrameByType(WaveTags.eFrames.Keywords).Value = null;
			wav.SaveInfo();

			byte[] file = File.ReadAllBytes(tags.FileFullPath);
			var chunks = Wav.Chunks(file);
			// The header size must equal the file length minus the 8 bytes of RIFF ID and size.
			// The chunks, each padded to an even length, must fill the file exactly.
			Assert.Equal(file.Length - 8, BitConverter.ToInt32(file, 4));
			Assert.Equal(file.Length, 12 + chunks.Sum(c => 8 + c.Value.Length + c.Value.Length % 2));
			Assert.Single(chunks, c => c.Key == "LIST");
			// Skip(8) drops the helper's chunk ID and size, leaving just the 4000 sample bytes.
			Assert.Equal(data.Skip(8), chunks.Single(c => c.Key == "data").Value);
			WaveTags read = new WaveTags(tags.FileFullPath);
			read.LoadInfo();
			Assert.Equal("Handel", read.GetFrameValue(WaveTags.eFrames.Artist));
			Assert.Equal("Aria", read.GetFrameValue(WaveTags.eFrames.Title));
			Assert.Null(read.GetFrameValue(WaveTags.eFrames.Comment));
			Assert.Null(read.GetFrameValue(WaveTags.eFrames.Keywords));
			Assert.Equal(1411, read.FormatInfo.Bitrate);
			// 4000 bytes at 176400 bytes per second is about 22.7 ms, expected as 22.
			Assert.Equal(22, read.FormatInfo.Miliseconds);
		}

		[Fact]
		public void FileWav_LoadFillsTagsAndFormat()
		{
			TagList tags = Wav.Write("WAVE", Wav.Format(1), Wav.Data(176400),
				Wav.Info("IART=Bach", "INAM=Fugue", "ICMT=Organ", "ICRD=1708", "IGNR=Baroque", "IRTD=5"));
			// Each INFO ID is expected to fill one TagList property: IART Artist, INAM Title, ICMT
			// Comment, ICRD Year, IGNR Genre, IRTD Rating.
			new File_WAV().Load(tags);
			Assert.Equal("Bach", tags.Artist);
			Assert.Equal("Fugue", tags.Title);
			Assert.Equal("Organ", tags.Comment);
			Assert.Equal("1708", tags.Year);
			Assert.Equal("Baroque", tags.Genre);
			Assert.Equal("5", tags.Rating);
			Assert.Equal(16, tags.BitResolution);
			Assert.Equal(2, tags.Channels);
			Assert.Equal(44100, tags.SampleRate);
			Assert.Equal(1411, tags.Bitrate);
			Assert.Equal(1000, tags.Miliseconds);
		}

		[Fact]
		public void FileWav_UpdateWritesTagsAndRemoveClearsThem()
		{
			// The file starts without a LIST chunk, so Update has to add one.
			TagList tags = Wav.Write("WAVE", Wav.Format(1), Wav.Data(4000));
			File_WAV io = new File_WAV();
			io.Load(tags);
			tags.Artist = "Bach";
			tags.Title = "Fugue";
			tags.Comment = "Organ";
			tags.Year = "1708";
			tags.Genre = "Baroque";
			tags.Rating = "5";
			io.Update(tags);
			TagList read = Reload(tags, new File_WAV());
			Assert.Equal(new[] {"Bach", "Fugue", "Organ", "1708", "Baroque", "5"},
				new[] {read.Artist, read.Title, read.Comment, read.Year, read.Genre, read.Rating});
			io.Remove(tags);
			File_WAV again = new File_WAV();
			Reload(tags, again);
			Assert.Empty(again.FramesInfo(tags));
		}

		[Theory]
		[InlineData(1, "16bit", "00:00:01")]
		[InlineData(3, "8bit", "00:00:00")]
		public void FileWav_ReportsFramesAndTechnicalInfo(short format, string resolution, string time)
		{
			TagList tags = Wav.Write("WAVE", Wav.Format(format), Wav.Data(176400), Wav.Info("IART=Bach", "INAM=Fugue"));
			File_WAV io = new File_WAV();
			io.Load(tags);
			FrameList frames = io.FramesInfo(tags);
			Assert.Equal(2, frames.Count);
			Assert.Equal(new[] {"Artist", "Bach", "IART"}, new[] {frames[0].Name, frames[0].Value, frames[0].Type});
			Assert.Equal(new[] {"Title", "Fugue", "INAM"}, new[] {frames[1].Name, frames[1].Value, frames[1].Type});
			FrameList tech = io.TechnicalInfo(tags);
			// With format tag 3 and the same fmt body, the report is expected to show 8bit and
			// zero time, while frequency and channels stay the same.
			Assert.Equal(new[] {"Resolution=" + resolution, "Frequency=44100Hz", "Channels=2", "Time=" + time},
				tech.Cast<FrameInfo>().Select(f => f.Name + "=" + f.Value));
		}

		[Fact]
		public void PropertyBag_SetsByNameAndSaves()
		{
			TagList tags = Wav.Write("WAVE", Wav.Format(1), Wav.Data(4000), Wav.Info("IART=Bach", "ICMT=Organ"));
			PB_WAV bag = new PB_WAV();
			bag.Load(tags.FileFullPath);
			PropertyDescriptorCollection props = TypeDescriptor.GetProperties(bag);
			Assert.Equal("Bach", props["Artist"].GetValue(bag));
			props["Artist"].SetValue(bag, "Handel");
			props["Keywords"].SetValue(bag, "fugue");
			// An empty string is kept as a value, unlike null, and must survive a save, a reload
			// and a second save.
			props["Comment"].SetValue(bag, "");
			bag.Save();
			PB_WAV read = new PB_WAV();
			read.Load(tags.FileFullPath);
			Assert.Equal("Handel", read.Artist);
			Assert.Equal("fugue", read.Keywords);
			Assert.Equal("", read.Comment);
			read.Save();
			read.Load(tags.FileFullPath);
			Assert.Equal("", read.Comment);
		}

		[Fact]
		public void FileUtil_ConvertsBothByteOrdersAndTrimsZeros()
		{
			byte[] buf = new byte[6];
			// Offset 1 is used so the checks also show that the bytes on either side stay zero.
			FileUtil.Int32ToBytesLE(0x12345678, buf, 1);
			Assert.Equal(new byte[] {0, 0x78, 0x56, 0x34, 0x12, 0}, buf);
			Assert.Equal(0x12345678, FileUtil.BytesLE_ToInt32(buf, 1));
			Assert.Equal((short)0x5678, FileUtil.BytesLE_ToInt16(buf, 1));
			FileUtil.Int32ToBytesBE(-2, buf, 1);
			Assert.Equal(new byte[] {0, 0xFF, 0xFF, 0xFF, 0xFE, 0}, buf);
			Assert.Equal(-2, FileUtil.BytesBE_ToInt32(buf, 1));
			// Offset 3 reads FF FE, the low two bytes of the big-endian -2, back as a short.
			Assert.Equal((short)-2, FileUtil.BytesBE_ToInt16(buf, 3));
			// TrimZeros is expected to cut at the first NUL and drop any text after it.
			Assert.Equal("Bach", FileUtil.TrimZeros("Bach\0\0x"));
			Assert.Equal("Bach", FileUtil.TrimZeros("Bach"));
			Assert.Equal("", FileUtil.TrimZeros("\0\0"));
		}
	}
}
