/*
 * Static helpers that split a file path into drive, directory, root name and extension, and
 * rebuild chosen parts. GetFilePathAttributes does the split on the fully resolved path, and
 * GetModifiedFilePath joins whichever parts its four flags select; the single-purpose getters are
 * fixed flag combinations over that pair. Other methods add a prefix or suffix to the name, find
 * an unused numbered name next to an existing file, or test whether a path names a directory.
 * Missing input usually yields null or false plus a debug log entry.
 */
using System;
using System.IO;
using Common.Logging;

namespace Common.Util
{
	/// <summary>
	/// Summary description for FileNameHelper.
	/// </summary>
	public class FileNameHelper : HelperClassBase
	{
		/// <summary>
		/// Selects name and extension only; for example, C:\dir\a.txt gives a.txt.
		/// </summary>
		public static string GetFileNameFrom(string filePath)
		{
			return(GetModifiedFilePath(filePath, false, false, true, true));
		}

		public static string GetRootFileNameFrom(string filePath)
		{
			return(GetModifiedFilePath(filePath, false, false, true, false));
		}
		
		/// <summary>
		/// For C:\dir\a.txt, drive gives "C:", path appends "\dir", a separator is added, then "a",
		/// giving C:\dir\a.
		/// </summary>
		public static string GetFilePathWithoutExtensionFrom(string filePath)
		{
			return(GetModifiedFilePath(filePath, true, true, true, false));
		}
		
		public static bool HasExtension(string filename)
		{
			bool	ret		= false;
			
			string	ext		= GetExtensionFrom(filename);
			
			if (!HelperClassBase.EmptyString(ext))
			{
				ret		= true;
			}
			
			return(ret);
		}
		
		public static string GetExtensionFrom(string filename)
		{
			return(GetModifiedFilePath(filename, false, false, false, true));
		}

		/// <summary>
		/// Parts are appended in the order drive, path, name, extension. ret starts as null, and C#
		/// concatenation treats null as empty, so the first part needs no special case. A null
		/// filePath returns null after logging.
		/// </summary>
		public static string GetModifiedFilePath(string filePath, 
			bool includeDrive, bool includePath, 
			bool includeRootFileName, bool includeExtension)
		{
			string		ret		= null;
			
			if (filePath != null)
			{
				string		drive		= null;
				string		path		= null;
				string		rootFileName = null;
				string		extension	= null;
				
				FileNameHelper.GetFilePathAttributes(filePath, 
					ref drive, ref path, ref rootFileName, ref extension);
				
				if (includeDrive)
				{
					// GetFilePathAttributes strips the volume separator from the drive, so it is
					// put back here.
					ret		= ret + drive + Path.VolumeSeparatorChar;
				}
				
				if (includePath)
				{
					ret		= ret + path;
				}
				
				if (includeRootFileName)
				{
					// A null value here means neither drive nor path was added, so no separator
					// goes before the name.
					if (ret != null)
					{
						ret		= ret + Path.DirectorySeparatorChar;
					}
					
					ret		= ret + rootFileName;
				}
				
				if (   includeExtension
					&& !HelperClassBase.EmptyString(extension))
				{
					ret		= ret + "." + extension;
				}
			}
			else
			{
				Logs.Dbg.Log("FileNameHelper", "GetModifedFilePath", "No file/path provided");
			}
			
			return(ret);
		}
		
