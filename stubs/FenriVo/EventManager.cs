// Stand-in for the FenriVo analytics service: each report prints one line with its event and
// values instead of being sent.
using System;

namespace FenriVo {
    public static class EventManager {
        static void Report(string name, params object[] values) {
            Console.WriteLine("analytics: " + name + " " + string.Join(" ", values));
        }

        public static void StartLevel(string level, string mode) {
            Report("StartLevel", level, mode);
        }

        public static void LevelWin(string level, string mode) {
            Report("LevelWin", level, mode);
        }

        public static void LevelLose(string level, string mode) {
            Report("LevelLose", level, mode);
        }

        public static void GameOver(string mode) {
            Report("GameOver", mode);
        }

        public static void ButtonClick(string button) {
            Report("ButtonClick", button);
        }

        public static void LootAppend(string item, int count) {
            Report("LootAppend", item, count);
        }
    }
}
