// Stand-in for the TIFF reader of the com.drew metadata library, which can't be had here.
// It holds only the members that PhotoFileOrganizer calls and hands the reading on to the NuGet package MetadataExtractor.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using com.drew.metadata;
using MetadataExtractor;
using MetadataExtractor.Formats.Exif;

namespace com.drew.imaging.tiff
{
	public static class TiffMetadataReader
	{
		public static Metadata ReadMetadata(FileInfo file)
		{
			using (var stream = file.OpenRead())
			{
				return new Metadata(MetadataExtractor.Formats.Tiff.TiffMetadataReader.ReadMetadata(stream).OfType<ExifDirectoryBase>().Select(d => new AbstractDirectory(d)).ToList());
			}
		}
	}
}

namespace com.drew.metadata
{
	public class Metadata
	{
		private readonly List<AbstractDirectory> _directories;

		public Metadata(List<AbstractDirectory> directories)
		{
			_directories = directories;
		}

		public IEnumerator GetDirectoryIterator()
		{
			return _directories.GetEnumerator();
		}
	}

	public class AbstractDirectory
	{
		private readonly ExifDirectoryBase _exifDirectory;

		public AbstractDirectory(ExifDirectoryBase exifDirectory)
		{
			_exifDirectory = exifDirectory;
		}

		public bool ContainsTag(int tag)
		{
			return _exifDirectory.ContainsTag(tag);
		}

		public DateTime GetDate(int tag)
		{
			if (_exifDirectory.TryGetDateTime(tag, out var date))
				return date;
			throw new MetadataExtractor.MetadataException("Tag " + tag + " holds no date");
		}

		public string GetString(int tag)
		{
			return _exifDirectory.GetString(tag);
		}
	}
}
