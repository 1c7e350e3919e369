/*
 * Copies the static build settings held in BuildParamsInside into this instance's fields. The
 * language array is copied element by element into a new array rather than shared, so each
 * instance gets its own snapshot of those values.
 */
namespace ConfigsParser
{
    public class BuildParams
    {
        public string bundle;
        public string innerID;
        public string platform;
        public string[] language;
        public string payment;
        public bool unlock;
        public bool hasBanner;
        public string build_type;
        public bool _loaded;

        public BuildParams()
        {
            this.bundle = BuildParamsInside.bundle;
            this.innerID = BuildParamsInside.innerID;
            this.platform = BuildParamsInside.platform;
            // A null source array and an empty one both give an empty array here, so language is
            // never null after construction.
            if ((BuildParamsInside.language != null) && (BuildParamsInside.language.Length != 0))
            {
                this.language = new string[BuildParamsInside.language.Length];
                BuildParamsInside.language.CopyTo(this.language, 0);
            }
            else
            {
                this.language = new string[0];
            }
            this.payment = BuildParamsInside.payment;
            this.unlock = BuildParamsInside.unlock;
            this.hasBanner = BuildParamsInside.hasBanner;
            this.build_type = BuildParamsInside.build_type;
            this._loaded = BuildParamsInside._loaded;
        }
    }
}
