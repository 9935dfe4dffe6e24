using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;

namespace BubbleBirds
{
    /// <summary>
    /// The game: it shows one screen at a time, hands it the taps, and follows the screens' events
    /// from one screen to the next. It keeps the score, the sound setting and the saved progress.
    /// </summary>
    public class Core : Game
    {
        #region Variable Declaration

        GraphicsDeviceManager m_graphics;
        SpriteBatch m_spriteBatch;
        ContentBackup m_contentBackup;

        IScoring m_score;
        GameData m_gameData;
        bool m_sound;

        Level m_currentLevel;
        int m_levelNumber;

        // The play area: the 600x976 design fitted to the screen, Gap its left margin.
        double m_width, m_height;
        int m_gap;

        #endregion

        public Core()
        {
            m_graphics = new GraphicsDeviceManager(this);
            m_graphics.IsFullScreen = true;
            m_graphics.SupportedOrientations = DisplayOrientation.Portrait;
            m_graphics.PreferredBackBufferWidth = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width;
            m_graphics.PreferredBackBufferHeight = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height;

            // Every asset is named "Content/...", so the root is the game's own folder.
            m_contentBackup = new ContentBackup(Services, "");
            Content = m_contentBackup;
        }

        #region Game Methods

        protected override void LoadContent()
        {
            TouchPanel.EnabledGestures = GestureType.Tap;
            m_spriteBatch = new SpriteBatch(GraphicsDevice);

            PlayArea(GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height, out m_width, out m_height, out m_gap);

            m_score = new Score();
            m_score.ContentBackup = m_contentBackup;
            m_score.Gap = m_gap;
            m_score.Initialize(GraphicsDevice, (float)m_width, (float)m_height);

            m_gameData = new SerializeData().LoadData();
            // SelectLevel reads the first item of LevelNumber as the level completed.
            m_gameData.LevelNumber = new List<int> { m_gameData.LevelCompleted };

            SetSound(true);
            ShowLevel(new PlayOptions(m_sound), 0);
        }

        protected override void Update(GameTime gameTime)
        {
            while (TouchPanel.IsGestureAvailable)
            {
                m_currentLevel.Update(TouchPanel.ReadGesture(), gameTime);
            }
            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);
            m_spriteBatch.Begin();
            // A screen's Draw may raise the event that replaces it; the score then follows the new
            // screen.
            m_currentLevel.Draw(m_spriteBatch, gameTime);
            if (!m_currentLevel.ScoreNotShow)
            {
                m_score.Draw(m_spriteBatch);
            }
            m_spriteBatch.End();
            base.Draw(gameTime);
        }

        #endregion

        #region Activity Calls

        /// <summary>
        /// The app is stopped: the progress is saved.
        /// </summary>
        public void SendStopData()
        {
            new SerializeData().Save(m_gameData);
        }

        /// <summary>
        /// The app is back: textures and fonts are reloaded.
        /// </summary>
        public void SendStartData()
        {
            m_contentBackup.ReloadAssets();
        }

        #endregion

        #region Screens

        /// <summary>
        /// The 600x976 design fitted to the screen's height and centred on a screen wider than the
        /// design; on a narrower screen, the whole screen.
        /// </summary>
        internal static void PlayArea(int screenWidth, int screenHeight, out double width, out double height, out int gap)
        {
            double designWidth = screenHeight * 600.0 / 976.0;
            height = screenHeight;
            if (screenWidth > designWidth)
            {
                width = designWidth;
                gap = (int)((screenWidth - designWidth) / 2);
            }
            else
            {
                width = screenWidth;
                gap = 0;
            }
        }

        void ShowLevel(Level level, int levelNumber)
        {
            level.Gap = m_gap;
            level.GameData = m_gameData;
            level.Scoring = m_score;
            level.IntroductionEvent += OnIntroduction;
            level.CurrentLevelEvent += OnCurrentLevel;
            level.ShowlevelsEvent += OnShowLevels;
            level.PlayOptionsEvent += OnPlayOptions;
            level.SoundEvent += SetSound;
            level.EndLevelEvent += OnEndLevel;
            level.RetryEvent += OnRetry;
            level.NextLevelEvent += OnNextLevel;
            level.Initialize(m_spriteBatch, Content, m_graphics, m_width, m_height, levelNumber);
            m_currentLevel = level;
            m_levelNumber = levelNumber;
        }

        static Level CreateLevel(int levelNumber)
        {
            switch (levelNumber)
            {
                case 1: return new Level1();
                case 2: return new Level2();
                case 3: return new Level3();
                case 4: return new Level4();
                case 5: return new Level5();
                case 6: return new Level6();
                case 7: return new Level7();
                case 8: return new Level8();
                case 9: return new Level9();
                default: return new Level10();
            }
        }

        void SaveProgress(int levelCompleted)
        {
            m_gameData.LevelCompleted = levelCompleted;
            m_gameData.LevelNumber = new List<int> { levelCompleted };
            new SerializeData().Save(m_gameData);
        }

        #endregion

        #region Level Events

        void OnIntroduction()
        {
            // A new game: every level's points are cleared.
            m_score.CalculateScore(-10, 0, false);
            ShowLevel(new LevelIntroduction(), 0);
        }

        void OnEndLevel()
        {
            if (m_levelNumber == 0)
            {
                // The tutorial's points do not count.
                m_score.CalculateScore(-1, 0, false);
                SaveProgress(System.Math.Max(1, m_gameData.LevelCompleted));
                ShowLevel(new Level1(), 1);
                return;
            }

            int points;
            m_score.ScoreDictionary.TryGetValue(m_levelNumber, out points);
            if (points >= m_currentLevel.m_maxScore)
            {
                m_score.CalculateScore(0, m_levelNumber, true);
                if (m_levelNumber < 10 && m_levelNumber + 1 > m_gameData.LevelCompleted)
                {
                    SaveProgress(m_levelNumber + 1);
                }
                ShowLevel(m_levelNumber < 10 ? new SuccessScreen() : (Level)new EndGameScreen(), m_levelNumber);
            }
            else
            {
                ShowLevel(new FailureScreen(), m_levelNumber);
            }
        }

        void OnNextLevel()
        {
            ShowLevel(CreateLevel(m_levelNumber + 1), m_levelNumber + 1);
        }

        void OnRetry()
        {
            m_score.CalculateScore(-1, m_levelNumber, false);
            ShowLevel(CreateLevel(m_levelNumber), m_levelNumber);
        }

        /// <summary>
        /// A level picked or continued; unless its points are kept it starts afresh.
        /// </summary>
        void OnCurrentLevel(int level, bool keepScore)
        {
            if (!keepScore)
            {
                m_score.CalculateScore(-1, level, false);
            }
            ShowLevel(CreateLevel(level), level);
        }

        void OnShowLevels()
        {
            ShowLevel(new SelectLevel(m_sound), 0);
        }

        void OnPlayOptions(bool sound)
        {
            SetSound(sound);
            ShowLevel(new PlayOptions(sound), 0);
        }

        void SetSound(bool sound)
        {
            m_sound = sound;
            m_score.EnableSound = sound;
            SoundEffect.MasterVolume = sound ? 1f : 0f;
        }

        #endregion
    }
}
