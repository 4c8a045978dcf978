/*
 * Computes a 64-bit checksum for each file in a list with a pipeline of threads and hands the
 * results back in list order. A read thread splits each file into chunks and fills pooled JobPiece
 * buffers. Calculation threads sum each chunk as little-endian 64-bit words. An accumulate thread
 * adds these partial sums into the file's FileState, which posts a FileResult once all bytes are
 * counted. A sort thread reorders results by file index into the completion queue that
 * GetNextResult drains, and the read thread finally shuts every stage down, ending with a null
 * result.
 */
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Threading;
using System.IO;
using System;

namespace BackupChecksum
{
    class CalcChecksumJob
    {
        /// <summary>
        /// Outcome for one file: either a checksum, or a non-null exception with checksum left at
        /// 0; index is the file's position in the job's list and drives the reordering done by
        /// Sort.
        /// </summary>
        internal class FileResult
        {
            internal readonly FileInfo fileInfo;
            internal readonly int index;
            internal readonly ulong checksum;
            internal readonly Exception exception;
            
            internal FileResult(in FileInfo fileInfo, in int index, in ulong checksum)
            {
                this.fileInfo = fileInfo;
                this.index = index;
                this.checksum = checksum;
                this.exception = null;
            }

            internal FileResult(in FileInfo fileInfo, in int index, Exception exception)
            {
                this.fileInfo = fileInfo;
                this.index = index;
                this.checksum = 0;
                this.exception = exception;
            }
        }

        /// <summary>
        /// Per-file bookkeeping shared by the read thread, which asks it for chunk sizes, and the
        /// accumulate thread, which adds partial sums; it posts a success result to sortQueue when
        /// the processed bytes equal the file length.
        /// </summary>
        private class FileState
        {
            private readonly FileInfo fileInfo;
            private readonly int fileIndex;
            private readonly int chunkSize;
            private readonly BlockingCollection<FileResult> sortQueue;

            // Next absolute position in file for allocation of data in next(!) buffer
            private long requestedBytes = 0;
            // All bytes which were copied from buffer into array and checksum !result from these is accumulated already!
            private long processedBytes = 0;

            private ulong checksum = 0;

            public FileState(in FileInfo fileInfo, in int fileIndex, in int chunkSize, BlockingCollection<FileResult> sortQueue) {
                this.fileInfo = fileInfo;
                this.fileIndex = fileIndex;
                this.chunkSize = chunkSize;
                this.sortQueue = sortQueue;
            }

            /// <summary>
            /// Hands out the next chunk length, capped at chunkSize, and advances requestedBytes;
            /// e.g. a 10-byte file with chunkSize 4 yields 4, 4, 2 and then false.
            /// </summary>
            public bool GetReadRequest(out int chunkSize) {
                long remainingBytes = fileInfo.Length - requestedBytes;
                if (remainingBytes > 0) {
                    chunkSize = remainingBytes > this.chunkSize ? this.chunkSize : (int)remainingBytes;
                    requestedBytes += chunkSize;
                    return true;
                } else {
                    chunkSize = 0;
                    return false;
                }
            }

            /// <summary>
            /// Partial sums are added with wrapping ulong arithmetic, so chunks may arrive in any
            /// order from the calculation threads; the result is posted when the byte count reaches
            /// the file length, which for an empty file happens on the first call with 0.
            /// </summary>
            public void Accumulate(in int chunkSize, in ulong partialChecksum) {
                checksum += partialChecksum;
                processedBytes += chunkSize;
                if (processedBytes == fileInfo.Length) {
                    sortQueue.Add(new FileResult(fileInfo, fileIndex, checksum));
                } else if (processedBytes > fileInfo.Length) {
                    SetException(new Exception("Too many bytes processed"));
                }
            }

            public void SetException(Exception exception) {
                sortQueue.Add(new FileResult(fileInfo, fileIndex, exception));
            }
        }

        /// <summary>
        /// A reusable buffer plus the data that travels with it: the read thread sets file state
        /// and length, a calculation thread reads the buffer and stores the partial sum, and the
        /// accumulate thread reads all three. A piece sits in one queue or is held by one thread at
        /// a time, so its fields are not locked.
        /// </summary>
        private class JobPiece
        {
            // params
            private FileState fileState;
            private int dataLength; // Actually read bytes
            private readonly byte[] buffer;

            // returns
            private ulong partialChecksum;

            public JobPiece(in int bufferSize) {
                buffer = new byte[bufferSize];
            }

            public void PrepareCalcRequest(in FileState fileState, in int dataLength, out byte[] buffer) {
                this.fileState = fileState;
                this.dataLength = dataLength;
                buffer = this.buffer;
            }

            public void GetCalcRequest(out byte[] buffer, out int dataLength) {
                buffer = this.buffer;
                dataLength = this.dataLength;
            }

            public void SetAccuRequest(in ulong partialChecksum) {
                this.partialChecksum = partialChecksum;
            }

