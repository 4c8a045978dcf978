/*
 * Orders checksum rows, which are string arrays indexed by ColIndex, by three columns in priority
 * order, moving to the next column only on a tie.
 */
using System.Collections.Generic;

namespace BackupChecksum
{
    public class ChksumComparer : IComparer<string[]>
    {
        private readonly int first;
        private readonly int second;
        private readonly int third;

        public ChksumComparer(int first, int second, int third)
        {
            this.first = first;
            this.second = second;
            this.third = third;
        }

        /// <summary>
        /// Uses string.CompareTo, which is a culture-sensitive comparison.
        /// </summary>
        public int Compare(string[] x, string[] y)
        {
            int ret = x[first].CompareTo(y[first]);
            if (ret != 0)
            {
                return ret;
            }
            ret = x[second].CompareTo(y[second]);
            if (ret != 0)
            {
                return ret;
            }
            return x[third].CompareTo(y[third]);
        }

        /// <summary>
        /// Path first, then size, then checksum.
        /// </summary>
        public static ChksumComparer getPathComparer()
        {
            return new ChksumComparer((int)ColIndex.PATH, (int)ColIndex.FILESIZE, (int)ColIndex.CHECKSUM);
        }

        /// <summary>
        /// Size and checksum come first, so rows that could describe equal content sort next to
        /// each other.
        /// </summary>
        public static ChksumComparer getSizeCsumComparer()
        {
            return new ChksumComparer((int)ColIndex.FILESIZE, (int)ColIndex.CHECKSUM, (int)ColIndex.PATH);
        }
    }
}
