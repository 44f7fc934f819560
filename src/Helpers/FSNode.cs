/*
 * Describes one row of the folder view, either a subdirectory or the combined files of a folder,
 * with its size, calculation status and a size string for display.
 */
using System;

namespace FSTree.Helpers
{
    public enum FSNodeType { Directory = 0, FilesCollection = 1 }

    public enum FSCalculationStatus { InProgress = 0, Completed = 1, Error = 2 }

    public class FSNode
    {
        #region FSNode Properties
        public FSNodeType Type { get; set; }

        public string Name { get; set; }

        public string Path { get; set; }

        public long Size { get; set; }

        public FSCalculationStatus Status { get; set; }

        public string SizeText
        {
            get { return _GetSizeText(); }
        }
        #endregion

        #region FSNode Methods
        /// <summary>
        /// Divides by 1024 at most three times, each time only while the value is above 1024. So
        /// exactly 1024 stays in bytes, and anything past gigabytes is still shown in GB. Example:
        /// 1536 becomes 1.5 and shows as 1.50 KB, with two decimals.
        /// </summary>
        private string _GetSizeText()
        {
            double size = this.Size;
            string unit = "B";
            if (size > 1024)
            {
                size /= 1024;
                unit = "KB";
            }
            if (size > 1024)
            {
                size /= 1024;
                unit = "MB";
            }
            if (size > 1024)
            {
                size /= 1024;
                unit = "GB";
            }
            return string.Format("{0} {1}", size.ToString("F"), unit);
        }
        #endregion
    }
}
