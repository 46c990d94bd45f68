/*
 * Unit tests for TagList keying, change tracking and path handling, and for the indexes that
 * FrameList.Add returns.
 */
using System;
using Xunit;

namespace Symefen.Media.Tests
{
	public class MediaTests
	{
		[Fact]
		public void TagList_KeysFieldsByEnumAndNumber()
		{
			TagList tags = new TagList();
			tags.Title = "Fugue";
			tags.Bitrate = 1411;
			// Number 3 and eFields.title reach the same field object, while an unknown number such
			// as 99 gives null.
			Assert.Same(tags[eFields.title], tags[3]);
			Assert.Equal("Fugue", tags[eFields.title].Data);
			Assert.True(tags[eFields.title].Changed);
			Assert.False(tags[eFields.artist].Changed);
			Assert.Null(tags[99]);
			Assert.Equal(1411, tags.Bitrate);
			tags.FilePath = @"C:\Music";
			// Setting null after a folder keeps the folder, and the stored path gains a trailing
			// backslash that FileFullPath joins with the name.
			tags.FilePath = null;
			tags.FileName = "a.wav";
			Assert.Equal(@"C:\Music\", tags.FilePath);
			Assert.Equal(@"C:\Music\a.wav", tags.FileFullPath);
			tags[eFields.comment].Data = DBNull.Value;
			Assert.Null(tags.Comment);
		}

		[Fact]
		public void FrameList_AddReturnsIndexInOrder()
		{
			FrameList frames = new FrameList();
			Assert.Equal(0, frames.Add("Artist", "Bach", "IART"));
			Assert.Equal(1, frames.Add("Time", "00:00:01"));
			Assert.Equal(2, frames.Add(new FrameInfo("Title", "Fugue", "INAM")));
			// Type is expected to default to an empty string when Add is called without one.
			Assert.Equal("", frames[1].Type);
			Assert.Equal("Bach", frames[0].Value);
			Assert.Equal("INAM", frames[2].Type);
		}
	}
}
