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
				var exifDirectories = MetadataExtractor.Formats.Tiff.TiffMetadataReader.ReadMetadata(stream).OfType<ExifDirectoryBase>().ToList();
				return new Metadata(new AbstractDirectory(exifDirectories));
			}
		}
	}
}

namespace com.drew.metadata
{
	public class Metadata
	{
		private readonly AbstractDirectory _exifDirectory;

		public Metadata(AbstractDirectory exifDirectory)
		{
			_exifDirectory = exifDirectory;
		}

		public IEnumerator GetDirectoryIterator()
		{
			return new[] { _exifDirectory }.GetEnumerator();
		}
	}

	public class AbstractDirectory
	{
		private readonly List<ExifDirectoryBase> _exifDirectories;

		public AbstractDirectory(List<ExifDirectoryBase> exifDirectories)
		{
			_exifDirectories = exifDirectories;
		}

		public DateTime GetDate(int tag)
		{
			foreach (var directory in _exifDirectories)
			{
				if (directory.TryGetDateTime(tag, out var date))
					return date;
			}
			throw new MetadataExtractor.MetadataException("Tag " + tag + " holds no date");
		}

		public string GetString(int tag)
		{
			return _exifDirectories.Select(d => d.GetString(tag)).FirstOrDefault(s => s != null);
		}
	}
}
