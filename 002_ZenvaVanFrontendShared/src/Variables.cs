namespace ZenvaVan.Frontend.Shared
{
    public static class Variables
    {
        /// <summary>
        /// The base of every picture URL that MappingProfile builds.
        /// </summary>
        public const string storageBaseUrl = "https://media-storage.example/";
    }
}
