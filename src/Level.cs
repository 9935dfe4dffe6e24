using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;

namespace BubbleBirds
{
    /// <summary>
    /// Base of every screen. On its own it is a playing level: birds fall down the play area, a tap
    /// fires a bullet from the bottom, and a hit bird flies away and scores its HitScore. The
    /// events tell Core where the game goes next.
    /// </summary>
    class Level
    {
        #region Variable Declaration

        // The five colours of the flock, as LevelIntroduction places them: textures, colour names
        // and HitScores.
        static readonly string[] s_birdColors = { "blue", "red", "gray", "yellow", "skyblue" };
        static readonly string[] s_birdTextureRight = { "Content/b(1)", "Content/r(3)", "Content/g(1)", "Content/y(1)", "Content/s(3)" };
        static readonly string[] s_birdTextureLeft = { "Content/b(2)", "Content/r(4)", "Content/g(2)", "Content/y(2)", "Content/s(4)" };
        static readonly int[] s_birdHitScores = { 6, 10, 2, 8, 4 };

        protected SpriteBatch m_spriteBatch;
        protected double m_screenWidth, m_screenHeight;
        protected float m_scalingWidth, m_scalingHeight;
        protected int m_levelNumber;
        public int m_maxScore;
        protected int m_lSpeedCount;
        protected bool m_sound;
        protected bool m_levelEnded;

        protected Texture2D m_background, m_playBackground, m_bulletTex;
        protected Bullet m_hitter;
        protected bool m_bulletRaise;
        protected Rectangle m_bulletRect, m_bubbleRect;
        protected BubbleBird m_hitBubbleBird;

        // Fly-away state per colour: the flag, the bird that was hit last and its sprite.
        protected bool m_blueBirdFly, m_skyblueBirdFly, m_yellowBirdFly, m_redBirdFly, m_grayBirdFly;
        protected BubbleBird m_blueHitBubbleBird, m_skyblueHitBubbleBird, m_yellowHitBubbleBird, m_redHitBubbleBird, m_grayHitBubbleBird;
        protected Texture2D m_blueBirdFlyTex, m_skyblueBirdFlyTex, m_yellowBirdFlyTex, m_redBirdFlyTex, m_grayBirdFlyTex;

        // Tutorial countdown: m_getReadyPlayCount 1 to 5 once every bird is hit.
        protected int m_getReadyPlayCount, m_playGameCount, m_countDownFrames;
        protected Texture2D m_instructionText, m_countFourTex, m_countThreeTex, m_countTwoTex, m_countOneTex, m_getReadyText;
        protected Rectangle m_tapBubbleBirdsRect, m_fourRect, m_threeRect, m_twoRect, m_oneRect, m_getReadyRect;

        // Button flash and the wait after it, shared by the menu screens.
        protected bool m_RaiseWhite, m_startAfterWhiteRaise;
        protected int m_raiseCount, m_startCount;
        protected float m_delay, m_raisedelay;
        protected Texture2D m_circleWhite, m_homeButton;
        protected Rectangle m_homeRect, m_homeCircleRect;

        // PlayOptions
        protected Texture2D m_rectWhite, m_soundOn, m_soundOff;
        protected Rectangle m_soundRect, m_startGameRect, m_selectLevelRect, m_startGameWhiteRect, m_selectLevelWhiteRect;

        // SelectLevel
        protected Texture2D m_levelsScreen, m_levelHider;
        protected bool m_level2Hide, m_level3Hide, m_level4Hide, m_level5Hide, m_level6Hide, m_level7Hide, m_level8Hide, m_level9Hide, m_level10Hide;
        protected Rectangle m_backCircleWhiteRect, m_backButtonRect;
        protected Rectangle m_l1CircleWhiteRect, m_l2CircleWhiteRect, m_l3CircleWhiteRect, m_l4CircleWhiteRect, m_l5CircleWhiteRect, m_l6CircleWhiteRect, m_l7CircleWhiteRect, m_l8CircleWhiteRect, m_l9CircleWhiteRect, m_l10CircleWhiteRect;
        protected Rectangle m_l1HiderRect, m_l2HiderRect, m_l3HiderRect, m_l4HiderRect, m_l5HiderRect, m_l6HiderRect, m_l7HiderRect, m_l8HiderRect, m_l9HiderRect, m_l10hiderRect;

