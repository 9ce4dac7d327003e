/*
 * Wraps the WinForms open-file and folder-browser dialogs so a caller gets back a chosen path,
 * several paths, or a file's text, or can write text to a chosen file. Most overloads fill in
 * defaults and forward to a fuller overload. The defaults are the executable's folder from
 * ApplicationHelper.ExecutablePathOnly and the "Text files"/"txt" filter. Each dialog is modal to
 * the given owner form. Cancelling gives null, or false for the write helpers, and reading or
 * writing happens only after a path is chosen.
 */
using System;
using System.Windows.Forms;
using Common.Util;

namespace CommonWin.Util
{ 
	public class DialogHelper : HelperClassBase
	{
		public static string GetFullFilePathFromUser( Form owner, string fileTypeDescription, string defaultFileExtension )
		{
			// checkFileExists is false here, so the user may type the name of a file that does not
			// exist yet.
			return GetFullFilePathFromUser( owner, ApplicationHelper.ExecutablePathOnly(), fileTypeDescription, defaultFileExtension, false );
		}

		public static string GetFullFilePathFromUser( Form owner, string fileTypeDescription, string defaultFileExtension, bool checkFileExists )
		{
			return GetFullFilePathFromUser( owner, ApplicationHelper.ExecutablePathOnly(), fileTypeDescription, defaultFileExtension, checkFileExists );
		}

		public static string GetFullFilePathFromUser( Form owner, string initialFilePath, string fileTypeDescription, string defaultFileExtension, bool checkFileExists )
		{
			string ret = null;

			OpenFileDialog openFileDialog1 = new OpenFileDialog();

			openFileDialog1.InitialDirectory = FileNameHelper.GetPathFrom( initialFilePath );
			// This builds a two-entry filter. For example, "Text files" and "txt" give "Text files
			// (*.txt)|*.txt|All files (*.*)|*.*".
			openFileDialog1.Filter = fileTypeDescription + " (*." + defaultFileExtension + ")|*." + defaultFileExtension + "|All files (*.*)|*.*";
			// FilterIndex counts from 1, so the caller's extension filter is selected first rather
			// than "All files".
			openFileDialog1.FilterIndex = 1 ;
			// With RestoreDirectory set, the process's current directory is put back after the
			// dialog closes, so browsing does not change how relative paths resolve later.
			openFileDialog1.RestoreDirectory = true ;
			// The name box is prefilled with a wildcard under the starting path. For example,
			// "C:\Data" and "txt" give "C:\Data\*.txt".
			openFileDialog1.FileName = initialFilePath+System.IO.Path.DirectorySeparatorChar+"*"+"."+defaultFileExtension;
			openFileDialog1.CheckFileExists = checkFileExists;

			// The method returns null unless the user confirms with OK.
			if ( openFileDialog1.ShowDialog( owner ) == DialogResult.OK )
			{
				ret = openFileDialog1.FileName;
			}

			return ret;
		}

		public static string GetDirectoryPathFromUser( Form owner, string caption )
		{
			return GetDirectoryPathFromUser( owner, caption, ApplicationHelper.ExecutablePathOnly() );
		}

		public static string GetDirectoryPathFromUser( Form owner, string caption, string initialPath )
		{
			string ret = null;

			FolderBrowserDialog folderBrowserDialog1 = new FolderBrowserDialog();

			folderBrowserDialog1.Description = caption;
			folderBrowserDialog1.RootFolder = System.Environment.SpecialFolder.Desktop;
			// The dialog opens at initialPath, inside a tree rooted at the Desktop.
			folderBrowserDialog1.SelectedPath = initialPath;
			folderBrowserDialog1.ShowNewFolderButton = true;

			if ( folderBrowserDialog1.ShowDialog(owner) == DialogResult.OK )
			{
				ret = folderBrowserDialog1.SelectedPath;
			}

			return ret;
		}

		public static string GetTextFilePathFromUserAndReadIt( Form owner, string initialFilePath, out string selectedFilePath )
		{
			return GetTextFilePathFromUserAndReadIt( owner, initialFilePath, "Text files", "txt", out selectedFilePath );
		}

