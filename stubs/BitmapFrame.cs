// Stand-in for the JPEG metadata part of WPF's PresentationCore, which Mono lacks.
// It holds only the members that PhotoFileOrganizer calls and hands the reading on to the NuGet package MetadataExtractor.
using System.Globalization;
using System.IO;
using System.Linq;
using MetadataExtractor;
using MetadataExtractor.Formats.Exif;
using MetadataExtractor.Formats.Jpeg;

namespace System.Windows.Media.Imaging
{
	public class BitmapFrame
	{
		private BitmapFrame(BitmapMetadata metadata)
		{
			Metadata = metadata;
		}

		public BitmapMetadata Metadata { get; }

		public static BitmapFrame Create(Stream bitmapStream)
		{
			var directories = JpegMetadataReader.ReadMetadata(bitmapStream);
			var ifd0 = directories.OfType<ExifIfd0Directory>().FirstOrDefault();
			var subIfd = directories.OfType<ExifSubIfdDirectory>().FirstOrDefault();
			string dateTaken = null;
			if (subIfd != null && subIfd.TryGetDateTime(ExifDirectoryBase.TagDateTimeOriginal, out var date))
				dateTaken = date.ToString(CultureInfo.CurrentCulture);
			return new BitmapFrame(new BitmapMetadata(dateTaken, ifd0?.GetString(ExifDirectoryBase.TagModel), ifd0?.GetString(ExifDirectoryBase.TagMake)));
		}
	}

	public class BitmapMetadata
	{
		public BitmapMetadata(string dateTaken, string cameraModel, string cameraManufacturer)
		{
			DateTaken = dateTaken;
			CameraModel = cameraModel;
			CameraManufacturer = cameraManufacturer;
		}

		public string DateTaken { get; }

		public string CameraModel { get; }

		public string CameraManufacturer { get; }
	}
}
