/*
 * Stores a string key together with its numeric ID.
 */
namespace ZenvaVan.Shared.Models.Database
{
    public class FileKey
    {
        public int FileKeyID { get; set; }

        public string Key { get; set; }

        public FileKey()
        {

        }
    }
}
