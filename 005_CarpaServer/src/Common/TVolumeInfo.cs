namespace CarpaServer.Common
{
    /// <summary>
    /// Holds a volume's label, file-system name and capability flags. Every flag defaults to false,
    /// so a flag never set reads the same as one the volume lacks.
    /// </summary>
    public class TVolumeInfo
    {
        /// <summary>
        /// 卷标记名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 盘的格式名称 Win32 只返回 NTFS,/FAT, and CDFS。
        /// </summary>
        public string FSName { get; set; }

        /// <summary>
        /// FSFlag_CASE_IS_PRESERVED
        /// </summary>
        public bool FSFlag_CASE_IS_PRESERVED { get; set; }

        /// <summary>
        /// FSFlag_CASE_SENSITIVE
        /// </summary>
        public bool FSFlag_CASE_SENSITIVE { get; set; }

        /// <summary>
        /// FSFlag_UNICODE_STORED_ON_DISK
        /// </summary>
        public bool FSFlag_UNICODE_STORED_ON_DISK { get; set; }

        /// <summary>
        /// FSFlag_PERSISTENT_ACLS
        /// </summary>
        public bool FSFlag_PERSISTENT_ACLS { get; set; }

        /// <summary>
        /// FSFlag_FILE_COMPRESSION
        /// </summary>
        public bool FSFlag_FILE_COMPRESSION { get; set; }

        /// <summary>
        /// FSFlag_VOL_IS_COMPRESSED
        /// </summary>
        public bool FSFlag_VOL_IS_COMPRESSED { get; set; }
    }
}
