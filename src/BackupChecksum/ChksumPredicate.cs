/*
 * Wraps one checksum row so List.FindAll can select the rows with the same checksum and file size;
 * paths are not compared.
 */
using System;

namespace BackupChecksum
{
    public class ChksumPredicate
    {
        private readonly string[] entry;

        public ChksumPredicate(string[] entry)
        {
            if (entry == null)
            {
                throw new ArgumentNullException();
            }
            this.entry = entry;
        }

        public bool entryEquals(string[] entry)
        {
            return this.entry[(int)ColIndex.CHECKSUM].Equals(entry[(int)ColIndex.CHECKSUM]) && this.entry[(int)ColIndex.FILESIZE].Equals(entry[(int)ColIndex.FILESIZE]);
        }

        /// <summary>
        /// Returns the instance method as a Predicate bound to the stored row.
        /// </summary>
        public Predicate<string[]> entryEquals()
        {
            return entryEquals;
        }
    }
}
