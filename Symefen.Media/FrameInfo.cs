/*
 * Holds one name, value and type triple as public fields, all set once by the constructor.
 */
using System;
namespace Symefen.Media
{
	public class FrameInfo
	{
		public string Name;
		public string Value;
		public string Type;

		public FrameInfo(string FrameName,string FrameValue,string FrameType)
			{
				this.Name=FrameName;
				this.Value=FrameValue;
				this.Type=FrameType;
			}
	}
}