        // SuccessScreen, FailureScreen and EndGameScreen
        protected Rectangle m_playCircleWhiteRect, m_playRect, m_retryCircleWhiteRect, m_retryRect;
        protected Texture2D m_endGameScreen;

        public ContentBackup ContentBackup { get; set; }
        public GameData GameData { get; set; }
        public IScoring Scoring { get; set; }
        public int Gap { get; set; }
        public bool ScoreNotShow { get; set; }
        public List<BubbleBird> BubbleBirdList { get; set; }

        #endregion

        #region Events

        public event Action IntroductionEvent;
        public event Action<int, bool> CurrentLevelEvent;
        public event Action ShowlevelsEvent;
        public event Action<bool> PlayOptionsEvent;
        public event Action<bool> SoundEvent;
        public event Action EndLevelEvent;
        public event Action RetryEvent;
        public event Action NextLevelEvent;

        protected void RaiseIntroductionEvent()
        {
            if (IntroductionEvent != null)
                IntroductionEvent();
        }

        protected void RaiseCurrentLevelEvent(int level, bool keepScore)
        {
            if (CurrentLevelEvent != null)
                CurrentLevelEvent(level, keepScore);
        }

        protected void RaiseShowlevelsevent()
        {
            if (ShowlevelsEvent != null)
                ShowlevelsEvent();
        }

        protected void RaisePlayOptionsEvent(bool sound)
        {
            if (PlayOptionsEvent != null)
                PlayOptionsEvent(sound);
        }

        protected void RaiseSoundEvent(bool sound)
        {
            if (SoundEvent != null)
                SoundEvent(sound);
        }

        protected void RaiseEndLevelEvent()
        {
            if (EndLevelEvent != null)
                EndLevelEvent();
        }

        protected void RaiseRetryEvent()
        {
            if (RetryEvent != null)
                RetryEvent();
        }

        protected void RaiseNextLevelEvent()
        {
            if (NextLevelEvent != null)
                NextLevelEvent();
        }

        #endregion

        #region Virtual Methods

        /// <summary>
        /// Layout is authored for 600x976 design units; width and height are the play area's size
        /// in pixels, and Gap (set before this call) its left margin.
        /// </summary>
        public virtual void Initialize(SpriteBatch Sprite, ContentManager Content, GraphicsDeviceManager Graphics, double width, double height, int levelNum)
        {
            m_spriteBatch = Sprite;
            ContentBackup = (ContentBackup)Content;
            m_screenWidth = width;
            m_screenHeight = height;
            m_scalingWidth = (float)(width / 600);
            m_scalingHeight = (float)(height / 976);
            m_levelNumber = levelNum;
            BubbleBirdList = new List<BubbleBird>();

            m_circleWhite = ContentBackup.LoadTexture("Content/circlewhite");
            m_homeButton = ContentBackup.LoadTexture("Content/home");
            m_blueBirdFlyTex = ContentBackup.LoadTexture("Content/bbluefly");
            m_skyblueBirdFlyTex = ContentBackup.LoadTexture("Content/bskybluefly");
            m_yellowBirdFlyTex = ContentBackup.LoadTexture("Content/byellowfly");
            m_redBirdFlyTex = ContentBackup.LoadTexture("Content/bredfly");
            m_grayBirdFlyTex = ContentBackup.LoadTexture("Content/bgrayfly");
            m_bulletTex = ContentBackup.LoadTexture("Content/bullet");
            m_playBackground = ContentBackup.LoadTexture("Content/playbackground");

            // The home button's flash on SuccessScreen and FailureScreen.
            m_homeCircleRect = new Rectangle((int)(540 * m_scalingWidth + Gap), (int)(916 * m_scalingHeight), (int)(60 * m_scalingWidth), (int)(60 * m_scalingHeight));
        }

