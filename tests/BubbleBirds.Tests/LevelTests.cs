/*
 * Plays levels through a Core the way a player would, by tapping and by shooting with GameTest's
 * Shoot. It then checks hits, scoring, the screen that follows and the saved progress.
 * StartTutorial and StartLevel1 give the two starting points. The last test calls Level's private
 * RaiseCurrentLevelEvent once for each level on the same screen.
 */
using System.Reflection;
using Xunit;

namespace BubbleBirds.Tests
{
    public class LevelTests : GameTest
    {
        /// <summary>
        /// A new player: the play options, whose start button leads to the tutorial.
        /// </summary>
        void StartTutorial()
        {
            Start();
            Assert.IsType<PlayOptions>(Screen);
            Tap(300, 610);
            RunUntil(() => Screen is LevelIntroduction);
        }

        /// <summary>
        /// A player with progress 1 continues at Level1.
        /// </summary>
        void StartLevel1()
        {
            Start(1);
            Tap(300, 610);
            RunUntil(() => Screen is Level1);
        }

        [Fact]
        public void TapFiresBulletThatHitsBirdWhichScoresAndFliesAway()
        {
            StartTutorial();
            Level tutorial = Screen;
            BubbleBird red = tutorial.BubbleBirdList.Find(bird => bird.m_paramObject.Color == "red");
            // The bird's height at the moment of the hit, used below to see it fly upward.
            int hitY = red.m_birdRect.Y;

            Tap(257, 900);
            Assert.True(Get<bool>(tutorial, "m_bulletRaise"));
            // The bullet must reach the red bird within 20 frames of the tap.
            RunUntil(() => !red.m_paramObject.IsObjectActive, 20);

            // The tutorial keeps its points under level 0.
            Assert.Equal(10, Points(0));
            Assert.False(Get<bool>(tutorial, "m_bulletRaise"));
            Assert.True(Get<bool>(tutorial, "m_redBirdFly"));
            Frames(1);
            // A smaller Y means the bird has moved up the screen.
            Assert.True(red.m_birdRect.Y < hitY);
        }

        [Fact]
        public void HittingEveryTutorialBirdCountsDownToLevel1AndSavesProgress()
        {
            StartTutorial();
            Level tutorial = Screen;
            // Shoot stops once five of the tutorial's birds are hit.
            Shoot(5);

            for (int count = 1; count <= 5; count++)
            {
                // The count must climb from 1 to 5, each step within 41 frames of the one before.
                RunUntil(() => Get<int>(tutorial, "m_getReadyPlayCount") == count, 41);
            }
            RunUntil(() => Screen is Level1, 71);
            Assert.Equal(1, new SerializeData().LoadData().LevelCompleted);
            // Leaving the tutorial removes its level 0 points.
            Assert.False(Scoring.ScoreDictionary.ContainsKey(0));
        }

        [Fact]
        public void LevelReachingItsTargetShowsSuccessSavesProgressAndPlayStartsTheNext()
        {
            StartLevel1();
            Shoot();

            Assert.IsType<SuccessScreen>(Screen);
            // The success screen means level 1 reached its target of at least 100 points.
            Assert.True(Points(1) >= 100);
            Assert.Equal(2, new SerializeData().LoadData().LevelCompleted);
            Tap(300, 635);
            RunUntil(() => Screen is Level2);
        }

        [Fact]
        public void SuccessScreenHomeLeadsToPlayOptionsAndKeepsProgress()
        {
            StartLevel1();
            Shoot();
            Assert.IsType<SuccessScreen>(Screen);

            // The home button on the success screen.
            Tap(560, 936);
            RunUntil(() => Screen is PlayOptions);
            Assert.Equal(2, new SerializeData().LoadData().LevelCompleted);
        }

        [Fact]
        public void LevelWhoseBirdsAreGoneBelowTargetShowsFailureAndRetryRestartsIt()
        {
            StartLevel1();
            Level level1 = Screen;
            // One hit is enough to score, but the test assumes it leaves level 1 below its target.
            Shoot(1);
            Assert.True(Points(1) > 0);
            // The rest of the birds must fall out of reach within 1000 frames.
            RunUntil(() => Screen != level1, 1000);
            Assert.IsType<FailureScreen>(Screen);

            // A screen without a target does not end by itself, though its birds keep falling.
            Level failure = Screen;
            Frames(300);
            Assert.Same(failure, Screen);

            Tap(300, 635);
            RunUntil(() => Screen is Level1);
            Assert.NotSame(level1, Screen);
            // The retry is a new Level1 instance, and level 1's points start again from zero.
            Assert.Equal(0, Points(1));
        }

        [Fact]
        public void OnlyOneBulletFliesAndOnePastTheTopStops()
        {
            StartTutorial();
            Level tutorial = Screen;

            // Between the yellow and the red bird nothing is in the way.
            Tap(170, 900);
            // The first bullet, still flying when the second tap comes.
            Bullet bullet = Get<Bullet>(tutorial, "m_hitter");
            Tap(257, 900);
            // A tap while a bullet flies must not replace it.
            Assert.Same(bullet, Get<Bullet>(tutorial, "m_hitter"));

            RunUntil(() => !Get<bool>(tutorial, "m_bulletRaise"), 20);
            Assert.True(bullet.m_bullRect.Bottom < 0);
            // The bullet left the screen without a hit, so the tutorial scored nothing.
            Assert.Equal(0, Points(0));

            Tap(257, 900);
            // Once the first bullet has stopped, a tap fires a new one.
            Assert.NotSame(bullet, Get<Bullet>(tutorial, "m_hitter"));
        }

        /// <summary>
        /// Every level's flock is worth one and a half times its target, and its rows reach the
        /// play area the same number of frames apart, whatever the level's speed.
        /// </summary>
        [Fact]
        public void EveryLevelsFlockCanReachItsTarget()
        {
            StartLevel1();
            int rowFrames = 0;
            for (int level = 1; level <= 10; level++)
            {
                // Loads each level in turn onto the same screen, passing false as the second
                // argument.
                typeof(Level).GetMethod("RaiseCurrentLevelEvent", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Screen, new object[] { level, false });
                int flockScore = 0;
                foreach (BubbleBird bird in Screen.BubbleBirdList)
                {
                    flockScore += bird.m_paramObject.HitScore;
                }
                Assert.Equal(level, Get<int>(Screen, "m_levelNumber"));
                // The integer arithmetic rounds down, so a target of 100 needs a flock worth at
                // least 150.
                Assert.True(flockScore >= Screen.m_maxScore * 3 / 2, "level " + level);

                // The first bird of row 0 and of row 1 stand in the same column.
                BubbleBird first = Screen.BubbleBirdList[0], nextRow = Screen.BubbleBirdList[9];
                Assert.Equal(first.m_birdRect.X, nextRow.m_birdRect.X);
                // The frames a row needs to cover the row gap at its level's speed; a gap of 60 at
                // speed 2 gives 30. The integer division drops any remainder.
                int frames = (first.m_birdRect.Y - nextRow.m_birdRect.Y) / first.m_paramObject.Speed;
                if (level > 1)
                {
                    // Level 1 only sets the baseline, and every later level must match it.
                    Assert.True(rowFrames == frames, "level " + level);
                }
                rowFrames = frames;
            }
        }
    }
}