            public void GetAccuRequest(out FileState fileState, out int dataLength, out ulong partialChecksum) {
                fileState = this.fileState;
                dataLength = this.dataLength;
                partialChecksum = this.partialChecksum;
            }
        }

        private readonly JobState jobState;
        private readonly List<FileInfo> files;
        private readonly int bufferSize;
        private readonly int numPieces;

        private readonly Thread readThread;
        private readonly Thread[] calcThreads;
        private readonly Thread accuThread;
        private readonly Thread sortThread;

        /// <summary>
        /// Pool of idle pieces; numPieces bounds memory and the number of chunks in flight, and
        /// Read takes all numPieces back to know the pipeline is drained. The stack makes the most
        /// recently returned piece the first to be reused.
        /// </summary>
        private readonly BlockingCollection<JobPiece> freeQueue = new BlockingCollection<JobPiece>(new ConcurrentStack<JobPiece>());
        private readonly BlockingCollection<JobPiece>[] calcQueues;
        private readonly BlockingCollection<JobPiece> accuQueue = new BlockingCollection<JobPiece>();
        private readonly BlockingCollection<FileResult> sortQueue = new BlockingCollection<FileResult>();
        private readonly BlockingCollection<FileResult> completionQueue = new BlockingCollection<FileResult>();

        internal CalcChecksumJob(in JobState jobState, in List<FileInfo> files, in int bufferSize, in int numPieces, in int numCalcThreads)
        {
            this.jobState = jobState;
            this.files = files;
            this.bufferSize = bufferSize;
            this.numPieces = numPieces;

            // Init working queues
            calcQueues = new BlockingCollection<JobPiece>[numCalcThreads];
            for (int i = 0; i < numCalcThreads; ++i)
            {
                // Capacity 1 per calculation thread, so AddToAny in Read blocks until some
                // thread's slot is empty and spreads chunks over the threads that are free.
                calcQueues[i] = new BlockingCollection<JobPiece>(1);
            }

            // Distribute pieces to free queue
            for (int i = 0; i < numPieces; ++i)
            {
                freeQueue.Add(new JobPiece(bufferSize));
            }

            // Start calculation threads
            calcThreads = new Thread[numCalcThreads];
            for (int threadNum = 0; threadNum < numCalcThreads; ++threadNum)
            {
                calcThreads[threadNum] = new Thread(Calc);
                calcThreads[threadNum].Start(new object[] { this, threadNum });
            }

            // Start accumulate thread
            accuThread = new Thread(Accu);
            accuThread.Start(this);

            // Start sort thread
            sortThread = new Thread(Sort);
            sortThread.Start(this);

            // Start read thread last: it joins all the threads above when it is done
            readThread = new Thread(Read);
            readThread.Start(this);
        }

        /// <summary>
        /// Blocks until the next result in file-list order is available; returns null once the
        /// pipeline has shut down, which after an abort can happen before every file has a result.
        /// </summary>
        internal FileResult GetNextResult()
        {
            return completionQueue.Take();
        }

        // ControlThread
        private static void Read(object arg)
        {
            Thread.CurrentThread.Name = "CalcChecksumJob.Ctrl";

            CalcChecksumJob job = (CalcChecksumJob)arg;
            for (int fileNum = 0; fileNum < job.files.Count; ++fileNum)
            {
                var file = job.files[fileNum];
                var fileState = new FileState(file, fileNum, job.bufferSize, job.sortQueue);
                if (file.Length == 0)
                {
                    // Do not try to read empty files. Get a result with checksum 0.
                    fileState.Accumulate(0, 0);
                }
                else
                {
                    FileStream fileStream;
                    try
                    {
                        // An open failure becomes the file's result, and no chunks are issued for
                        // it.
                        fileStream = new FileStream(file.FullName, FileMode.Open, FileAccess.Read);
                    }
                    catch (Exception e)
                    {
                        fileState.SetException(e);
                        continue; // NEXT FILE
                    }
                    while (fileState.GetReadRequest(out int dataLength))
                    {
                        // Pause is polled every 100 ms; an abort also ends the wait.
                        while (job.jobState.bIsPaused && job.jobState.bIsRunning)
                        {
                            Thread.Sleep(100);
                        }
                        // For early abort
                        if (job.jobState.bIsRunning == false)
                        {
                            // Breaking here leaves this file without a result, so Sort passes on
                            // neither it nor any later index.
                            break; // NEXT FILE
                        }
                        // Take a !free piece of data and fill with file data
                        JobPiece piece = job.freeQueue.Take();
                        piece.PrepareCalcRequest(fileState, dataLength, out byte[] pieceBuffer);
                        try {
                            // A short read counts as an error, because FileState needs exactly
                            // dataLength bytes per requested chunk to reach the file length.
                            if (fileStream.Read(pieceBuffer, 0, dataLength) != dataLength) {
                                throw new Exception("Failed to read the expected number of bytes from the file.");
                            }
                        }
                        catch (Exception e) {
                            fileState.SetException(e);
                            // The piece goes back unsent so the drain loop below can still collect
                            // all numPieces; earlier chunks of this file may still be accumulated,
                            // but they cannot reach the file length, so only the exception result
                            // is posted.
                            job.freeQueue.Add(piece);
                            break; // NEXT FILE
                        }
                        BlockingCollection<JobPiece>.AddToAny(job.calcQueues, piece);
                    }
                    fileStream.Close();
                }

                // For early abort
                if (job.jobState.bIsRunning == false)
                {
                    break; // No more files to read
                }
            }

            // No more files to read. Wait for and consume all pieces being currently processed.
            for (int i = 0; i < job.numPieces; ++i)
            {
                // A piece returns to freeQueue only after Accu has called Accumulate for it, so
                // holding all numPieces here means every chunk is done and every file result has
                // reached sortQueue.
                job.freeQueue.Take();
            }
            // All pieces have been returned, terminate following queues and threads successively
            foreach (var queue in job.calcQueues)
            {
                // With no real work left, the null sentinels can go to every stage at once; each
                // thread returns when it takes one.
                queue.Add(null);
            }
            job.accuQueue.Add(null);
            job.sortQueue.Add(null);
            foreach (var calcThread in job.calcThreads)
            {
                calcThread.Join();
            }
            job.accuThread.Join();
            job.sortThread.Join();
            // Sent only after Sort has finished forwarding, so GetNextResult returns null strictly
            // after the last result.
            job.completionQueue.Add(null);
        }

