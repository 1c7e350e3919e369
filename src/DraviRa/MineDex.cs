/*
 * Declares a static holder with the same fields as ConfigsParser's ProjectInfoInside, plus an
 * array of quality records of three integers each; nothing in this file assigns them.
 */
using UnityEngine;

namespace DraviRa {
	public enum TypeJson {
		ProjectInfo, BuildParams
	}

	static internal class MineDexInside {
		public static string[] availableLanguages;
		public static string[] resolutions;
		public static string bannerMethod;
		public static banPos bannerPosition;
		public static string orientation;
		public static bool _loaded;

		public static CustomQualitySetting[] customQualitySettings;

		public struct CustomQualitySetting {
			public int ram;
			public int qualityLevel;
			public int masterTextureLimit;
		}

		public struct banPos {
			public string x;
			public string y;
		}
	}

}
