/*
 * Loads two JSON text assets from Resources at startup, checks them field by field, and stores the
 * values in static holder classes. The first instance's Start launches one coroutine per file;
 * each parses synchronously, waits one fixed update, then calls EndInit. EndInit marks
 * initialization done and fires queued callbacks only once project info has loaded; build params
 * do not gate it. Callers register through isParseEnd and read results through GetProjectInfo or
 * GetBuildParams, which return null until the matching _loaded flag is set. A failed check calls
 * Application.Quit and leaves that flag false.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using WebUtils;

namespace ConfigsParser {
    public class WebParseJsonConfig :  MonoBehaviour {
        public static bool printDebug = false;

        /// <summary>
        /// Each flag is reset at the start of its parse and set by any failed check; the parse's
        /// last step stores its negation in the holder's _loaded flag.
        /// </summary>
        static bool projectInfoError = false;
        static bool buildParamsError = false;
        /// <summary>
        /// Set to true when each loading coroutine begins, and not cleared anywhere in this class.
        /// </summary>
        static bool parsingBuildParams = false;
        static bool parsingProjectInfo = false;
        /// <summary>
        /// Singleton reference: the first component to run Start claims it, and later ones destroy
        /// their own GameObject.
        /// </summary>
        public static WebParseJsonConfig instance = null;

        /// <summary>
        /// Becomes true once EndInit sees project info loaded; from then on isParseEnd runs a
        /// callback at once instead of queuing it.
        /// </summary>
        static bool isInit = false;

        /// <summary>
        /// Accepted values for the checked string fields; entryInList matches exactly and
        /// case-sensitively, so "Left" fails where "left" passes.
        /// </summary>
        static List<string> validValuesOrientation = new List<string>{"ll", "lr", "p", "pud", "ar"};
        static List<string> validValuesBannerPositionX = new List<string> {"left", "center", "right"};
        static List<string> validValuesBannerPositionY = new List<string> {"top", "center", "bottom"};
        static List<string> validValuesBuildType = new List<string> {"release", "test", "screenshot"};
        
        #region IMPORTANT
        /// <summary>
        /// Resource paths passed to Resources.Load, written without a file extension; the assets
        /// must load as TextAssets, because the as-cast yields null for any other type.
        /// </summary>
        static string FILE_NAME_AM_BUILDS = "am_builds";
        static string FILE_NAME_AM_PROJECT = "am_project";
        #endregion
        
        // DELEGATES
        static event Action Init;


        /// <summary>
        /// Keeps one persistent instance across scene loads. Both coroutines start in the same
        /// frame and each calls EndInit after its own fixed-update wait, so EndInit runs twice.
        /// </summary>
        void Start() {
            if (instance == null) {
                instance = this;
                DontDestroyOnLoad(gameObject);
                StartCoroutine(CoroutineOpenBuildParams());
                StartCoroutine(CoroutineOpenProjectInfo());
            } else {
                // The duplicate destroys its whole GameObject, not just this component, so any
                // other component on that object goes with it.
                Destroy(gameObject);
            }
        }

        void Update() {
        }

        /// <summary>
        /// The parse runs synchronously before the first yield, so the holder is filled during
        /// Start; the WaitForFixedUpdate only delays the EndInit call.
        /// </summary>
        IEnumerator CoroutineOpenProjectInfo() {
            parsingProjectInfo = true;

            TextAsset ampro = Resources.Load(FILE_NAME_AM_PROJECT) as TextAsset;
            parseProjectInfo(ampro.text);

            yield return new WaitForFixedUpdate();
            EndInit();
        }

        /// <summary>
        /// Runs the callback now if initialization has finished; otherwise it adds it to the static
        /// Init event, which EndInit invokes once, in subscription order, and then clears.
        /// Registration can happen before any instance has started, because the event is static.
        /// </summary>
        public static void isParseEnd(Action callback) {
            if (isInit) {
                callback();
            } else {
                Init += callback;
            }
        }

        /// <summary>
        /// Acts only when project info has loaded and ignores BuildParamsInside._loaded, so
        /// callbacks still run when build params failed their checks. Clearing Init after invoking
        /// it keeps the second EndInit call from running the callbacks again; if project info
        /// failed, queued callbacks never run.
        /// </summary>
        static void EndInit() {
            if (ProjectInfoInside._loaded) {
                isInit = true;
                if (Init != null) {
                    Init();
                    Init = null;
                }
            }
        }

        /// <summary>
        /// Returns null until build params have passed their checks; otherwise it returns a new
        /// BuildParams object on every call.
        /// </summary>
        public static BuildParams GetBuildParams() {
            if (!BuildParamsInside._loaded) {
                return null;
            }
            return new BuildParams();
        }

        /// <summary>
        /// Returns null until project info has passed its checks; otherwise it returns a new
        /// ProjectInfo object on every call.
        /// </summary>
        public static ProjectInfo GetProjectInfo() {
            if (!ProjectInfoInside._loaded) {
                return null;
            }
            return new ProjectInfo();
        }

        /// <summary>
        /// Started before the project info coroutine, so its parse finishes first inside Start; by
        /// the time either EndInit runs, both files have been parsed.
        /// </summary>
        IEnumerator CoroutineOpenBuildParams() {
            parsingBuildParams = true;

            TextAsset ambuild = Resources.Load(FILE_NAME_AM_BUILDS) as TextAsset;
            parseBuildParams(ambuild.text);

            yield return new WaitForFixedUpdate();
            EndInit();
        }

        /// <summary>
        /// Returns true when the list holds a string equal to element under ordinal comparison. A
        /// null element simply finds no match, and any exception, such as one from a null list, is
        /// swallowed and gives false.
        /// </summary>
        static bool entryInList(string element, List<string> list) {
            try {
                int findedElementIndex = list.FindIndex(el => el == element);
                if (findedElementIndex != -1) {
                    return true;
                }
            } catch (Exception) {
            }
            return false;
        }

        /// <summary>
        /// Checks the project_info object and copies each field into ProjectInfoInside. A failed
        /// check sets projectInfoError and calls Application.Quit, but the method does not return,
        /// so later fields are still read and stored and the final flag reflects every failure.
        /// Values are stored before they are checked, so a rejected value, such as an empty
        /// banner_method, stays in the holder while _loaded is false.
        /// </summary>
        void parseProjectInfo(string text) {
            JSONObject jsonObject = new JSONObject(text);
            // Reset so that an error from an earlier call does not carry into this parse.
            projectInfoError = false;

            // Required fields are available_languages, banner_method, banner_position, orientation
            // and resolutions; a missing one counts as an error, and so does a missing
            // project_info.
            if (jsonObject.HasField("project_info")) {
                JSONObject projectInfo = jsonObject.GetField("project_info");

                if (projectInfo.HasField("available_languages")) {
                    JSONObject available_languages = projectInfo.GetField("available_languages");
                    // An empty array is accepted and stored as a zero-length array. In the loop, a
                    // non-string element sets the error, leaves a null in its slot, and the loop
                    // goes on.
                    if (available_languages.IsArray) {
                        if (available_languages.Count == 0) { // not list
                            ProjectInfoInside.availableLanguages = new string[0];
                        } else if (available_languages.Count < 0) { // one
                            ProjectInfoInside.availableLanguages = new string[1];
                            if (available_languages[0].IsString) {
                                ProjectInfoInside.availableLanguages[0] = available_languages.str;
                            } else {
                                projectInfoError = true;
                                Application.Quit();
                            }
                        } else { // common
                            ProjectInfoInside.availableLanguages = new string[available_languages.Count];
                            for (int i = 0; i < available_languages.Count; ++i) {
                                if (available_languages[i].IsString) {
                                    ProjectInfoInside.availableLanguages[i] = available_languages[i].str;
                                } else {
                                    projectInfoError = true;
                                    Application.Quit();
                                }
                            }
                        }
                    } else {
                        projectInfoError = true;
                        Application.Quit();
                    }
                } else {
                    projectInfoError = true;
                    Application.Quit();
                }
                
                // banner
                if (projectInfo.HasField("banner_method")) {
                    // banner_method must be a JSON string; a number or an object fails IsString.
                    JSONObject banner_method = projectInfo.GetField("banner_method");
                    if (banner_method.IsString) {
                        ProjectInfoInside.bannerMethod = banner_method.str;
                        // Only the empty string is rejected here; any other text is accepted as
                        // the method.
                        if (ProjectInfoInside.bannerMethod != string.Empty) {
                            // alles gut
                        } else {
                            projectInfoError = true;
                            Application.Quit();
                        }
                    } else {
                        projectInfoError = true;
                        Application.Quit();
                    }
                } else {
                    projectInfoError = true;
                    Application.Quit();
                }
                // x must be one of left, center or right, and y one of top, center or bottom. Each
                // axis is checked on its own, so a bad x still lets y be read and stored.
                if (projectInfo.HasField("banner_position")) {
                    // x-axis
                    JSONObject banner_position = projectInfo.GetField("banner_position");
                    if (banner_position.HasField("x")) {
                        JSONObject position = banner_position.GetField("x");
                        if (position.IsString) {
                            ProjectInfoInside.bannerPosition.x = position.str;
                            if (ProjectInfoInside.bannerPosition.x != string.Empty
                                && entryInList(ProjectInfoInside.bannerPosition.x, validValuesBannerPositionX)) {
                                // alles gut
                            } else {
                                projectInfoError = true;
                                Application.Quit();
                            }
                        } else {
                            projectInfoError = true;
                            Application.Quit();
                        }
                    } else {
                        projectInfoError = true;
                        Application.Quit();
                    }
                    // y axis
                    if (banner_position.HasField("y")) {
                        JSONObject position = banner_position.GetField("y");
                        if (position.IsString) {
                            ProjectInfoInside.bannerPosition.y = position.str;
                            if (ProjectInfoInside.bannerPosition.y != string.Empty
                                && entryInList(ProjectInfoInside.bannerPosition.y, validValuesBannerPositionY)) {
                                // alles gut
                            } else {
                                projectInfoError = true;
                                Application.Quit();
                            }
                        } else {
                            projectInfoError = true;
                            Application.Quit();
                        }
                    } else {
                        projectInfoError = true;
                        Application.Quit();
                    }
                } else {
                    projectInfoError = true;
                    Application.Quit();
                }

                // orientation must match one of the codes in validValuesOrientation exactly; an
                // empty string fails both tests.
                if (projectInfo.HasField("orientation")) {
                    JSONObject orientation = projectInfo.GetField("orientation");
                    if (orientation.IsString) {
                        ProjectInfoInside.orientation = orientation.str;
                        if (ProjectInfoInside.orientation != string.Empty
                            && entryInList(ProjectInfoInside.orientation, validValuesOrientation)) {
                            // alles gut
                        } else {
                            projectInfoError = true;
                            Application.Quit();
                        }
                    } else {
                        projectInfoError = true;
                        Application.Quit();
                    }
                } else {
                    projectInfoError = true;
                    Application.Quit();
                }
                // Only the array itself is checked. Its elements' str values are copied without a
                // type test, so element content never sets the error.
                if (projectInfo.HasField("resolutions")) {
                    JSONObject resolutions = projectInfo.GetField("resolutions");
                    if (resolutions.IsArray) {
                        if (resolutions.Count == 0) { // not list
                            ProjectInfoInside.resolutions = new string[0];
                        } else if (resolutions.Count < 0) { // one
                            ProjectInfoInside.resolutions = new string[1];
                            ProjectInfoInside.resolutions[0] = resolutions.str;
                            Application.Quit();
                        } else { // common
                            ProjectInfoInside.resolutions = new string[resolutions.Count];
                            for (int i = 0; i < resolutions.Count; ++i) {
                                ProjectInfoInside.resolutions[i] = resolutions[i].str;
                            }
                        }
                    } else {
                        projectInfoError = true;
                        Application.Quit();
                    }
                } else {
                    projectInfoError = true;
                    Application.Quit();
                }
            } else {
                projectInfoError = true;
                Application.Quit();
            }
            // _loaded is rewritten on every parse, so a failed reparse clears an earlier success.
            if (!projectInfoError) {
                ProjectInfoInside._loaded = true;
            } else {
                ProjectInfoInside._loaded = false;
            }
        }

        /// <summary>
        /// Checks the first element of the build_params array and copies its fields into
        /// BuildParamsInside; later elements are ignored. Failures follow the same pattern as
        /// parseProjectInfo: the flag is set, Application.Quit is called, and checking continues.
        /// </summary>
        void parseBuildParams(string text) {
            JSONObject jsonObject = new JSONObject(text);
            buildParamsError = false;

            // build_params must exist, be an array and be non-empty before buildParams[0] is read;
            // otherwise the whole block is skipped and the error is set.
            if (jsonObject.HasField("build_params") && jsonObject.GetField("build_params").IsArray && jsonObject.GetField("build_params").Count > 0) {
                JSONObject buildParams = jsonObject.GetField("build_params");

                // language must be an array. Unlike available_languages, its elements are not
                // type-checked, and their str values are copied as they are.
                if (buildParams[0].HasField("language")) {
                    JSONObject language = buildParams[0].GetField("language");
                    if (language.IsArray) {
                        if (language.Count == 0) { // not list
                            BuildParamsInside.language = new string[1];
                        } else if (language.Count < 0) { // one
                            BuildParamsInside.language = new string[1];
                            BuildParamsInside.language[0] = language.str;
                            Application.Quit();
                        } else { // common
                            BuildParamsInside.language = new string[language.Count];
                            for (int i = 0; i < language.Count; ++i) {
                                BuildParamsInside.language[i] = language[i].str;
                            }
                        }
                    } else {
                        buildParamsError = true;
                        Application.Quit();
                    }
                } else {
                    buildParamsError = true;
                    Application.Quit();
                }

                // bundle, innerID, platform and payment must each be a non-empty string; no other
                // format is enforced.
                if (buildParams[0].HasField("bundle")) {
                    JSONObject bundle = buildParams[0].GetField("bundle");
                    if (bundle.IsString) {
                        BuildParamsInside.bundle = bundle.str;
                        if (BuildParamsInside.bundle != string.Empty) {
                            // alles gut
                        } else {
                            buildParamsError = true;
                            Application.Quit();
                        }
                    } else {
                        buildParamsError = true;
                        Application.Quit();
                    }
                } else {
                    buildParamsError = true;
                    Application.Quit();
                }
                if (buildParams[0].HasField("innerID")) {
                    JSONObject innerID = buildParams[0].GetField("innerID");
                    if (innerID.IsString) {
                        BuildParamsInside.innerID = innerID.str;
                        if (BuildParamsInside.innerID != string.Empty) {
                            // alles gut
                        } else {
                            buildParamsError = true;
                            Application.Quit();
                        }
                    } else {
                        buildParamsError = true;
                        Application.Quit();
                    }
                } else {
                    buildParamsError = true;
                    Application.Quit();
                }

                if (buildParams[0].HasField("platform")) {
                    JSONObject platform = buildParams[0].GetField("platform");
                    if (platform.IsString) {
                        BuildParamsInside.platform = platform.str;
                        if (BuildParamsInside.platform != string.Empty) {
                            // alles gut
                        } else {
                            buildParamsError = true;
                            Application.Quit();
                        }
                    } else {
                        buildParamsError = true;
                        Application.Quit();
                    }
                } else {
                    buildParamsError = true;
                    Application.Quit();
                }
                if (buildParams[0].HasField("payment")) {
                    JSONObject payment = buildParams[0].GetField("payment");
                    if (payment.IsString) {
                        BuildParamsInside.payment = payment.str;
                        if (BuildParamsInside.payment != string.Empty) {
                            // alles gut
                        } else {
                            buildParamsError = true;
                            Application.Quit();
                        }
                    } else {
                        buildParamsError = true;
                        Application.Quit();
                    }
                } else {
                    buildParamsError = true;
                    Application.Quit();
                }
                // unlock and has_banner must be JSON booleans; a string such as "true" fails the
                // IsBool test.
                if (buildParams[0].HasField("unlock")) {
                    JSONObject unlock = buildParams[0].GetField("unlock");
                    if (unlock.IsBool) {
                        BuildParamsInside.unlock = unlock.b;
                    } else {
                        buildParamsError = true;
                        Application.Quit();
                    }
                } else {
                    buildParamsError = true;
                    Application.Quit();
                }
                if (buildParams[0].HasField("has_banner")) {
                    JSONObject has_banner = buildParams[0].GetField("has_banner");
                    if (has_banner.IsBool) {
                        BuildParamsInside.hasBanner = has_banner.b;
                    } else {
                        buildParamsError = true;
                        Application.Quit();
                    }
                } else {
                    buildParamsError = true;
                    Application.Quit();
                }
                // build_type must be exactly release, test or screenshot.
                if (buildParams[0].HasField("build_type")) {
                    JSONObject build_type = buildParams[0].GetField("build_type");
                    if (build_type.IsString) {
                        BuildParamsInside.build_type =  build_type.str;
                        if (BuildParamsInside.build_type != string.Empty
                            && entryInList(BuildParamsInside.build_type, validValuesBuildType)) {
                            // alles gut
                        } else {
                            buildParamsError = true;
                            Application.Quit();
                        }
                    } else {
                        buildParamsError = true;
                        Application.Quit();
                    }
                } else {
                    buildParamsError = true;
                    Application.Quit();
                }
                
            } else {
                buildParamsError = true;
                Application.Quit();
            }
            
            if (!buildParamsError) {
                BuildParamsInside._loaded = true;
            } else {
                BuildParamsInside._loaded = false;
            }
        }
    }
}
