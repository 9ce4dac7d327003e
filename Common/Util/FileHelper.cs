#region Imports

using System;
using System.IO;
using Common.Logging;

#endregion

namespace Common.Util
{
    #region FileHelper Class

	/// <summary>
	/// Helper class for file manipulation functions
	/// </summary>
	public class FileHelper : HelperClassBase
    {
		#region Static Public Functions

        /// <summary>
        /// Checks if a file exists
        /// </summary>
        /// <param name="filePath">Path to check for existence of file</param>
        /// <returns>True if it exists, false otherwise</returns>
		public static bool FileExists(string filePath)
		{
			// File.Exists returns false rather than throwing for a null, empty or invalid path, or
			// when access is denied.
			bool fileExists = File.Exists(filePath);
            return fileExists;
        }

        /// <summary>
        /// Checks if a file's archive bit has been set
        /// </summary>
        /// <param name="filePath">Path to check for setting of archive bit of file</param>
        /// <returns>True if it's set, false otherwise</returns>
		public static bool FileHasBeenArchived(string filePath)
		{
			bool fileHasBeenArchived = false;

            if ( ! EmptyObject(filePath) )
            {
    			try
    			{
    				// A missing or unreadable file throws here; it is caught and logged, and false
    				// is returned.
    				fileHasBeenArchived = (File.GetAttributes(filePath) & FileAttributes.Archive) == FileAttributes.Archive;
    			}
    			catch (Exception exception)
    			{
    				Logs.Dbg.LogExceptionError("FileHelper", "FileHasBeenArchived", exception);
    			}
            }
			else
			{
                Logs.Dbg.Log("FileHelper", "FileHasBeenArchived", "No file/path provided");
			}

            return fileHasBeenArchived;
        }

        /// <summary>
        /// Sets a file's archive bit
        /// </summary>
        /// <param name="filePath">Path to set archive bit of file</param>
        /// <returns>True if it's set, false otherwise</returns>
		public static bool SetFileHasBeenArchived(string filePath)
		{
			bool success = false;

            if ( ! EmptyObject(filePath) )
            {
    			try
    			{
    				// Read-modify-write keeps every other attribute on the file.
    				FileAttributes attributes = File.GetAttributes(filePath);
    				attributes |= FileAttributes.Archive;
					File.SetAttributes(filePath, attributes);
					success = true;
    			}
    			catch (Exception exception)
    			{
    				Logs.Dbg.LogExceptionError("FileHelper", "SetFileHasBeenArchived", exception);
    			}
            }
			else
			{
                Logs.Dbg.Log("FileHelper", "SetFileHasBeenArchived", "No file/path provided");
			}

			return success;
        }

        /// <summary>
        /// Delete a file (read-only files are made writable first), and traps any exception that might happen
        /// </summary>
        /// <param name="filePath">File to delete</param>
        /// <returns>True if deletion succeeded</returns>
		public static bool DeleteFile(string filePath)
		{
			// Passes false, so read-only files are made writable and then deleted.
			return DeleteFile(filePath, false);
		}

