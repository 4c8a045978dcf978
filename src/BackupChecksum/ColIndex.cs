namespace BackupChecksum
{
    // Column positions in a checksum row, as built by MainForm.readChecksumFile
    enum ColIndex
    {
        CHECKSUM = 0,
        FILESIZE = 1,
        PATH = 2,
        BASEPATH_LABEL = 3, // Name of the checksum file
        /// <summary>
        /// Can be null; callers check it before joining it with PATH.
        /// </summary>
        BASEPATH = 4
    }
}
