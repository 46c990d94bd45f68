/*
 * Command-line tool that picks a tag reader by the file's lowercased extension. If Property=Value
 * pairs follow the file, it writes them into the file through a WAV property bag. It then loads
 * and prints the file's tag fields, frames and technical details. An exception anywhere in editing
 * or reading is printed to standard error and gives exit code 1.
 */
using System;
using System.ComponentModel;
using System.IO;
using Symefen.Media.WaveInfo;

namespace Symefen.Media.Example
{
	/// <summary>
	/// Does the part of the program that loads the tag readers: Example FILE [Property=Value ...]
	/// </summary>
	class Program
	{
		static int Main(string[] args)
		{
			if(args.Length == 0)
			{
				Console.WriteLine("usage: Example FILE [Property=Value ...]");
				return 0;
			}
			string file = args[0];
			ITagIO reader = null;
			// A later matching reader replaces an earlier one, so the last match wins.
			foreach(ITagIO io in new ITagIO[] {new File_WAV()})
				if(Array.IndexOf(io.SupportedExt, Path.GetExtension(file).ToLower()) >= 0)
					reader = io;
			if(reader == null)
			{
				Console.Error.WriteLine("No reader for " + file);
				return 1;
			}
			try
			{
				if(args.Length > 1)
				{
					PB_WAV bag = new PB_WAV();
					bag.Load(file);
					PropertyDescriptorCollection props = TypeDescriptor.GetProperties(bag);
					for(int i = 1; i < args.Length; i++)
					{
						int eq = args[i].IndexOf('=');
						// An argument with no '=', or one that starts with '=', yields no name and
						// is reported as unknown. The value is everything after the first '=', so
						// it may contain more '=' signs.
						PropertyDescriptor prop = eq > 0 ? props[args[i].Substring(0, eq)] : null;
						if(prop == null)
						{
							Console.Error.WriteLine("Unknown property: " + args[i]);
							// Returning here skips Save, so none of the earlier pairs reach the
							// file.
							return 1;
						}
						prop.SetValue(bag, args[i].Substring(eq + 1));
					}
					bag.Save();
				}
				// The bag has already saved by this point, so the printed tags reflect the edited
				// file.
				TagList tags = new TagList();
				tags.FilePath = Path.GetDirectoryName(Path.GetFullPath(file));
				tags.FileName = Path.GetFileName(file);
				reader.Load(tags);
				foreach(TagField field in tags.Fields.Values)
					if(field.Data != null)
						Console.WriteLine("{0}: {1}", field.Name, field.Data);
				foreach(FrameInfo frame in reader.FramesInfo(tags))
					Console.WriteLine("{0} ({1}): {2}", frame.Name, frame.Type, frame.Value);
				foreach(FrameInfo frame in reader.TechnicalInfo(tags))
					Console.WriteLine("{0}: {1}", frame.Name, frame.Value);
			}
			catch(Exception e)
			{
				Console.Error.WriteLine(e.Message);
				return 1;
			}
			return 0;
		}
	}
}