		/// <summary>
		/// Works on Path.GetFullPath, so a relative input is resolved against the current
		/// directory. For example, C:\dir\a.txt gives drive C, path \dir, root a and extension txt.
		/// The ref outputs are left untouched when HelperClassBase.EmptyObject reports filePath
		/// empty.
		/// </summary>
		public static void GetFilePathAttributes(string filePath, 
			ref string drive, ref string path, 
			ref string rootFileName, ref string extension)
		{
			if (!HelperClassBase.EmptyObject(filePath))
			{
				string		fullFilePath		= Path.GetFullPath(filePath);
				
				drive		= Path.GetPathRoot(fullFilePath);
				
				char		drivechar	= Path.VolumeSeparatorChar;
				// Keeps only the text before the volume separator, so C:\ becomes C. A root
				// without one, such as a UNC share, is kept whole.
				int			poschar		= drive.IndexOf(drivechar);
				
				if (poschar >= 0)
				{
					drive		= drive.Substring(0, poschar);
				}
				
				// GetDirectoryName returns null for a root, hence the null check. Otherwise
				// everything up to and including the volume separator is cut, leaving for example
				// \dir.
				path		= Path.GetDirectoryName(fullFilePath);
				poschar		= (path != null) ? path.IndexOf(drivechar) : -1;
				
				if (poschar >= 0)
				{
					path		= path.Substring(poschar + 1);
				}
				
				rootFileName	= Path.GetFileNameWithoutExtension(fullFilePath);
				extension		= Path.GetExtension(fullFilePath);
				
				// Path.GetExtension includes the leading dot; it is removed so extensions are held
				// without it.
				if (   !HelperClassBase.EmptyString(extension) 
					&& extension[0] == '.')
				{
					extension	= extension.Substring(1);
				}
			}
		}
		
		/// <summary>
		/// Returns an array of the same length, with each entry mapped through GetModifiedFilePath;
		/// a null entry gives a null result.
		/// </summary>
		public static string [] GetModifiedFilePaths(string [] filePaths, 
			bool includeDrive, bool includePath, 
			bool includeRootFileName, bool includeExtension)
		{
			string []		ret		= null;
			
			if (filePaths != null)
			{
				int				count	= filePaths.Length;
				
				ret				= new string[count];
				
				for (int i = 0; i < count; ++i)
				{
					string		filePath	= filePaths[i];
					
					ret[i]		= GetModifiedFilePath(filePath,
						includeDrive, includePath, 
						includeRootFileName, includeExtension);
				}
			}
			else
			{
				Logs.Dbg.Log("FileNameHelper", "GetModifiedFilePaths", 
					"No file/paths provided");
			}
			
			return(ret);
		}	
		
		public static bool IsDirectory(string path)
		{
			bool		ret			= false;
			
			if (path != null)
			{
				string		fullPath	= Path.GetFullPath(path);
				
				// Trailing separators are trimmed, except on a bare root, so that GetDirectoryName
				// yields the parent and the full path can be looked up among the parent's
				// subdirectories.
				if (fullPath.Length > Path.GetPathRoot(fullPath).Length)
				{
					fullPath	= fullPath.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
				}
				
				string		dirPath		= Path.GetDirectoryName(fullPath);
				
				// A null parent means the path is itself a root, which is checked directly.
				if (dirPath == null)
				{
					ret		= Directory.Exists(fullPath);
				}
				else if (Directory.Exists(dirPath))
				{
					try
					{
						string [] paths		= Directory.GetDirectories(dirPath);
						
						// The path counts as a directory only if it is found in its parent's
						// subdirectory list. An exception while listing is logged and leaves the
						// result false.
						ret		= StringArrayHelper.HasString(paths, fullPath);
					}
					catch(System.Exception E)
					{
						Logs.Dbg.LogExceptionError("FileNameHelper", 
							"IsDirectory", E);
					}
				}
			}
			else
			{
				Logs.Dbg.Log("FileNameHelper", "IsDirectory", "No file/path provided");
			}
			
			return(ret);
		}
		
		
		/// <summary>
		/// When no file exists at filePath, returns that path through NewString. Otherwise it tries
		/// rootName_1, rootName_2 and so on in the same directory until one is free; for example,
		/// if a.txt exists it returns a_1.txt, or a_2.txt if a_1.txt exists too.
		/// </summary>
		public static string GetUnusedVersionOfFileName(string filePath)
		{
			string		ret		= null;
			
			if (!HelperClassBase.EmptyObject(filePath))
			{
				if (File.Exists(filePath))
				{
					string		drive		= null;
					string		path		= null;
					string		rootFileName = null;
					string		extension	= null;
				
					FileNameHelper.GetFilePathAttributes(filePath, 
						ref drive, ref path, ref rootFileName, ref extension);
					
					if (drive.Length < 2)
					{
						drive	+= Path.VolumeSeparatorChar;
					}
					
					if (path[0] != Path.DirectorySeparatorChar)
					{
						path	= Path.DirectorySeparatorChar + path;
					}
					
					if (!StringHelper.EndingMatches(path, "" + Path.DirectorySeparatorChar))
					{
						path	+= Path.DirectorySeparatorChar;
					}
					
					// The extension from GetFilePathAttributes has no dot, so the dot is restored
					// before it is joined to the numbered name.
					if (   !HelperClassBase.EmptyString(extension)
						&& extension[0] != '.')
					{
						extension	= "." + extension;
					}
					
					int		num		= 1;
					
					do
					{
						// num is incremented after use, so the first candidate ends in _1. The
						// loop stops at the first name for which File.Exists is false.
						ret		= Path.Combine(Path.GetDirectoryName(Path.GetFullPath(filePath)), 
							rootFileName + "_" + (num++) + extension);
					}
					while(File.Exists(ret));
				}
				else
				{
					ret		= HelperClassBase.NewString(filePath);
				}
			}	
			else
			{
				Logs.Dbg.Log("FileNameHelper", "GetUnusedVersionOfFileName", 
					"No file/path provided");
			}
			
			return(ret);
		}
		
