/*
 * Holds the shared progress and control state of one long-running job, which worker threads and
 * the status display read and write without locking. Abort and TogglePause only flip flags, and
 * workers poll bIsRunning and bIsPaused.
 */
using System.Threading;
using System;

namespace BackupChecksum
{
    public class JobState
    {
        public readonly String operation;
        public readonly String path;
        public readonly bool supportPause;

        public readonly DateTime startTime;
        public readonly ManualResetEvent mreStatus; // is set when status is showen

        public bool bIsRunning = true;
        public DateTime sincePauseTime; // measures pause time
        public TimeSpan additionalTime; // Measured pause time
        public bool bIsPaused;

        public int totalFiles = 0, currentFile;
        public ulong totalBytes = 0, processedBytes;
        public Status status;

        public JobState(string operation, string path, bool supportPause = false)
        {
            this.operation = operation;
            this.path = path;
            this.supportPause = supportPause;
            startTime = DateTime.Now;
            sincePauseTime = startTime;
            mreStatus = new ManualResetEvent(false);
        }

        internal void Abort()
        {
            bIsRunning = false;
        }

        /// <summary>
        /// Has no effect unless the job was created with supportPause; returns the resulting pause
        /// state either way.
        /// </summary>
        internal bool TogglePause()
        {
            if (supportPause)
            {
                bIsPaused = !bIsPaused;
            }
            return bIsPaused;
        }
    }
}
