/*
 * Builds a disk-backed lookup from a (group hash, slice hash) pair to the row indexes added under
 * that pair. Add buffers records in memory, and each full buffer is sorted and written to its own
 * temporary ChunkFile. MakeIndex writes out the last partial buffer, then merges all chunk files
 * in sorted order into this index's temporary file, writing only the row indexes. For each key it
 * records in a sorted in-memory table where that key's run starts and how many entries it has.
 * RowNumbers builds the index on first use and then reads one run back from the file.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;

namespace cymetix.FuzzyDups
{
    /// <summary>
    /// One index entry; entries sort by GroupHash, then SliceHash, then RowIndex.
    /// </summary>
    class ChunkRecord
    {
        internal int GroupHash;
        internal int SliceHash;
        internal int RowIndex;
    }

    /// <summary>
    /// A temporary file, deleted on close, that holds one sorted run of 12-byte records. Each
    /// record stores GroupHash, SliceHash and RowIndex as four bytes apiece and is read back one at
    /// a time into BufferedChunkRecord.
    /// </summary>
    class ChunkFile : IDisposable
    {
        private FileStream fileStream;
        private int recordCount;
        private long lastWritePosition;
        private bool eof;
        /// <summary>
        /// Read overwrites this same object for every record, so a caller must copy its fields
        /// before the next Read.
        /// </summary>
        public readonly ChunkRecord BufferedChunkRecord = new ChunkRecord();
        private byte[] serializedData = new byte[4];

        public ChunkFile(string path, int recordCount)
        {
            string name = Path.Combine(path, Guid.NewGuid().ToString());
            this.recordCount = recordCount;
            int bufferSize = 1024;
            fileStream = new FileStream(name, FileMode.Create, 
                FileAccess.ReadWrite, FileShare.None, bufferSize, FileOptions.DeleteOnClose);
        }

        public long LastWritePosition => lastWritePosition;

        public bool Eof => eof;

        /// <summary>
        /// Entries past noOfItemsWrite are removed from the caller's list before sorting. The
        /// stream is rewound afterwards, and LastWritePosition marks where the valid data ends for
        /// Read.
        /// </summary>
        public void WriteSorted(List<ChunkRecord> chunkRecords, int noOfItemsWrite)
        {
            fileStream.Position = 0;
            if (noOfItemsWrite < chunkRecords.Count)
            {
                chunkRecords.RemoveRange(noOfItemsWrite, chunkRecords.Count - noOfItemsWrite);
            }

            // Sort chunk records
            chunkRecords.Sort(CompareChunkRecords);

            for (int recordIndex = 0; recordIndex < noOfItemsWrite; recordIndex++)
            {
                ChunkRecord item = chunkRecords[recordIndex];
                fileStream.Write(BitConverter.GetBytes(item.GroupHash), 0, 4);
                fileStream.Write(BitConverter.GetBytes(item.SliceHash), 0, 4);
                fileStream.Write(BitConverter.GetBytes(item.RowIndex), 0, 4);
            }

            lastWritePosition = fileStream.Position;
            fileStream.Flush();
            fileStream.Position = 0;
        }

        /// <summary>
        /// Returns 0 at once when both arguments are the same object. Otherwise it orders by
        /// GroupHash, then SliceHash, then RowIndex; for example, (1, 5, 9) sorts before (1, 6, 0).
        /// </summary>
        public static int CompareChunkRecords(ChunkRecord a, ChunkRecord b)
        {
            if (a == b)
            {
                return 0;
            }

            int result = 0;
            if (a.GroupHash > b.GroupHash)
            {
                result = 1;

            }
            else if (a.GroupHash < b.GroupHash)
            {
                result = -1;
            }
            else if (a.SliceHash > b.SliceHash)
            {
                result = 1;

            }
            else if (a.SliceHash < b.SliceHash)
            {
                result = -1;
            }
            else if (a.RowIndex > b.RowIndex)
            {
                result = 1;

            }
            else if (a.RowIndex < b.RowIndex)
            {
                result = -1;
            }
            else
            {
                result = 0;
            }

            return result;
        }

        /// <summary>
        /// Sets Eof instead of reading once the position reaches LastWritePosition or the stream
        /// returns no bytes. After that, calls do nothing and BufferedChunkRecord keeps its last
        /// record.
        /// </summary>
        public void Read()
        {
            if (this.Eof !=true)
            {
                if (fileStream.Position >= this.LastWritePosition)
                {
                    eof = true;
                    return;
                }
                if (fileStream.Read(serializedData, 0, 4) > 0)
                {
                    BufferedChunkRecord.GroupHash = BitConverter.ToInt32(serializedData, 0);
                    fileStream.Read(serializedData, 0, 4);
                    BufferedChunkRecord.SliceHash = BitConverter.ToInt32(serializedData, 0);
                    fileStream.Read(serializedData, 0, 4);
                    BufferedChunkRecord.RowIndex = BitConverter.ToInt32(serializedData, 0);
                }
                else
                {
                    eof = true;
                }
            }
        }

        public void Dispose()
        {
            fileStream.Close();
            fileStream.Dispose();
        }
    }

    public class IndexFile
    {
        /// <summary>
        /// Number of records held in memory before they are sorted and spilled to a new chunk file.
        /// </summary>
        private readonly int chunkRecordCount;
        private readonly List<ChunkRecord> chunkRecords;
        private readonly string path;
        private readonly FileStream fileStream;
        private bool indexed;
        private readonly List<ChunkFile> chunkFilesList =
                                         new List<ChunkFile>();
        /// <summary>
        /// Slot of the most recently added record; -1 means the buffer is empty, which is why
        /// MakeIndex writes lastInListIndex + 1 records.
        /// </summary>
        private int lastInListIndex = -1;
        // The key is Int64 which is composed of GroupHash in the upper 32 bits and SliceHash in the lower 32 bits
        SortedList<long, long> inMemPart = new SortedList<long, long>();
        private byte[] serializedValue = new byte[4];


        public IndexFile(int chunkRecordCount, string path)
        {
            this.chunkRecordCount = chunkRecordCount;
            this.path = path;
            string name = Path.Combine(path, Guid.NewGuid().ToString());
            fileStream = new FileStream(name, FileMode.Create, FileAccess.ReadWrite, FileShare.None, (this.chunkRecordCount * 4), FileOptions.DeleteOnClose);
            chunkRecords = new List<ChunkRecord>(chunkRecordCount);

            // Actually create them to incur in the memory allocation upfront
            for (int index = 0; index < chunkRecordCount; index++)
            {
                chunkRecords.Add(new ChunkRecord());
            }
        }
        public bool Indexed => indexed;

        /// <summary>
        /// The slot is advanced first. When it reaches chunkRecordCount, the full buffer is written
        /// out and reused from slot 0. For example, with chunkRecordCount 3 the fourth Add spills
        /// the first three records and stores the new one in slot 0.
        /// </summary>
        public void Add(int groupHash, int sliceHash, int rowIndex)
        {
            lastInListIndex++;
            if (lastInListIndex == chunkRecordCount)
            {
                writeChunk(chunkRecordCount);
                lastInListIndex = 0;
            }

            ChunkRecord item = new ChunkRecord();
            item.GroupHash = groupHash;
            item.SliceHash = sliceHash;
            item.RowIndex = rowIndex;
            chunkRecords[lastInListIndex] = item;
        }

        private void writeChunk(int countToWrite)
        {
            if (countToWrite > 0)
            {
                ChunkFile chunkFile = new ChunkFile(path, countToWrite);
                chunkFilesList.Add(chunkFile);
                chunkFile.WriteSorted(chunkRecords, countToWrite);
            }
        }
        public void MakeIndex()
        {
            writeChunk(lastInListIndex + 1);

            // A k-way merge: each chunk file is already sorted, so taking the smallest buffered
            // record among all open files at each step yields every record in global order.
            if (chunkFilesList.Count > 0)
            {
                // Read all
                for (int fileIndex = chunkFilesList.Count - 1;
                                 fileIndex >= 0; fileIndex--)
                {
                    ChunkFile chunkFile = chunkFilesList[fileIndex];
                    chunkFile.Read();
                }

                long previousKey = 0;
                long length = 0;
                // The first record is dummy
                ChunkRecord previousItem = new ChunkRecord();
                while (chunkFilesList.Count > 0)
                {
                    // On ties the earliest file in the list is kept, since only a strictly smaller
                    // record replaces the current choice.
                    int indexToWrite = 0;
                    ChunkFile chunkFileToWrite = chunkFilesList[0];
                    for (int fileIndex = 0; fileIndex < chunkFilesList.Count;
                                            fileIndex++)
                    {
                        ChunkFile chunkFile = chunkFilesList[fileIndex];
                        if (ChunkFile.CompareChunkRecords(chunkFile.BufferedChunkRecord, chunkFileToWrite.BufferedChunkRecord) < 0)
                        {
                            chunkFileToWrite = chunkFile;
                            indexToWrite = fileIndex;
                        }
                    }
                    long key =
                      mergeIntegers(
                      chunkFileToWrite.BufferedChunkRecord.GroupHash,
                      chunkFileToWrite.BufferedChunkRecord.SliceHash);
                    // A new key closes the previous key's run: that run's start and length are
                    // saved and the counter restarts.
                    if (key != previousKey)
                    {
                        if (!inMemPart.ContainsKey(key))
                        {
                            inMemPart.Add(key, 0);
                        }
                        updatePositionAndLentgth(previousKey, length);
                        length = 0;
                        previousKey = key;
                    }

                    // A record identical to the one just written is skipped, so repeated Add calls
                    // with the same three values store the row index once.
                    if (ChunkFile.CompareChunkRecords(previousItem,
                        chunkFileToWrite.BufferedChunkRecord) != 0)
                    {
                        previousItem.GroupHash = chunkFileToWrite.BufferedChunkRecord.GroupHash;
                        previousItem.SliceHash = chunkFileToWrite.BufferedChunkRecord.SliceHash;
                        previousItem.RowIndex = chunkFileToWrite.BufferedChunkRecord.RowIndex;
                        fileStream.Write(
                            BitConverter.GetBytes(
                            chunkFileToWrite.BufferedChunkRecord.RowIndex),
                            0, 4);
                        length++;
                    }

                    chunkFileToWrite.Read();
                    if (chunkFileToWrite.Eof)
                    {
                        // Dispose and remove
                        chunkFilesList[indexToWrite].Dispose();
                                       chunkFilesList.RemoveAt(indexToWrite);
                    }
                }
                // Closes the last key's run, which the loop cannot close because no later key
                // follows it.
                updatePositionAndLentgth(previousKey, length);
            }
            fileStream.Flush();
            inMemPart.TrimExcess();
            indexed = true;
        }

        /// <summary>
        /// The run's start is found by stepping back four bytes per written row index from the
        /// current stream end. For example, three row indexes ending at byte 20 start at byte 8 and
        /// are stored as (8 &lt;&lt; 32) | 3. A previousKey of 0 is treated as having no run.
        /// </summary>
        private void updatePositionAndLentgth(long previousKey, long length)
        {
            if (previousKey != 0)
            {
                long position = (int)fileStream.Position - (length * 4);
                long temp = mergeIntegers(position, length);
                inMemPart[previousKey] = temp;
            }
        }

        /// <summary>
        /// Puts a in the upper 32 bits and only the low 32 bits of b in the lower half, so a
        /// negative b cannot overwrite a.
        /// </summary>
        private long mergeIntegers(long a, long b)
        {
            a <<= 32;
            return a | (b & 0xffffffffL);
        }

        /// <summary>
        /// Reverses mergeIntegers: the lower 32 bits become b and the upper 32 bits become a.
        /// </summary>
        private void splitIntegers(long l, out int a, out int b)
        {
            b = (int)(l & 0xffffffff);
            l >>= 32;
            a = (int)l;
        }

        public List<int> RowNumbers(int groupHash, string slice)
        {
            return RowNumbers(groupHash, slice.GetHashCode());
        }

        /// <summary>
        /// Builds the index on the first call. A key that was never added gives an empty list;
        /// otherwise the stored run is read from the index file and decoded as four-byte row
        /// indexes.
        /// </summary>
        public List<int> RowNumbers(int groupHash, int sliceHash)
        {
            if (!indexed)
            {
                MakeIndex();
            }

            List<int> rowIndexes = new List<int>();
            long key = mergeIntegers(groupHash, sliceHash);
            long value;
            if (inMemPart.TryGetValue(key, out value))
            {
                int position;
                int length;
                splitIntegers(value, out position, out length);
                fileStream.Position = position;
                byte[] buffer = new byte[4 * length];
                fileStream.Read(buffer, 0, 4 * length);
                for (int i = 0; i < length; i++)
                {
                    rowIndexes.Add(BitConverter.ToInt32(buffer, i * 4));
                }
            }

            return rowIndexes;
        }

        /// <summary>
        /// Only the in-memory key table is emptied; the indexed flag and the index file stay, so
        /// later lookups find no keys and return empty lists.
        /// </summary>
        public void Clear()
        {
            inMemPart.Clear();
        }
    }
}