		public static string GetTextFilePathFromUserAndReadIt( Form owner, out string selectedFilePath )
		{
			return GetTextFilePathFromUserAndReadIt( owner, ApplicationHelper.ExecutablePathOnly(), "Text files", "txt", out selectedFilePath );
		}

		public static string GetTextFilePathFromUserAndReadIt( Form owner, string initialFilePath, string fileTypeDescription, string defaultFileExtension, out string selectedFilePath )
		{
			string ret = null;

			// Passing true makes the dialog accept only files that already exist, so ReadTextFile
			// is never handed a name the user made up.
			selectedFilePath = GetFullFilePathFromUser( owner, initialFilePath, fileTypeDescription, defaultFileExtension, true );

			// On cancel, selectedFilePath comes back null and the method returns null without
			// reading anything.
			if ( !EmptyObject( selectedFilePath ) )
			{
				ret = FileHelper.ReadTextFile( selectedFilePath );
			}

			return ret;
		}

		public static bool GetTextFilePathFromUserAndWriteToIt( Form owner, string initialFilePath, out string selectedFilePath, string fileTypeDescription, string defaultFileExtension, string stringToWrite, bool insureFileExists )
		{
			bool ret = false;

			// insureFileExists is passed on as checkFileExists. When it is false, the user may
			// name a new file to create.
			selectedFilePath = GetFullFilePathFromUser( owner, initialFilePath, fileTypeDescription, defaultFileExtension, insureFileExists );

			if ( !EmptyObject( selectedFilePath ) )
			{
				// The result is whatever WriteTextFile reports; cancelling the dialog leaves it
				// false.
				ret = FileHelper.WriteTextFile( selectedFilePath, stringToWrite );
			}

			return ret;
		}

		public static bool GetTextFilePathFromUserAndWriteToIt( Form owner, string initialFilePath, out string selectedFilePath, string stringToWrite, bool insureFileExists )
		{
			return GetTextFilePathFromUserAndWriteToIt( owner, initialFilePath, out selectedFilePath, "Text files", "txt", stringToWrite, insureFileExists );
		}

		public static bool GetTextFilePathFromUserAndWriteToIt( Form owner, out string selectedFilePath, string stringToWrite, bool insureFileExists )
		{
			return GetTextFilePathFromUserAndWriteToIt( owner, ApplicationHelper.ExecutablePathOnly(), out selectedFilePath, stringToWrite, insureFileExists );
		}

		public static string[] GetFullFilePathsFromUser( Form owner, string fileTypeDescription, string defaultFileExtension )
		{
			return GetFullFilePathsFromUser( owner, ApplicationHelper.ExecutablePathOnly(), fileTypeDescription, defaultFileExtension, false );
		}

		public static string[] GetFullFilePathsFromUser( Form owner, string initialFilePath, string fileTypeDescription, string defaultFileExtension, bool checkFileExists )
		{
			string[] ret = null;

			OpenFileDialog openFileDialog1 = new OpenFileDialog();

			openFileDialog1.InitialDirectory = FileNameHelper.GetPathFrom( initialFilePath );
			openFileDialog1.Filter = fileTypeDescription + " (*." + defaultFileExtension + ")|*." + defaultFileExtension + "|All files (*.*)|*.*";
			openFileDialog1.FilterIndex = 1 ;
			openFileDialog1.RestoreDirectory = true ;
			openFileDialog1.FileName = initialFilePath+System.IO.Path.DirectorySeparatorChar+"*"+"."+defaultFileExtension;
			openFileDialog1.CheckFileExists = checkFileExists;
			// Multiselect lets the user pick several files. The result is the whole FileNames
			// array, or null on cancel.
			openFileDialog1.Multiselect = true;

			if ( openFileDialog1.ShowDialog( owner ) == DialogResult.OK )
			{
				ret = openFileDialog1.FileNames;
			}

			return ret;
		}
	}
}
