using System;
using System.Collections;
namespace Symefen.Media
{
	/// <summary>
	/// Ordered list of FrameInfo entries; each Add returns the index of the new item.
	/// </summary>
	public class FrameList:CollectionBase
	{
		/// <summary>
		/// FrameInfo add function to inform the all frames info that are actually reading.
		/// </summary>
		/// <param name="FrameName">Name of the frame.</param>
		/// <param name="FrameValue">Value of the frame.</param>
		/// <param name="FrameType">Type of the frame (Technical, general, sample description...)</param>
		public int Add(string FrameName,string FrameValue,string FrameType)
			{
				return InnerList.Add(new FrameInfo(FrameName,FrameValue,FrameType));
			}

		/// <summary>
		/// Frames added without a type get an empty string, not null.
		/// </summary>
		public int Add(string FrameName,string FrameValue)
			{
				return Add(FrameName,FrameValue,"");
			}

		public int Add(FrameInfo fi)
			{
				return InnerList.Add(fi);
			}

		public FrameInfo this[int i]
			{
				get{return (FrameInfo)InnerList[i];}
				set{InnerList[i]=value;}
			}
	}
}
