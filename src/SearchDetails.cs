/*
 * Holds a folder path and file name for one search.
 */
namespace FastFileFinder
{
    class SearchDetails
    {
        public string SearchFolder { get; set; }
        public string FileName { get; set; }
    }
}