        /// <summary>
        /// A tap while no bullet flies fires one from the bottom of the play area, centred on the
        /// tap.
        /// </summary>
        public virtual void Update(GestureSample gesture, GameTime gameTime)
        {
            if (gesture.GestureType == GestureType.Tap && !m_bulletRaise)
            {
                int bulletWidth = (int)(m_bulletTex.Width * m_scalingWidth);
                int bulletHeight = (int)(m_bulletTex.Height * m_scalingHeight);
                m_hitter = new Bullet(new ObjectParams
                {
                    TextureRight = m_bulletTex,
                    SpriteBatch = m_spriteBatch,
                    IsObjectActive = true,
                    ScalingWidth = m_scalingWidth,
                    ScalingHeight = m_scalingHeight,
                    PositionX = (int)gesture.Position.X - Gap - bulletWidth / 2,
                    PositionY = (int)m_screenHeight - bulletHeight
                });
                m_hitter.Gap = Gap;
                m_hitter.Initialize();
                m_hitter.m_project = true;
                m_bulletRect = m_hitter.m_bullRect;
                m_bulletRaise = true;
            }
        }

        /// <summary>
        /// While a bullet flies, the first active bird it touches is hit: the bird leaves play,
        /// flies away and scores for this level, and the bullet stops. A bullet past the top stops
        /// too. Once every bird is hit the tutorial's countdown steps on every 40 frames.
        /// </summary>
        public virtual void EvaluateHit(Rectangle rect, BubbleBird hitbubblebird, Rectangle bulletrect)
        {
            if (m_bulletRaise)
            {
                foreach (BubbleBird bird in BubbleBirdList)
                {
                    if (bird.m_paramObject.IsObjectActive && bird.m_birdRect.Intersects(bulletrect))
                    {
                        bird.SetActive(false);
                        bird.IsHit = true;
                        m_hitBubbleBird = bird;
                        m_bubbleRect = bird.m_birdRect;
                        StartFlyAway(bird);
                        Scoring.CalculateScore(bird.m_paramObject.HitScore, m_levelNumber, false);
                        m_bulletRaise = false;
                        break;
                    }
                }
                if (bulletrect.Bottom < 0)
                {
                    m_bulletRaise = false;
                }
            }

            if (m_getReadyPlayCount < 5 && BubbleBirdList.Count > 0 && BubbleBirdList.TrueForAll(bird => bird.IsHit))
            {
                if (m_countDownFrames % 40 == 0)
                {
                    m_getReadyPlayCount++;
                }
                m_countDownFrames++;
            }
        }

