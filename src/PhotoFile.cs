/*
 * Holds one planned rename: a source path, a destination path and an optional camera name.
 * ToString gives a short form of just the two file names, unless Full is set; then it gives the
 * full paths and the camera.
 */
using System.IO;

namespace PhotoFileOrganizer
{
	public class PhotoFile
	{
		public PhotoFile(string sourcePath, string destPath, string camera, bool isTest)
		{
			SourcePath = sourcePath;
			DestPath = destPath;
			Camera = camera;
			IsTest = isTest;
		}

		public string SourcePath { get; }

		public string DestPath { get; }

		public string Camera { get; }

		public bool IsTest { get; }

		public bool Full { get; set; }

		public string ToStringFull()
		{
			var text = SourcePath + " -> " + DestPath;
			if (!string.IsNullOrEmpty(Camera))
				text += " (" + Camera + ")";
			return text;
		}

		public override string ToString()
		{
			if (Full)
				return ToStringFull();
			// With no backslash in DestPath, LastIndexOf gives -1 and the whole string is kept.
			return Path.GetFileName(SourcePath) + " -> " + DestPath.Substring(DestPath.LastIndexOf('\\') + 1);
		}
	}
}
