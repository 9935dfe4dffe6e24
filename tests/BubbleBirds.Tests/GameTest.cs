using System;
using System.IO;
using System.Reflection;
using Android.App;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input.Touch;
using Xunit;

// The engine runs one game at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BubbleBirds.Tests
{
    /// <summary>
    /// Each test runs its own Core on a real GraphicsDevice, frame by frame, with its progress
    /// saved in a temporary folder. Taps go through TouchPanel as the host gives them.
    /// </summary>
    public abstract class GameTest : IDisposable
    {
        readonly string m_configFolder = Directory.CreateTempSubdirectory().FullName;
        protected Core m_core;

        protected GameTest()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", m_configFolder);
        }

        public void Dispose()
        {
            if (m_core != null)
            {
                m_core.Dispose();
            }
            Directory.Delete(m_configFolder, true);
        }

        /// <summary>
        /// Starts the game with the given progress saved, as a player who has played before.
        /// </summary>
        protected void Start(int levelCompleted = 0)
        {
            if (levelCompleted > 0)
            {
                new SerializeData().Save(new GameData { LevelCompleted = levelCompleted });
            }
            m_core = new Core();
            m_core.IsFixedTimeStep = false;
            m_core.RunOneFrame();
        }

        internal Level Screen
        {
            get { return Get<Level>(m_core, "m_currentLevel"); }
        }

        protected IScoring Scoring
        {
            get { return Get<IScoring>(m_core, "m_score"); }
        }

        protected int Points(int level)
        {
            int points;
            return Scoring.ScoreDictionary.TryGetValue(level, out points) ? points : 0;
        }

        protected static T Get<T>(object target, string field)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo info = type.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (info != null)
                {
                    return (T)info.GetValue(target);
                }
            }
            throw new MissingFieldException(target.GetType().Name, field);
        }

        protected void Frames(int count)
        {
            for (int i = 0; i < count; i++)
            {
                m_core.RunOneFrame();
            }
        }

        /// <summary>
        /// Runs frames until the condition holds, at most a limit.
        /// </summary>
        protected void RunUntil(Func<bool> condition, int limit = 2000)
        {
            for (int i = 0; i < limit && !condition(); i++)
            {
                m_core.RunOneFrame();
            }
            Assert.True(condition());
        }

        /// <summary>
        /// A tap at a point given in the 600x976 design units.
        /// </summary>
        protected void Tap(float x, float y)
        {
            double width = Get<double>(m_core, "m_width");
            double height = Get<double>(m_core, "m_height");
            TapScreen(new Vector2((float)(Get<int>(m_core, "m_gap") + x * width / 600), (float)(y * height / 976)));
        }

        /// <summary>
        /// Fires at a bird on screen whenever no bullet flies, as a player would, at most once every
        /// 30 frames (two shots a second), until the given number of the screen's birds are hit
        /// or the screen is replaced.
        /// </summary>
        protected void Shoot(int hits = int.MaxValue)
        {
            Level level = Screen;
            double height = Get<double>(m_core, "m_height");
            int lastShot = -30;
            for (int frame = 0; frame < 5000 && Screen == level && level.BubbleBirdList.FindAll(bird => bird.IsHit).Count < hits; frame++)
            {
                BubbleBird target = level.BubbleBirdList.Find(bird => bird.m_paramObject.IsObjectActive && bird.m_birdRect.Y >= 0 && bird.m_birdRect.Bottom < height * 3 / 4);
                if (target != null && !Get<bool>(level, "m_bulletRaise") && frame - lastShot >= 30)
                {
                    lastShot = frame;
                    TapScreen(target.m_birdRect.Center.ToVector2());
                }
                else
                {
                    m_core.RunOneFrame();
                }
            }
        }

        protected void TapScreen(Vector2 position)
        {
            AndroidHost.Touch(TouchLocationState.Pressed, position);
            AndroidHost.Touch(TouchLocationState.Released, position);
            m_core.RunOneFrame();
        }
    }
}
