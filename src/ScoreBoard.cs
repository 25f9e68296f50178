/*
 * Keeps four ranked lists of up to ten entries each. Two serve the score game and rank by Score;
 * two serve survival and rank by problems reached, then by shorter time. Each Add method passes
 * Insert a test for "better than the new entry". Load and Save move the whole object through
 * XmlSerializer, so the public settable lists are what the file holds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace TenkyTrainer2
{
    /// <summary>
    /// 得点ゲームとサバイバルの上位10位。ApplicationData\TenkyTrainer2\scoreboard.xml に保存する。
    /// </summary>
    public class ScoreBoard
    {
        private const int MaxEntries = 10;

        public List<ScoreEntry> NumberOnly { get; set; } = new List<ScoreEntry>();
        public List<ScoreEntry> Arithmetic { get; set; } = new List<ScoreEntry>();
        public List<ScoreEntry> SurvivalNumberOnly { get; set; } = new List<ScoreEntry>();
        public List<ScoreEntry> SurvivalArithmetic { get; set; } = new List<ScoreEntry>();

        private static string FilePath
        {
            get
            {
                string folder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                return Path.Combine(folder, "TenkyTrainer2", "scoreboard.xml");
            }
        }

        public void AddNumberOnly(ScoreEntry entry)
        {
            Insert(NumberOnly, entry, x => x.Score > entry.Score);
        }

        public void AddArithmetic(ScoreEntry entry)
        {
            Insert(Arithmetic, entry, x => x.Score > entry.Score);
        }

        public void AddSurvivalNumberOnly(ScoreEntry entry)
        {
            Insert(SurvivalNumberOnly, entry, x => IsBetterSurvival(x, entry));
        }

        public void AddSurvivalArithmetic(ScoreEntry entry)
        {
            Insert(SurvivalArithmetic, entry, x => IsBetterSurvival(x, entry));
        }

        // 到達問題数が多いほど上、同じなら時間が短いほど上
        private static bool IsBetterSurvival(ScoreEntry x, ScoreEntry entry)
        {
            return x.SurvivalReached > entry.SurvivalReached ||
                   (x.SurvivalReached == entry.SurvivalReached && x.SurvivalTime < entry.SurvivalTime);
        }

        // 新しい記録は、それより良い記録のすぐ後ろ（同点の記録より前）に入れ、10件に切り詰める
        private static void Insert(List<ScoreEntry> list, ScoreEntry entry, Predicate<ScoreEntry> isBetter)
        {
            // The first entry that is not strictly better marks the slot, so a new tie goes ahead
            // of older equal records; with 50, 40, 30, a new 40 lands at index 1.
            int index = list.FindIndex(x => !isBetter(x));
            // An index of -1 means every entry is better, so the new entry goes at the end.
            list.Insert(index < 0 ? list.Count : index, entry);
            // An eleventh entry is dropped from the tail, and that can be the new entry itself.
            if (list.Count > MaxEntries) list.RemoveRange(MaxEntries, list.Count - MaxEntries);
        }

        public static ScoreBoard Load()
        {
            if (!File.Exists(FilePath)) return new ScoreBoard();
            using (var stream = File.OpenRead(FilePath))
            {
                return (ScoreBoard)new XmlSerializer(typeof(ScoreBoard)).Deserialize(stream);
            }
        }

        public void Save()
        {
            // CreateDirectory does nothing when the folder already exists, and File.Create
            // replaces any earlier file.
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            using (var stream = File.Create(FilePath))
            {
                new XmlSerializer(typeof(ScoreBoard)).Serialize(stream, this);
            }
        }
    }
}
