/*
 * Holds a file's name paired with its size as an int.
 */
namespace Pelmevia.Mobile.PPC.Utility
{
    public struct FileDetails
    {
        public string FileName;
        public int FileSize;
    }
}
