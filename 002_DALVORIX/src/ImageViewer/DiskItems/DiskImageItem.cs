namespace DALVORIX.ImageViewer.DiskItems
{
    /// <summary>
    /// An image file on disk.
    /// </summary>
    public class DiskImageItem : ContentItem
    {
        public string DiskPath { get; set; }

        /// <summary>
        /// The file name in lower case, which DiskCategoryItem's search matches.
        /// </summary>
        public string[] Keywords
        {
            get { return new string[] { System.IO.Path.GetFileName(DiskPath).ToLower() }; }
        }
    }
}
