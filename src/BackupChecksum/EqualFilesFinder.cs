/*
 * Looks for files in a source whose content matches entries read from the checksum files found
 * under a target path, and writes a text report. The source is either a checksum file, whose rows
 * are used directly, or a folder whose files are hashed through CalcChecksumJob. Each source
 * checksum and size is matched against the target rows, and with verification on, each candidate
 * is also compared byte by byte through MainForm.compareFiles. Progress goes through a JobState
 * shown by a separate status thread. With an empty source path, the target rows are only listed.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System;

namespace BackupChecksum
{
    class EqualFilesFinder
    {
        /// <summary>
        /// Not readonly: findEqualFiles can switch it off, and that also holds for any later call
        /// on the same instance.
        /// </summary>
        private bool doVerify;
        private readonly bool logMatched;
        private readonly bool logUnmatched;
        private readonly bool logMatchedSelfRefs;

        private List<FileInfo> files = new List<FileInfo>();
        private readonly List<string[]> sourceRows = new List<string[]>();

        public EqualFilesFinder(bool doVerify, bool logMatched, bool logUnmatched, bool logMatchedSelfRefs)
        {
            this.doVerify = doVerify;
            this.logMatched = logMatched;
            this.logUnmatched = logUnmatched;
            this.logMatchedSelfRefs = logMatchedSelfRefs;
        }

        /// <summary>
        /// Thread entry; args must be a string array of source path, target path and report path.
        /// </summary>
        public void findEqualFiles(object args)
        {
            string[] ar = (string[])args;

            string sourcePath = ar[0];
            string equalTargetPath = ar[1];
            string outFile = ar[2];
            List<string> errorList = new List<string>();
            List<string[]> equalTargetFileList = new List<string[]>();

            bool sourceIsChecksumFile = MainForm.isChecksumFile(sourcePath);

            // SEARCHING FOR FILES AND EQUAL FILES
            JobState jobState = new JobState("Searching for equal files", sourcePath + " and " + equalTargetPath, true);
            if (!sourcePath.Equals(""))
            {
                if (sourceIsChecksumFile)
                {
                    MainForm.readChecksumFile(sourcePath, sourceRows);
                }
                else
                {
                    // Only the folder case fills files and totalBytes; with a checksum-file
                    // source, files stays empty, which getCurrentFilename relies on.
                    MainForm.getFiles(sourcePath, errorList, out files, out jobState.totalBytes);
                }
            }
            List<FileInfo> equalTargetFiles;
            MainForm.getFiles(equalTargetPath, errorList, out equalTargetFiles, out _);
            foreach (FileInfo fileI in equalTargetFiles)
            {
                // Every file found under the target path is parsed as a checksum file into one
                // combined list.
                MainForm.readChecksumFile(fileI.FullName, equalTargetFileList);
            }
            StreamWriter textWriter = new StreamWriter(new FileStream(outFile, FileMode.Create, FileAccess.Write), UTF8Encoding.UTF8);

            equalTargetFileList.Sort(ChksumComparer.getSizeCsumComparer());
            // Only one of the two lists is filled by the branch above, so this is the number of
            // source items.
            jobState.totalFiles = files.Count + sourceRows.Count;
            jobState.currentFile = 0;

            Thread newThread = new Thread(MainForm.newStatus);
            newThread.Start(jobState);
            // Blocks until the status display has been shown, as signalled through mreStatus.
            jobState.mreStatus.WaitOne();

            if (sourcePath.Equals(""))
            {
                foreach (string[] entry in equalTargetFileList)
                {
                    // Listing mode: each target row is written as checksum|size|path, in
                    // size-then-checksum order.
                    textWriter.WriteLine(entry[(int)ColIndex.CHECKSUM] + "|" + entry[(int)ColIndex.FILESIZE] + "|" + entry[(int)ColIndex.PATH]);
                }
            }
            else
            {
                if (doVerify)
                {
                    // Verification needs a base path to rebuild full file names; this is judged
                    // from the first source row only, and a notice goes into the report when it is
                    // missing.
                    if (sourceRows.Count > 0 && sourceRows[0][(int)ColIndex.BASEPATH] == null)
                    {
                        textWriter.WriteLine("#");
                        textWriter.WriteLine("#");
                        textWriter.WriteLine("# Limitation: No base path information given in target checksum file");
                        textWriter.WriteLine("#         --> Equality verification disabled");
                        textWriter.WriteLine("#");
                        textWriter.WriteLine("#");
                        textWriter.WriteLine();

                        doVerify = false;
                    }
                }

                CalcChecksumJob checksumJob = null;
                if (!sourceIsChecksumFile)
                {
                    // Hashing starts in the background now, and the loop below pulls one result
                    // per pass in file-list order.
                    checksumJob = new CalcChecksumJob(jobState, files, MainForm.bufSize, MainForm.bufCount, MainForm.numCalcThreads);
                }
                // currentFile is both the source index and the progress count; every path that
                // finishes an item increments it, while a break leaves it at the aborted item.
                while (jobState.currentFile < jobState.totalFiles && jobState.bIsRunning)
                {
                    string[] sourceEntry;
                    if (sourceIsChecksumFile)
                    {
                        sourceEntry = sourceRows[jobState.currentFile];
                    }
                    else
                    {
                        CalcChecksumJob.FileResult fileResult = checksumJob.GetNextResult();
                        if (fileResult == null)
                        {
                            // Job was aborted early
                            textWriter.WriteLine("# Aborted!");
                            break;
                        }
                        if (fileResult.exception != null)
                        {
                            // There was a problem accessing that file
                            textWriter.WriteLine(fileResult.fileInfo.FullName);
                            textWriter.WriteLine("   # CANNOT READ FILE: " + fileResult.exception.Message);
                            textWriter.WriteLine();

                            // Recorded inline in the report and again in the closing error list.
                            errorList.Add(fileResult.fileInfo.FullName + "|" + fileResult.exception.Message);
                            jobState.currentFile++;
                            continue;
                        }

                        // Checksum and length become 16-digit uppercase hex text, because
                        // ChksumPredicate matches by string equality against the target rows; this
                        // two-element row carries only the columns it reads.
                        string checksum = fileResult.checksum.ToString("X16");
                        string fileLengthPadded = fileResult.fileInfo.Length.ToString("X16");
                        sourceEntry = new string[]{ checksum, fileLengthPadded };
                    }

                    while (jobState.bIsPaused && jobState.bIsRunning)
                    {
                        Thread.Sleep(100);
                    }

                    ChksumPredicate predicate = new ChksumPredicate(sourceEntry);
                    // Candidates are the target rows with the same checksum text and size text;
                    // names play no part.
                    List<string[]> fileEntriesInDest = equalTargetFileList.FindAll(predicate.entryEquals());

                    if (fileEntriesInDest.Count == 0)
                    {
                        if (logUnmatched)
                        {
                            textWriter.WriteLine(getCurrentFilename(jobState.currentFile));
                            textWriter.WriteLine("   # NO MATCHES");
                            textWriter.WriteLine();
                        }
                    }
                    else if (sourceEntry[(int)ColIndex.CHECKSUM].Equals("0000000000000000"))
                    {
                        // Zero sized file (matches only with zero sized file by chance)
                        textWriter.WriteLine(getCurrentFilename(jobState.currentFile));
                        textWriter.WriteLine("   # Empty file");
                        textWriter.WriteLine();
                    }
                    else if (doVerify)
                    {
                        bool unmatched = true;
                        bool showFile = false;
                        bool[] actualMatches = new bool[fileEntriesInDest.Count];
                        bool[] selfRef = new bool[fileEntriesInDest.Count];
                        bool[] readable = new bool[fileEntriesInDest.Count];
                        // Each candidate with a base path is compared with the source file; an
                        // exception from the comparison marks it unreadable instead of ending the
                        // run, and the loop stops early on abort.
                        for (int i = 0; i < fileEntriesInDest.Count && jobState.bIsRunning; ++i)
                        {
                            bool byteByByteEqual = false;
                            readable[i] = false;
                            selfRef[i] = false;
                            if (fileEntriesInDest[i][(int)ColIndex.BASEPATH] != null)
                            {
                                string targetFile = fileEntriesInDest[i][(int)ColIndex.BASEPATH] + fileEntriesInDest[i][(int)ColIndex.PATH];
                                string sourceFile = getCurrentFilename(jobState.currentFile);
                                try
                                {
                                    byteByByteEqual = MainForm.compareFiles(sourceFile, targetFile, jobState);
                                    readable[i] = true;
                                }
                                catch (Exception)
                                {
                                    readable[i] = false;
                                }

                                if (byteByByteEqual)
                                {
                                    unmatched = false;
                                    // A match against the very same path is a self-reference; only
                                    // matches elsewhere set showFile.
                                    selfRef[i] = sourceFile.Equals(targetFile);
                                    if (!selfRef[i])
                                    {
                                        showFile = true;
                                    }
                                }
                            }
                            actualMatches[i] = byteByByteEqual;
                        }

                        if (!jobState.bIsRunning)
                        {
                            // An abort during verification skips logging and the currentFile
                            // increment for this item.
                            break;
                        }

                        // Unmatched items appear only when logUnmatched is set; matched ones need
                        // logMatched and, unless self-references are wanted, at least one match at
                        // a different path.
                        if ((unmatched && logUnmatched) || (!unmatched && logMatched && (logMatchedSelfRefs || showFile)))
                        {
                            textWriter.WriteLine(getCurrentFilename(jobState.currentFile));
                            if (unmatched)
                            {
                                textWriter.WriteLine("   # NO MATCHES:");
                            }

                            for (int i = 0; i < fileEntriesInDest.Count; ++i)
                            {
                                // Candidates that were not equal are listed with a reason, except
                                // those with a base path that were readable but differed, which
                                // are left out.
                                if (logMatchedSelfRefs || !selfRef[i])
                                {
                                    if (actualMatches[i])
                                    {
                                        // Actual match AND match based on checksum and filelength
                                        textWriter.WriteLine("   " + getChecksumDescr(fileEntriesInDest[i]));
                                    }
                                    else if (fileEntriesInDest[i][(int)ColIndex.BASEPATH] == null)
                                    {
                                        // NO base path --> no verification possible
                                        textWriter.WriteLine("   # Unknown base path: " + getChecksumDescr(fileEntriesInDest[i]));
                                    }
                                    else if (!readable[i])
                                    {
                                        // Hash match but file cannot be found or read
                                        bool cannotReadFiles = true;
                                        // The existence checks narrow down which side could not be
                                        // read; if both files exist, the generic line is written
                                        // instead.
                                        if (!File.Exists(getCurrentFilename(jobState.currentFile)))
                                        {
                                            textWriter.WriteLine("   # Cannot read file:  " + getCurrentFilename(jobState.currentFile) + "  [Not existing: Target file]");
                                            cannotReadFiles = false;
                                        }
                                        if (!File.Exists(getChecksumFilename(fileEntriesInDest[i])))
                                        {
                                            textWriter.WriteLine("   # Cannot read file:  " + getChecksumDescr(fileEntriesInDest[i]) + "  [Not existing]");
                                            cannotReadFiles = false;
                                        }
                                        if (cannotReadFiles)
                                        {
                                            textWriter.WriteLine("   # Cannot read file:  " + fileEntriesInDest[i][(int)ColIndex.PATH]);
                                        }
                                    }
                                }
                            }
                            textWriter.WriteLine();
                        }
                    }
                    else if (logMatched)
                    {
                        // Without verification, every candidate with the same checksum and size is
                        // reported as a match.
                        textWriter.WriteLine(getCurrentFilename(jobState.currentFile));
                        foreach (string[] entry in fileEntriesInDest)
                        {
                            textWriter.WriteLine("   " + getChecksumDescr(entry));
                        }
                        textWriter.WriteLine();
                    }

                    jobState.currentFile++;
                }
                // Written whenever bIsRunning was cleared, however the loop ended.
                if (!jobState.bIsRunning)
                {
                    textWriter.WriteLine();
                    textWriter.WriteLine("#");
                    textWriter.WriteLine("# Aborted!");
                    textWriter.WriteLine("#");
                    textWriter.WriteLine();
                }
                // ERROR LIST
                if (errorList.Count > 0)
                {
                    textWriter.WriteLine();
                    textWriter.WriteLine("Error list:");
                    textWriter.WriteLine();
                }
                foreach (string error in errorList)
                {
                    textWriter.WriteLine(error);
                }
            }
            textWriter.Close();
            // Close new status
            jobState.status.Invoke(jobState.status.delegateClose);
            MainForm.showDoneMessage(jobState, errorList, outFile);
        }

        /// <summary>
        /// Source item name by index: from the hashed file list when it has entries, otherwise from
        /// the source checksum rows.
        /// </summary>
        private string getCurrentFilename(int index)
        {
            if (files.Count > 0)
            {
                return files[index].FullName;
            }
            else
            {
                return getChecksumFilename(sourceRows[index]);
            }
        }

        /// <summary>
        /// Base path plus stored path, or the stored path alone when no base path is known.
        /// </summary>
        private string getChecksumFilename(string[] checksumEntry)
        {
            return (checksumEntry[(int)ColIndex.BASEPATH] != null ? checksumEntry[(int)ColIndex.BASEPATH] : "") + checksumEntry[(int)ColIndex.PATH];
        }

        /// <summary>
        /// Appends the row's base-path label in parentheses.
        /// </summary>
        private string getChecksumDescr(string[] checksumEntry)
        {
            return getChecksumFilename(checksumEntry) + " (" + checksumEntry[(int)ColIndex.BASEPATH_LABEL] + ")";
        }
    }
}
