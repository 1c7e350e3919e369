/*
 * Static storage for project settings filled by the JSON parser; _loaded becomes true only when a
 * parse finishes without any recorded error.
 */
namespace ConfigsParser {
    public enum TypeJson {
        ProjectInfo, BuildParams
    }

    static internal class ProjectInfoInside {
        public static string[] availableLanguages;
        public static string[] resolutions;
        public static string bannerMethod;
        public static banPos bannerPosition;
        public static string orientation;
        public static bool _loaded;

        public struct banPos {
            public string x;
            public string y;
        }
    }
}
