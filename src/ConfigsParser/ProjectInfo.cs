namespace ConfigsParser
{
    /// <summary>
    /// Snapshot of the static ProjectInfoInside values taken at construction; later changes to the
    /// statics are not reflected in it.
    /// </summary>
    public class ProjectInfo
    {
        public string[] availableLanguages;
        public string[] resolutions;
        public string bannerMethod;
        public banPos bannerPosition;
        public string orientation;
        public bool _loaded;

        public struct banPos
        {
            public string x;
            public string y;
        }

        public ProjectInfo()
        {
            this.availableLanguages = Copy(ProjectInfoInside.availableLanguages);
            this.resolutions = Copy(ProjectInfoInside.resolutions);
            this.bannerMethod = ProjectInfoInside.bannerMethod;
            this.bannerPosition.x = ProjectInfoInside.bannerPosition.x;
            this.bannerPosition.y = ProjectInfoInside.bannerPosition.y;
            this.orientation = ProjectInfoInside.orientation;
            this._loaded = ProjectInfoInside._loaded;
        }

        // The arrays are copied, never shared; a null or empty source becomes an empty array,
        // never null.
        static string[] Copy(string[] source)
        {
            if ((source != null) && (source.Length != 0))
            {
                string[] copy = new string[source.Length];
                source.CopyTo(copy, 0);
                return copy;
            }
            return new string[0];
        }
    }
}
