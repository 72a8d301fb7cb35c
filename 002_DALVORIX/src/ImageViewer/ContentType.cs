namespace DALVORIX.ImageViewer
{
    /// <summary>
    /// What the viewer lists.
    /// </summary>
    public enum ContentType
    {
        DiskImage
    }
}
