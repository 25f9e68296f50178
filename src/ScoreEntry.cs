/*
 * Plain record that ScoreBoard stores through XmlSerializer; score-game and survival results share
 * this one type, and the fields a mode does not use stay at their defaults.
 */
using System;

namespace TenkyTrainer2
{
    /// <summary>
    /// ランキング1件分の記録。得点ゲームは Score/Accuracy/ClearTime、サバイバルは SurvivalReached/SurvivalTime を使う。
    /// </summary>
    public class ScoreEntry
    {
        public string Name { get; set; }
        public double Score { get; set; }
        public double Accuracy { get; set; }
        public double ClearTime { get; set; }
        public int SurvivalReached { get; set; }
        // 秒
        public double SurvivalTime { get; set; }
        public DateTime Date { get; set; }
    }
}
