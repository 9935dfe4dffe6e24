/*
 * Drives a whole Core from the tests, frame by frame, and checks the shared state that each screen
 * leaves behind. Start seeds saved progress before the Core is built. Tap turns 600x976 design
 * points into screen points, and RunUntil advances frames until a screen appears. Private fields
 * are read by reflection. The Score, save-file and PlayArea tests also call those types directly,
 * without going through the screens.
 */
using System;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace BubbleBirds.Tests
{
    public class CoreTests : GameTest
    {
        string SaveFile
        {
            // GameTest points XDG_CONFIG_HOME at a fresh temporary folder, and .NET on Unix builds
            // ApplicationData from that variable. This path is therefore inside each test's own
            // folder, and the tests expect SerializeData to read and write it.
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "BubbleBirds.xml"); }
        }

        [Fact]
        public void WinningLevel10ShowsEndGameScreenWithTheBestScore()
        {
            Start(10);
            // With saved progress, the start button on the play options leads straight to the
            // level after the completed one.
            Tap(300, 610);
            RunUntil(() => Screen is Level10);
            // The points of the earlier hits of this level.
            Scoring.CalculateScore(1795, 10, false);
            // Shoot keeps firing until Level10 is replaced, so the win must come from the birds
            // hit here.
            Shoot();

            Assert.IsType<EndGameScreen>(Screen);
            Assert.False(Screen.ScoreNotShow);
            // m_endGame is checked only after one more frame has run on the end screen.
            Frames(1);
            Assert.True(Get<bool>(Scoring, "m_endGame"));
            Assert.Equal(10, new SerializeData().LoadData().LevelCompleted);
        }

        [Fact]
        public void SelectLevelShowsOnlyUnlockedLevelsAndAPickStartsIt()
        {
            Start(3);
            Tap(300, 700);
            RunUntil(() => Screen is SelectLevel);
            Frames(1);
            // Progress 3 must leave level 3 shown and level 4 hidden.
            Assert.False(Get<bool>(Screen, "m_level3Hide"));
            Assert.True(Get<bool>(Screen, "m_level4Hide"));

            Tap(377, 376);
            Frames(30);
            // Thirty frames after that tap the screen must still be SelectLevel, while the tap
            // below must open Level3.
            Assert.IsType<SelectLevel>(Screen);
            Tap(222, 374);
            RunUntil(() => Screen is Level3);
        }

        [Fact]
        public void SoundButtonFlipsTheSettingWhichPlayOptionsShowsAfterSelectLevel()
        {
            Start();
            Tap(293, 846);
            // TapScreen runs one frame, so the setting and the master volume must already have
            // changed by now.
            Assert.False(Scoring.EnableSound);
            Assert.Equal(0f, SoundEffect.MasterVolume);

            Tap(300, 700);
            RunUntil(() => Screen is SelectLevel);
            Tap(538, 906);
            RunUntil(() => Screen is PlayOptions);
            Assert.False(Get<bool>(Screen, "m_sound"));
        }

        [Fact]
        public void StopSavesProgressThatANewCoreLoadsAndStartReloadsContent()
        {
            Start(2);
            // Start(2) wrote a save, so deleting it here means any progress found later can only
            // come from SendStopData.
            File.Delete(SaveFile);
            m_core.SendStopData();
            m_core.Dispose();

            // No progress is seeded this time, so reaching Level2 below proves the new Core loaded
            // the stopped one's save.
            Start();
            Texture2D soundOn = Get<Texture2D>(Screen, "m_soundOn");
            Color[] pixels = new Color[soundOn.Width * soundOn.Height];
            soundOn.GetData(pixels);
            // Blanking the texture means matching pixels after SendStartData can only come from a
            // reload.
            soundOn.SetData(new Color[pixels.Length]);
            m_core.SendStartData();
            Color[] reloaded = new Color[pixels.Length];
            soundOn.GetData(reloaded);
            Assert.Equal(pixels, reloaded);

            Tap(300, 610);
            RunUntil(() => Screen is Level2);
        }

        [Fact]
        public void ScoreKeepsEachLevelsPointsWithItsSpecialValues()
        {
            Start();
            Score score = new Score { ContentBackup = Get<ContentBackup>(m_core, "m_contentBackup") };
            score.Initialize(m_core.GraphicsDevice, 600, 976);
            // A width of 600 picks the small font and 601 the big one, so the switch happens just
            // above 600.
            Assert.Equal("small", Get<string>(score, "m_scorefont"));
            score.Initialize(m_core.GraphicsDevice, 601, 976);
            Assert.Equal("big", Get<string>(score, "m_scorefont"));

            score.CalculateScore(6, 1, false);
            score.CalculateScore(10, 2, false);
            score.CalculateScore(4, 1, false);
            // Level 1 holds 6 + 4 = 10 and level 2 holds 10, giving 20 in all.
            Assert.Equal(20, score.Points);
            // -1 drops a level's points; -11 starts no level; -10 clears every level.
            score.CalculateScore(-1, 1, false);
            score.CalculateScore(-11, 3, false);
            // Dropping level 1 leaves level 2's 10 points, and -11 adds no entry for level 3.
            Assert.Equal(10, score.Points);
            Assert.Single(score.ScoreDictionary);
            score.CalculateScore(-10, 0, false);
            Assert.Empty(score.ScoreDictionary);

            // The level 10 tally takes every value as it is.
            score.CalculateScore(30, 10, false);
            score.CalculateScore(-1, 10, false);
            // 30 + (-1) = 29 goes to NewPoints, and no dictionary entry is made for level 10.
            Assert.Equal(29, score.NewPoints);
            Assert.False(score.ScoreDictionary.ContainsKey(10));
        }

        [Fact]
        public void MissingOrUnreadableSaveGivesFreshProgress()
        {
            Assert.Equal(0, new SerializeData().LoadData().LevelCompleted);
            // The text has no newline, so Deserialize finds no second part and throws. LoadData
            // must turn that into fresh progress.
            File.WriteAllText(SaveFile, "not a save");
            GameData data = new SerializeData().LoadData();
            Assert.Equal(0, data.LevelCompleted);
            Assert.Null(data.LevelNumber);
        }

        [Fact]
        public void PlayAreaFitsTheDesignToTheScreenHeight()
        {
            double width, height;
            int gap;
            Core.PlayArea(1000, 976, out width, out height, out gap);
            Assert.Equal(600, width);
            Assert.Equal(976, height);
            // A height of 976 keeps the full 600 width, and the spare (1000 - 600) / 2 = 200
            // pixels go to each side.
            Assert.Equal(200, gap);

            Core.PlayArea(480, 976, out width, out height, out gap);
            Assert.Equal(480, width);
            Assert.Equal(976, height);
            // A 480 screen is narrower than 600, so the width is capped at 480, the height stays
            // 976 and no gap is left.
            Assert.Equal(0, gap);
        }
    }
}