        /// <summary>
        /// The playing screen, and the moving backdrop of the screens shown after a level. A level
        /// with a target ends once its points reach it or no bird is left to hit.
        /// </summary>
        public virtual void Draw(SpriteBatch spriteBatch, GameTime gameTime)
        {
            m_spriteBatch.Draw(m_playBackground, new Rectangle(Gap, 0, (int)m_screenWidth, (int)m_screenHeight), Color.White);

            foreach (BubbleBird bird in BubbleBirdList)
            {
                bird.MoveObject();
            }
            if (m_bulletRaise)
            {
                m_hitter.MoveObject();
                m_bulletRect = m_hitter.m_bullRect;
            }
            EvaluateHit(m_bubbleRect, m_hitBubbleBird, m_bulletRect);

            DrawFlyAway(m_blueBirdFly, m_blueHitBubbleBird, m_blueBirdFlyTex);
            DrawFlyAway(m_skyblueBirdFly, m_skyblueHitBubbleBird, m_skyblueBirdFlyTex);
            DrawFlyAway(m_yellowBirdFly, m_yellowHitBubbleBird, m_yellowBirdFlyTex);
            DrawFlyAway(m_redBirdFly, m_redHitBubbleBird, m_redBirdFlyTex);
            DrawFlyAway(m_grayBirdFly, m_grayHitBubbleBird, m_grayBirdFlyTex);

            if (m_maxScore > 0 && !m_levelEnded)
            {
                int points;
                Scoring.ScoreDictionary.TryGetValue(m_levelNumber, out points);
                bool birdLeft = BubbleBirdList.Exists(bird => !bird.IsHit && bird.m_birdRect.Y < (int)(976 * m_scalingHeight));
                if (points >= m_maxScore || !birdLeft)
                {
                    m_levelEnded = true;
                    RaiseEndLevelEvent();
                }
            }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// The level's flock: rows of five birds, one of each colour, spread across the play width
        /// and starting above the top at staggered heights. A level gets enough rows for one and a
        /// half times its target, a screen without a target one row. The rows are spaced by the
        /// level's speed (a bird moves Speed pixels a frame), so a row reaches the play area every
        /// 120 frames at every level and on every screen.
        /// </summary>
        public void InitializeBirds()
        {
            int rowScore = 0;
            foreach (int hitScore in s_birdHitScores)
            {
                rowScore += hitScore;
            }
            int rows = Math.Max(1, (m_maxScore * 3 / 2 + rowScore - 1) / rowScore);

            for (int i = 0; i < rows * s_birdColors.Length; i++)
            {
                int row = i / s_birdColors.Length;
                int color = i % s_birdColors.Length;
                // The colours move one column on in each row.
                int column = (color + row) % s_birdColors.Length;
                BubbleBirdList.Add(new BubbleBird(new ObjectParams
                {
                    TextureRight = ContentBackup.LoadTexture(s_birdTextureRight[color]),
                    TextureLeft = ContentBackup.LoadTexture(s_birdTextureLeft[color]),
                    SpriteBatch = m_spriteBatch,
                    IsObjectActive = true,
                    ObjectId = i + 1,
                    ScalingWidth = m_scalingWidth,
                    ScalingHeight = m_scalingHeight,
                    PositionX = (int)((15 + column * 120) * m_scalingWidth + Gap),
                    PositionY = -(int)((90 + column * 32) * m_scalingHeight) - row * m_lSpeedCount * 120,
                    Speed = m_lSpeedCount,
                    Color = s_birdColors[color],
                    HitScore = s_birdHitScores[color]
                }));
            }

            foreach (BubbleBird bird in BubbleBirdList)
            {
                bird.Initialize();
            }
        }

        void StartFlyAway(BubbleBird bird)
        {
            switch (bird.m_paramObject.Color)
            {
                case "blue":
                    m_blueBirdFly = true;
                    m_blueHitBubbleBird = bird;
                    break;
                case "skyblue":
                    m_skyblueBirdFly = true;
                    m_skyblueHitBubbleBird = bird;
                    break;
                case "yellow":
                    m_yellowBirdFly = true;
                    m_yellowHitBubbleBird = bird;
                    break;
                case "red":
                    m_redBirdFly = true;
                    m_redHitBubbleBird = bird;
                    break;
                case "gray":
                    m_grayBirdFly = true;
                    m_grayHitBubbleBird = bird;
                    break;
            }
        }

        /// <summary>
        /// A hit bird's fly-away sprite rises 6 scaled pixels a frame from where it was hit.
        /// </summary>
        void DrawFlyAway(bool fly, BubbleBird bird, Texture2D flyTexture)
        {
            if (fly)
            {
                m_spriteBatch.Draw(flyTexture, new Rectangle(bird.m_birdRect.X, bird.m_birdRect.Y, (int)(flyTexture.Width * m_scalingWidth), (int)(flyTexture.Height * m_scalingHeight)), Color.White);
                bird.m_birdRect.Y -= (int)(6 * m_scalingHeight);
            }
        }

        #endregion
    }
}
