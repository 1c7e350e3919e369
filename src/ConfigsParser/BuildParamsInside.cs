/*
 * Holds build settings as static fields shared by the whole process. BuildParams reads them when
 * it is constructed, so values set later reach only instances built afterwards.
 */
namespace ConfigsParser
{
    public class BuildParamsInside
    {
        public static string bundle;
        public static string innerID;
        public static string platform;
        public static string[] language;
        public static string payment;
        public static bool unlock;
        public static bool hasBanner;
        public static string build_type;
        public static bool _loaded;
    }
}