		/// <summary>
		/// Delete a file, and traps any exception that might happen
		/// </summary>
		/// <param name="filePath">File to delete</param>
		/// <param name="ignoreIfReadOnly">Ignore delete operation if readonly</param>
		/// <returns>True if deletion succeeded</returns>
		public static bool DeleteFile(string filePath, bool ignoreIfReadOnly)
		{
			bool success = true;

            if ( EmptyObject(filePath) )
            {
                Logs.Dbg.Log("FileHelper", "DeleteFile", "No file specified");
                // An empty path counts as success, as does a file that does not exist: there is
                // nothing to delete.
                return success;
            }

            try
            {
                if ( FileExists(filePath) )
                {
					if ( IsReadOnly(filePath) )
					{
						if (!ignoreIfReadOnly)
						{
							// The result of MakeWritable is not checked; if it failed, File.Delete
							// throws and the catch returns false.
							MakeWritable(filePath);
							File.Delete(filePath);
						}
						else
						{
							// With ignoreIfReadOnly, a read-only file stays in place and false is
							// returned.
							success = false;
						}
					}
					else
					{
						File.Delete(filePath);
					}
                }
            }
            catch (Exception exception)
            {
                Logs.Dbg.LogExceptionError("FileHelper", "DeleteFile", exception);
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Make a file writable (i.e. remove read-only attribute), and trap any exception
        /// </summary>
        /// <param name="filePath">File to make writable</param>
        /// <returns>True if file already writable or if it was made writable, false otherwise</returns>
        public static bool MakeWritable(string filePath)
        {
            bool success = false;

            try
            {
                if ( ! EmptyObject(filePath) )
                {
                    // Clearing only the ReadOnly bit keeps the others. For example, ReadOnly |
                    // Archive (1 | 32 = 33) becomes Archive (32).
                    int attributesWithWritable = (int)File.GetAttributes(filePath);
                    int readonlyAttributeValue = (int)FileAttributes.ReadOnly;
                    attributesWithWritable &= ~readonlyAttributeValue;
                    File.SetAttributes(filePath, (FileAttributes)attributesWithWritable);

                    success = true;
                }
                else
                {
                    Logs.Dbg.Log("FileHelper", "MakeWritable", "No file/path specified");
                }
            }
            catch (Exception exception)
            {
                Logs.Dbg.LogExceptionError("FileHelper", "MakeWritable", exception);
            }

            return success;
        }

        /// <summary>
        /// Checks if a file is read-only
        /// </summary>
        /// <param name="filePath">Path of file to check for read-only attribute</param>
        /// <returns>True if it is read-only</returns>
        public static bool IsReadOnly(string filePath)
        {
            bool readOnly = false;

            if ( ! EmptyObject(filePath) )
            {
                // This is not caught here, so a missing file throws to the caller; DeleteFile's
                // catch handles that case.
                FileAttributes attribs = File.GetAttributes(filePath);
                attribs &= FileAttributes.ReadOnly;

                if (attribs == FileAttributes.ReadOnly)
                {
                    readOnly = true;
                }
            }
            else
            {
                Logs.Dbg.Log("FileHelper", "IsReadOnly", "No file/path specified");
            }

            return readOnly;
        }

		/// <summary>
		/// Checks if given file is newer than the second given file
		/// </summary>
		/// <param name="fileToCompare">Path and filename of file being checked for newest-ness</param>
		/// <param name="fileBeingComparedTo">Path and filename of file being checked against to see if file being checked is the newest</param>
		/// <returns>>If file being checked is the newest, false otherwise</returns>
		public static bool FileIsNewerThan(string fileToCompare, string fileBeingComparedTo)
		{
			bool fileToCompareIsNewer = false;

			if (fileToCompare != null)
			{
				if (fileBeingComparedTo != null)
				{
					// If any other comparison fails, there has been a BIG time warp
					DateTime dateFileToCompare = DateTime.MinValue;
					try
					{
						// For a missing file, GetLastWriteTime returns a fixed early placeholder
						// time instead of throwing. MinValue is used only when it does throw, for
						// example on an invalid path.
						dateFileToCompare = File.GetLastWriteTime(fileToCompare);
					} catch {}

					DateTime dateFileBeingComparedTo = DateTime.MinValue;
					try
					{
						dateFileBeingComparedTo = File.GetLastWriteTime(fileBeingComparedTo);
					} catch {}

					// Strictly greater, so equal timestamps, or two failed lookups, mean "not
					// newer".
					fileToCompareIsNewer = dateFileToCompare > dateFileBeingComparedTo;
				}
				else
				{
					Logs.Dbg.Log("FileHelper", "FileIsNewerThan", "No file to compare it to specified");
				}
			}
			else
			{
				Logs.Dbg.Log("FileHelper", "FileIsNewerThan", "No file to compare specified");
			}

			return fileToCompareIsNewer;
		}

        /// <summary>
        /// Replaces the given file with a copy of a given file
        /// </summary>
        /// <param name="originalFile">Path and filename of file to replace</param>
        /// <param name="fileToReplaceItWith">Path and filename of file to replace it with</param>
        /// <returns>True if successful, false otherwise</returns>
        public static bool ReplaceWithCopyOf(string originalFile, string fileToReplaceItWith)
        {
            // Argument order flips here because CopyFile takes the source first and the
            // destination second.
            return CopyFile(fileToReplaceItWith, originalFile, true);
        }

        /// <summary>
        /// Replaces the given file with a copy of a given file if the file given for replacing the original is newer than the one being replaced
        /// </summary>
        /// <param name="originalFile">Path and filename of file to replace</param>
        /// <param name="fileToReplaceItWith">Path and filename of file to replace it with (if that file is NEWER than the one being replaced)</param>
        /// <returns>True if the files were replaced, or if the file to do the replacing is older than the file to be replaced, false otherwise</returns>
        public static bool ReplaceWithCopyOfIfNewer(string originalFile, string fileToReplaceItWith)
        {
			bool success = false;

            if (originalFile != null)
            {
                if (fileToReplaceItWith != null)
                {
					// Preset to true, so a replacement that is not newer still reports success;
					// only a failed copy returns false.
					success = true;

					bool fileToReplaceItWithIsNewerThanOriginalFile = FileIsNewerThan(fileToReplaceItWith, originalFile);

					if (fileToReplaceItWithIsNewerThanOriginalFile)
                    {
                        success = ReplaceWithCopyOf(originalFile, fileToReplaceItWith);
                    }
                }
                else
                {
                    Logs.Dbg.Log("FileHelper", "ReplaceWithCopyOfIfNewer", "No file to replace it with specified");
                }
            }
            else
            {
                Logs.Dbg.Log("FileHelper", "ReplaceWithCopyOfIfNewer", "No original file specified");
            }
           
            return success;
        }

        /// <summary>
        /// Renames a file (overwrites any existing file if it exists)
        /// </summary>
        /// <param name="originalFilePath">Original path (if not given, just path to filename is assumed) and filename of file to rename</param>
        /// <param name="newFileName">Filename of new file name</param>
        /// <returns>True if file was renamed, false otherwise</returns>
        public static bool RenameFile(string originalFilePath, string newFileName)
        {
            bool camsFileRenamed = false;

			if (originalFilePath != null)
            {
                if (newFileName != null)
                {
                    // Check if the file to rename exists
                    try
                    {
                        // A bare file name is placed in the original file's directory. For
                        // example, (@"C:\a\old.txt", "new.txt") renames to C:\a\new.txt.
                        if (Path.GetFileName(newFileName) == newFileName)
                        {
                            newFileName = Path.Combine(Path.GetDirectoryName(originalFilePath), newFileName);
                        }
                        if ( File.Exists(originalFilePath) )
                        {
							// Make it writable
							camsFileRenamed = MakeWritable(originalFilePath);
							if (camsFileRenamed)
							{
								// Check if the file we are going to rename to already exists
								if ( File.Exists(newFileName) )
								{
									// An existing target is made writable and deleted first,
									// because File.Move throws IOException when the destination
									// exists.
									camsFileRenamed = MakeWritable(newFileName);
									if (camsFileRenamed)
									{
										// Delete it, we are going to give its name to the original file
										File.Delete(newFileName);
									}
								}

								if (camsFileRenamed)
								{
                            		File.Move(originalFilePath, newFileName);
								}
							}
                        }
                        else
                        {
                            Logs.Dbg.Log("FileHelper", "RenameFile", "File to rename doesn't exist");
                        }
                    }
                    catch (Exception exception)
                    {
                        Logs.Dbg.LogExceptionError("FileHelper", "RenameFile", exception);
                        camsFileRenamed = false;
                    }
                }
                else
                {
                    Logs.Dbg.Log("FileHelper", "RenameFile", "No filename to rename it to specified");
                }
            }
            else
            {
                Logs.Dbg.Log("FileHelper", "RenameFile", "No original file/path specified");
            }

            return camsFileRenamed;
        }

        /// <summary>
        /// Copies a file with option for replacing any file at given "copy to path".  Automatically creates the director to copy file to if it doesn't exist already.
        /// </summary>
        /// <param name="fromFilePath">Path and filename to copy from</param>
        /// <param name="toFilePath">Path and filename to copy to</param>
        /// <param name="replaceIfExists">Replace existing file if it's already there</param>
        /// <returns>true if copy successful, false otherwise</returns>
        public static bool CopyFile(string fromFilePath, string toFilePath, bool replaceIfExists)
        {
            bool success = false;

			if (fromFilePath != null)
            {
                if (toFilePath != null)
                {
                    try
                    {
                        string toPath = FileNameHelper.GetModifiedFilePath(toFilePath, true, true, false, false);
                        InsureFullPathExists(toPath);

						// Insure any file in destination isn't set as read-only, or else there
						// will be an exception (which at the least will muck our logs up, and
						// at the worst will cause problems for the system
						if (FileExists(toFilePath))
						{
							// Normal clears ReadOnly so File.Copy can overwrite. The attributes
							// are reset even when replaceIfExists is false, in which case
							// File.Copy still throws IOException for an existing file.
							SetAttributes(toFilePath, FileAttributes.Normal);
						}

                        File.Copy(fromFilePath, toFilePath, replaceIfExists);
						success = true;
                    }
                    catch (Exception exception)
                    {
                        LoggingHelper.DoublyLogExceptionError("FileHelper", "CopyFile", exception);
                    }
                }
                else
                {
                    Logs.Dbg.Log("FileHelper", "CopyFile", "No destination filename specified");
                }
            }
            else
            {
                Logs.Dbg.Log("FileHelper", "CopyFile", "No source file specified");
            }

            return success;
        }

		/// <summary>
		/// Copies a directory plus any subdirectories.  Automatically creates the directories to copy file to if they don't exist already.
		/// Will overwrite existing files in destination directories
		/// </summary>
		/// <param name="fromDirectoryPath">Path to with full file path and name to copy</param>
		/// <param name="toDirectoryPath">Path to with full file path and name to copy to</param>
		/// <param name="filterString">String to filter our files with</param>
		/// <param name="copySubDirectories">True if subdirectories should be copied, false otherwise</param>
		/// <returns>true if copy successful, false otherwise</returns>
		public static bool CopyDirectory(string fromDirectoryPath, string toDirectoryPath, string filterString, bool copySubDirectories)
		{
			// Starts true. Any failed subdirectory or file copy sets it to false, but the rest of
			// the copy still continues.
			bool success = true;

			if ( ! EmptyObject(fromDirectoryPath) )
			{
				if ( ! EmptyObject(toDirectoryPath) )
				{
					if (copySubDirectories)
					{
						string[] subDirectories = null;
						
						try
						{
							// Failure here is silent and leaves success unchanged, so unreadable
							// subdirectories are skipped. filterString is not applied to
							// directories.
							subDirectories = Directory.GetDirectories(fromDirectoryPath, "*.*");
						} catch {}

						if (subDirectories != null)
						{
							for (int i = 0; i < subDirectories.Length; i++)
							{
								string subDirectory = subDirectories[i];
								if (subDirectory != null)
								{
									// Always passes true, so every level below is copied once
									// subdirectories are requested.
									bool copyDirectorySucceeded = CopyDirectory(subDirectory, toDirectoryPath + Path.DirectorySeparatorChar + StringHelper.SubStringAfterLastInstanceOf(subDirectory, fromDirectoryPath), filterString, true);
									if ( ! copyDirectorySucceeded )
									{
										success = false;
									}
								}
								else
								{
									Logs.Dbg.Log("FileHelper", "CopyDirectory", "No directory at " + i);
								}
							}
						}
					}

					string[] selectedFiles = null;
					
					try
					{
						// Unlike the directory listing, a failure here, for example a null
						// filterString, marks the whole copy as failed.
						selectedFiles = Directory.GetFiles(fromDirectoryPath, filterString);
					} catch { success = false; }

					if (selectedFiles != null)
					{
						for (int i = 0; i < selectedFiles.Length; i++)
						{
							string selectedFile = selectedFiles[i];
							if (selectedFile != null)
							{
								// Always overwrites existing files in the destination.
								bool copyFileSucceeded = CopyFile(selectedFile, toDirectoryPath + Path.DirectorySeparatorChar + StringHelper.SubStringAfterLastInstanceOf(selectedFile, fromDirectoryPath), true);
								if ( ! copyFileSucceeded )
								{
									success = false;
								}
							}
							else
							{
								Logs.Dbg.Log("FileHelper", "ProcessDirectory", "No filename at " + i);
							}
						}
					}
				}
				else
				{
					Logs.Dbg.Log("FileHelper", "CopyDirectory", "No destination filename specified");
				}
			}
			else
			{
				Logs.Dbg.Log("FileHelper", "CopyDirectory", "No source file specified");
			}

			return success;
		}

		/// <summary>
		/// Insures the given path exists (exists checking is done FULLY, which means to the folder level) .  Automatically creates the given path if it doesn't exist already.
		/// </summary>
		/// <param name="path">Path to full check for existence</param>
		/// <returns>true if the path exists or was created, false otherwise</returns>
		public static bool InsureFullPathExists(string path)
        {
            bool success = false;

            if (path != null)
            {
                try
                {
                    // CreateDirectory builds every missing level, does nothing if the directory
                    // already exists, and throws if the path names an existing file.
                    Directory.CreateDirectory(path);
                    // No exception?! It must have been created
                    success = true;
                }
                catch (Exception exception)
                {
                    Logs.Dbg.LogExceptionError("FileHelper", "InsureFullPathExists", exception);
                }

            }
            else
            {
                Logs.Dbg.Log("FileHelper", "InsureFullPathExists", "No path specified");
            }

            return success;
        }

        /// <summary>
        /// Sets the attributes of the given file
        /// </summary>
        /// <param name="filePath">Filename of file to change attributes of</param>
        /// <param name="attributes">FileAttribute to set the file to</param>
        /// <returns>True if succeeded, false otherwise</returns>
        public static bool SetAttributes(string filePath, FileAttributes attributes)
        {
            bool success = false;

            if (filePath != null)
            {
                // A missing file returns false without logging anything.
                if ( File.Exists(filePath) )
                {
                    try
                    {
                        File.SetAttributes(filePath, attributes);
                        success = true;
                    }
                    catch (Exception exception)
                    {
                        Logs.Dbg.LogExceptionError("FileHelper", "SetAttributes", exception);
                    }
                }
            }
            else
            {
                Logs.Dbg.Log("FileHelper", "SetAttributes", "No file/path specified");
            }

            return success;
        }

        /// <summary>
        /// Reads a text file and returns it's contents as a string
        /// </summary>
        /// <returns>String read in or null if no file given or problem reading in selected file</returns>
		public static string ReadTextFile(string filePath)
        {
			string result = null; // default to null since that will tell the caller that this INPUT should be ignored

			Logs.Dbg.Log(EmptyObject(filePath), "FileHelper", "ReadTextFile", "No file/path provided");

			if ( ! EmptyObject(filePath) )
			{
				Common.Readers.ReadTextFileFileReader reader = new Common.Readers.ReadTextFileFileReader(filePath);
				result = reader.ReadFile();
			}

            return result;
        }

        /// <summary>
        /// Writes a string to a text file
        /// </summary>
        /// <param name="selectedFilePath">Path of file to write</param>
        /// <param name="stringToWrite">String to write to text file</param>
        /// <returns>True if succeeded, false otherwise</returns>
        public static bool WriteTextFile(string selectedFilePath, string stringToWrite)
        {
            // Any exception from the writer leaves this false.
            bool success = false;
            try
            {
				Common.Logging.LogWriters.FileLogWriter logFileWriter = new Common.Logging.LogWriters.FileLogWriter(selectedFilePath);

                // Clear the previously created text file
				logFileWriter.ResetOutput();

				// Write to the created text file
				success = logFileWriter.Write(stringToWrite);
				if (success)
				{
					// Close writer
					success = logFileWriter.Close();
					Logs.Dbg.Log(!success, "FileHelper", "WriteTextFile", "Failed to write text string to '" + selectedFilePath + "'");
				}
				else
				{
					Logs.Dbg.Log("FileHelper", "WriteTextFile", "Failed to write text string to '" + selectedFilePath + "'");
				}
            }
            catch (Exception exception)
            {
                Logs.Dbg.LogExceptionError("FileHelper", "WriteTextFile", exception);
            }

            return success;
        }

        /// <summary>
        /// Writes out to a given filepath an array of byte
        /// </summary>
        /// <param name="fullPath">File to write</param>
        /// <param name="bytesToWrite">Byte array to write to file</param>
        /// <returns>True if succeeded, false otherwise</returns>
        public static bool WriteBinaryFile(Uri fullPath, byte[] bytesToWrite)
        {
            bool success = false;
            
            if (fullPath != null)
            {
                if (bytesToWrite != null)
                {
                    try
                    {
                        // LocalPath turns a file URI into an operating-system path. WriteAllBytes
                        // creates or overwrites the file, and an empty array gives an empty file.
                        File.WriteAllBytes(fullPath.LocalPath, bytesToWrite);
                        success = true;
                    }
                    catch (Exception exception)
                    {
                        Logs.Dbg.LogExceptionError("FileHelper", "WriteBinaryFile", exception);
                    }
                }
                else
                {
                    Logs.Dbg.Log("FileHelper", "WriteBinaryFile", "No bytes to write provided");
                }
            }
            else
            {
                Logs.Dbg.Log("FileHelper", "WriteBinaryFile", "No file/path provided");
            }

            return success;
        }

        /// <summary>
        /// Reads an entire binary file and returns it's bytes read in
        /// </summary>
        /// <returns>Byte array of file's content or null if problem reading in selected file</returns>
        public static byte[] ReadBinaryFile(Uri fullPath)
        {
            byte[] bytesReadIn = null;

            if (fullPath != null)
            {
                if ( File.Exists(fullPath.LocalPath) )
                {
                    try
                    {
                        // The whole file is read into memory at once.
                        bytesReadIn = File.ReadAllBytes(fullPath.LocalPath);
                    }
                    catch (Exception exception)
                    {
                        Logs.Dbg.LogExceptionError("FileHelper", "ReadBinaryFile", exception);
                    }
                }
                else
                {
                    Logs.Dbg.Log("FileHelper", "WriteBinaryFile", "The '" + fullPath.AbsolutePath + "' file/path does not exist");
                }
            }
            else
            {
                Logs.Dbg.Log("FileHelper", "WriteBinaryFile", "No file/path provided");
            }

            return bytesReadIn;
        }

		/// <summary>
		/// Backup passed-in file path (appends the given backup file extension), then deletes it and replaces it with replacement text
		/// </summary>
		/// <param name="originalFilePath">Path to text file to replace with replacement text</param>
		/// <param name="backupFileExtension">Extension to give backup text file</param>
		/// <param name="replacementText">Text to replace original's contents with</param>
		/// <returns>True if succeeded, false otherwise</returns>
		public static bool BackUpTextFileIfItExistsAndReplaceItWithTextRegardless(string originalFilePath, string backupFileExtension, string replacementText)
		{
			// An exception at any step skips the write and returns false.
			bool success = true;
			
		    try
			{
				// Check if the textfile exists
				if ( File.Exists(originalFilePath) )
				{
					// Check if the previous backup exists
					string backupFilePath = originalFilePath + "." + backupFileExtension;
					// The old backup is deleted first because File.Move throws when the
					// destination already exists.
					if ( File.Exists(backupFilePath) )
					{
						// Delete the backup since we are going to replace it
						File.Delete(backupFilePath);
					}
					// Moving frees the original path, so the replacement text goes into a fresh
					// file. A missing original skips the backup and only writes.
					File.Move(originalFilePath, backupFilePath);
				}

				// Write out file with replacement text
				if (success)
				{
					success = WriteTextFile(originalFilePath, replacementText);
				}
			}
			catch (Exception exception)
			{
				Logs.Dbg.LogExceptionError("FileHelper", "BackUpTextFileIfItExistsAndReplaceItWithTextRegardless", exception);
				success = false;
			}

			return success;
		}

		#endregion
	}

    #endregion  // FileHelper Class
}
