// Stand-in for Mono.Android's java.io classes used here: File is a path on the machine's disk.
using System;
using Android.Runtime;

namespace Java.IO
{
	[Register ("java/io/File", DoNotGenerateAcw = true)]
	public partial class File : Java.Lang.Object
	{
		readonly string path;

		public File (string pathname)
		{
			path = pathname;
		}

		public File (File parent, string child)
			: this (System.IO.Path.Combine (parent.path, child))
		{
		}

		public virtual string Path {
			get { return path; }
		}

		public virtual string AbsolutePath {
			get { return System.IO.Path.GetFullPath (path); }
		}

		public virtual File AbsoluteFile {
			get { return new File (AbsolutePath); }
		}

		public virtual bool Exists ()
		{
			return System.IO.File.Exists (path) || System.IO.Directory.Exists (path);
		}

		/// <summary>
		/// Java's mkdirs returns false when it cannot make the folder, but this stub returns false
		/// only when the folder already exists and otherwise lets Directory.CreateDirectory throw,
		/// for example when the path is a file.
		/// </summary>
		public virtual bool Mkdirs ()
		{
			if (System.IO.Directory.Exists (path))
				return false;
			System.IO.Directory.CreateDirectory (path);
			return true;
		}

		/// <summary>Java's File.toString is the path as given.</summary>
		public override string ToString ()
		{
			return path;
		}
	}

	[Register ("java/io/IOException", DoNotGenerateAcw = true)]
	public partial class IOException : Java.Lang.Exception
	{
		public IOException () { }
		public IOException (string message) : base (message) { }
		public IOException (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}