        private static void Calc(object arg)
        {
            Thread.CurrentThread.Name = "CalcChecksumJob.Calc";

            object[] args = (object[])arg;
            CalcChecksumJob job = (CalcChecksumJob)args[0];
            int threadNum = (int)args[1];

            while (true)
            {
                // Each calculation thread serves only its own queue; null is the stop signal.
                JobPiece piece = job.calcQueues[threadNum].Take();
                if (piece == null)
                {
                    return; // No more pieces
                }

                piece.GetCalcRequest(out byte[] buffer, out int dataLength);

                // Little-endian processing. Pad data to occupy full multiple of eight bytes.
                int padLength = 8 * ((dataLength + 7) / 8);
                // Zero-filling the tail of the reused buffer keeps bytes from a previous chunk out
                // of the last word; e.g. dataLength 13 gives padLength 16 and clears bytes 13 to
                // 15. dataLength is a local copy here, so the piece still reports the unpadded
                // length to Accu.
                while (dataLength < padLength)
                {
                    buffer[dataLength++] = 0;
                }

                ulong sum = 0;
                for (int i = 0; i < padLength; i += 8)
                {
                    // Each 8-byte group is read as a little-endian ulong and added with
                    // wrap-around, giving the chunk's partial sum.
                    sum += (ulong)buffer[i]
                        + ((ulong)buffer[i + 1] <<  8)
                        + ((ulong)buffer[i + 2] << 16)
                        + ((ulong)buffer[i + 3] << 24)
                        + ((ulong)buffer[i + 4] << 32)
                        + ((ulong)buffer[i + 5] << 40)
                        + ((ulong)buffer[i + 6] << 48)
                        + ((ulong)buffer[i + 7] << 56);
                }

                piece.SetAccuRequest(sum);
                job.accuQueue.Add(piece);
            }
        }

        private static void Accu(object arg)
        {
            Thread.CurrentThread.Name = "CalcChecksumJob.Accu";

            CalcChecksumJob job = (CalcChecksumJob)arg;
            while (true)
            {
                JobPiece piece = job.accuQueue.Take();
                if (piece == null)
                {
                    return; // No more pieces
                }

                piece.GetAccuRequest(out FileState fileState, out int dataLength, out ulong sum);
                // Accumulate runs before the piece is freed, and Read's drain loop depends on this
                // order.
                fileState.Accumulate(dataLength, sum);
                // Adds the unpadded chunk length to the job-wide byte progress.
                job.jobState.processedBytes += (ulong)dataLength;
                job.freeQueue.Add(piece);
            }
        }

        private static void Sort(object arg)
        {
            Thread.CurrentThread.Name = "CalcChecksumJob.Sort";

            CalcChecksumJob job = (CalcChecksumJob)arg;
            // Holds results that arrived ahead of their turn, keyed by file index.
            var results = new Dictionary<int, FileResult>();
            int indexToReturn = 0;
            while (true)
            {
                FileResult result = job.sortQueue.Take();
                if (result == null)
                {
                    return; // No more results
                }
                // Example: results for indexes 2, 0, 1 arrive; 2 is parked, 0 is forwarded, then 1
                // is forwarded and releases the parked 2.
                if (result.index == indexToReturn)
                {
                    job.completionQueue.Add(result);
                    indexToReturn++;
                    // Get out as much stored results as possible, until the next index is missing. 
                    while(results.TryGetValue(indexToReturn, out result)) {
                        results.Remove(indexToReturn);
                        job.completionQueue.Add(result);
                        indexToReturn++;
                    }
                }
                else
                {
                    results.Add(result.index, result);
                }
            }
        }
    }
}
