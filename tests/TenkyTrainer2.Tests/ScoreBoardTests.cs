/*
 * Checks ScoreBoard's ordering, the cut to ten and the XML round trip. The class derives from
 * FormDriver only for its per-test data folder, so Load and Save use a temporary location.
 */
using System;
using System.Linq;
using Xunit;

namespace TenkyTrainer2.Tests
{
    public class ScoreBoardTests : FormDriver
    {
        [Fact]
        public void ScoresStayBestFirstWithANewTieAheadAndAreCutToTen()
        {
            var board = new ScoreBoard();
            board.AddNumberOnly(new ScoreEntry { Name = "a", Score = 30 });
            board.AddNumberOnly(new ScoreEntry { Name = "b", Score = 50 });
            board.AddNumberOnly(new ScoreEntry { Name = "c", Score = 40 });
            // d ties c at 40, and Insert stops at c as the first entry that is not better, so d
            // goes ahead of c.
            board.AddNumberOnly(new ScoreEntry { Name = "d", Score = 40 });
            Assert.Equal(new[] { "b", "d", "c", "a" }, board.NumberOnly.Select(e => e.Name));

            // Each score-1 entry lands ahead of the earlier ties, giving b, d, c, a, low7 … low0.
            // The cut to ten drops low1 and low0, which leaves low2 last.
            for (int i = 0; i < 8; i++) board.AddNumberOnly(new ScoreEntry { Name = "low" + i, Score = 1 });

            Assert.Equal(10, board.NumberOnly.Count);
            Assert.Equal(new[] { "b", "d", "c", "a", "low7" }, board.NumberOnly.Take(5).Select(e => e.Name));
            Assert.Equal("low2", board.NumberOnly.Last().Name);
        }

        [Fact]
        public void SurvivalRanksByProblemsReachedThenByLessTime()
        {
            var board = new ScoreBoard();
            board.AddSurvivalArithmetic(new ScoreEntry { Name = "slow", SurvivalReached = 5, SurvivalTime = 40 });
            board.AddSurvivalArithmetic(new ScoreEntry { Name = "far", SurvivalReached = 8, SurvivalTime = 90 });
            board.AddSurvivalArithmetic(new ScoreEntry { Name = "fast", SurvivalReached = 5, SurvivalTime = 20 });
            // tie equals fast in both problems reached and time, so it goes ahead of fast; far
            // comes first for reaching 8 even though its time is the longest.
            board.AddSurvivalArithmetic(new ScoreEntry { Name = "tie", SurvivalReached = 5, SurvivalTime = 20 });
            board.AddSurvivalArithmetic(new ScoreEntry { Name = "near", SurvivalReached = 1, SurvivalTime = 2 });

            Assert.Equal(new[] { "far", "tie", "fast", "slow", "near" }, board.SurvivalArithmetic.Select(e => e.Name));
        }

        [Fact]
        public void NothingSavedLoadsEmptyAndASavedBoardLoadsBack()
        {
            // The per-test folder starts empty, so Load finds no file and returns an empty board.
            Assert.Empty(ScoreBoard.Load().NumberOnly);
            var date = new DateTime(2026, 12, 14, 10, 30, 0);
            var board = new ScoreBoard();
            board.AddNumberOnly(new ScoreEntry { Name = "名無し", Score = 12.34, Accuracy = 95.5, ClearTime = 61.2, Date = date });
            board.AddArithmetic(new ScoreEntry { Name = "b", Score = 5 });
            board.AddSurvivalNumberOnly(new ScoreEntry { Name = "c", SurvivalReached = 7, SurvivalTime = 42.9 });
            board.AddSurvivalArithmetic(new ScoreEntry { Name = "d", SurvivalReached = 3 });
            board.Save();

            var loaded = ScoreBoard.Load();

            var entry = loaded.NumberOnly.Single();
            // The tuple compares every field, and that includes Date after serialization.
            Assert.Equal(("名無し", 12.34, 95.5, 61.2, date), (entry.Name, entry.Score, entry.Accuracy, entry.ClearTime, entry.Date));
            Assert.Equal("b", loaded.Arithmetic.Single().Name);
            Assert.Equal((7, 42.9), (loaded.SurvivalNumberOnly.Single().SurvivalReached, loaded.SurvivalNumberOnly.Single().SurvivalTime));
            Assert.Equal("d", loaded.SurvivalArithmetic.Single().Name);
        }
    }
}
