using System;
namespace Symefen.Media
{
	/// <summary>
	/// Exception type to be used as a warning message.
	/// </summary>
	public class Warning:Exception
	{
		/// <summary>
		/// Carries only the message text; no inner exception is kept.
		/// </summary>
		public Warning(string message):base(message)
		{
		
		}
	}
}
