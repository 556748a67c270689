/*
 * Pairs a raw-format display name with its file extensions, and ToString returns the name so any
 * list showing it displays that.
 */
using System.Collections.Generic;

namespace PhotoFileOrganizer
{
	public class RawType
	{
		private readonly string _name;

		public RawType(string name, List<string> extensions)
		{
			_name = name;
			Extensions = extensions;
		}

		public List<string> Extensions { get; }

		public override string ToString()
		{
			return _name;
		}
	}
}