		/// <summary>
		/// Inserts the prefix before the root name; for example, C:\dir\a.txt with pre_ gives
		/// C:\dir\pre_a.txt. Returns null if either argument is empty.
		/// </summary>
		public static string AddPrefixToFileName(string filePath, string prefix)
		{
			string		ret		= null;
			
			if (!HelperClassBase.EmptyObject(filePath))
			{
				if (!HelperClassBase.EmptyObject(prefix))
				{
					string		drive		= null;
					string		path		= null;
					string		rootFileName = null;
					string		extension	= null;
				
					FileNameHelper.GetFilePathAttributes(filePath, 
						ref drive, ref path, ref rootFileName, ref extension);
					
					ret		= drive + Path.VolumeSeparatorChar + path + Path.DirectorySeparatorChar + prefix + 
						rootFileName + (HelperClassBase.EmptyString(extension) ? "" : "." + extension);
				}
				else
				{
					Logs.Dbg.Log("FileNameHelper", "AddPrefixToFileName", 
						"No prefix to add");
				}
			}	
			else
			{
				Logs.Dbg.Log("FileNameHelper", "AddPrefixToFileName", 
					"No file/path provided");
			}
			
			return(ret);
		}

		/// <summary>
		/// Inserts the suffix between the root name and the extension; for example, C:\dir\a.txt
		/// with _old gives C:\dir\a_old.txt.
		/// </summary>
		public static string AddSuffixToFileName(string filePath, string suffix)
		{
			string		ret		= null;
			
			if (!HelperClassBase.EmptyObject(filePath))
			{
				if (!HelperClassBase.EmptyObject(suffix))
				{
					string		drive		= null;
					string		path		= null;
					string		rootFileName = null;
					string		extension	= null;
				
					FileNameHelper.GetFilePathAttributes(filePath, 
						ref drive, ref path, ref rootFileName, ref extension);
					
					ret		= drive + Path.VolumeSeparatorChar + path + Path.DirectorySeparatorChar + 
						rootFileName + suffix + (HelperClassBase.EmptyString(extension) ? "" : "." + extension);
				}
				else
				{
					Logs.Dbg.Log("FileNameHelper", "AddPrefixToFileName", 
						"No suffix to add");
				}
			}	
			else
			{
				Logs.Dbg.Log("FileNameHelper", "AddPrefixToFileName", 
					"No file/path provided");
			}
			
			return(ret);
		}
		
		/// <summary>
		/// Selects drive and directory only; for example, C:\dir\a.txt gives C:\dir, with no
		/// trailing separator.
		/// </summary>
		public static string GetPathFrom(string filePath)
		{
			return(GetModifiedFilePath(filePath, true, true, false, false));
		}
	}
}
