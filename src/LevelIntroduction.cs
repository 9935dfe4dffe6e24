/*
 * Runs the instruction and countdown screen. Initialize places five birds by hand, one per colour,
 * and loads the instruction, countdown and get-ready images; Update and EvaluateHit pass straight
 * to Level. Draw does all the frame work itself without calling base.Draw. It draws the background
 * and instruction image, moves the birds and m_hitter, checks for a hit, lifts any hit bird with
 * its flying image, and shows the countdown step chosen by m_getReadyPlayCount. On the get-ready
 * step it counts 70 frames and then raises the end-level event.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;

namespace BubbleBirds
{
    class LevelIntroduction : Level
    {
        #region Variable Declaration

        /// <summary>
        /// This stays true until the first frame with m_bulletRaise set. Nothing in this class sets
        /// it back, so m_instructionText stays hidden after that.
        /// </summary>
        bool m_instruction = true;

        #endregion

        #region Overriden Methods

        public override void Initialize(SpriteBatch Sprite, ContentManager Content, GraphicsDeviceManager Graphics, double width, double height, int levelNum)
        {      
           base.Initialize(Sprite, Content, Graphics, width, height, levelNum);
           ScoreNotShow = true;

            // Birds are placed by hand instead of through InitializeBirds. Speed 0 keeps them
            // still, so each colour can be tried, and every ObjectId is unique.
            BubbleBirdList.Add(new BubbleBird(new ObjectParams
            {
                TextureRight = this.ContentBackup.LoadTexture("Content/b(1)"),
                TextureLeft = this.ContentBackup.LoadTexture("Content/b(2)"),
                SpriteBatch = m_spriteBatch,
                IsObjectActive = true,
                ObjectId = 1,
                ScalingWidth = m_scalingWidth,
                ScalingHeight = m_scalingHeight,
                PositionX = Gap,
                PositionY = (int)(400 * m_scalingHeight),
                Speed = 0,
                Color = "blue",
                HitScore = 6,

            }));

            // Together with the blue bird above, the design positions are blue (0,400), red
            // (212,470), gray (424,500), yellow (50,580) and skyblue (424,400). Each is scaled,
            // with Gap added to X. HitScore runs from 2 for gray to 10 for red.
            BubbleBirdList.Add(new BubbleBird(new ObjectParams
            {
                TextureRight = this.ContentBackup.LoadTexture("Content/r(3)"),
                TextureLeft = this.ContentBackup.LoadTexture("Content/r(4)"),
                SpriteBatch = m_spriteBatch,
                IsObjectActive = true,
                ObjectId = 2,
                ScalingWidth = m_scalingWidth,
                ScalingHeight = m_scalingHeight,
                PositionX = (int)(212 * m_scalingWidth + Gap),
                PositionY = (int)(470 * m_scalingHeight),
                Speed = 0,
                Color = "red",
                HitScore = 10
            }));

            BubbleBirdList.Add(new BubbleBird(new ObjectParams
            {
                TextureRight = this.ContentBackup.LoadTexture("Content/g(1)"),
                TextureLeft = this.ContentBackup.LoadTexture("Content/g(2)"),
                SpriteBatch = m_spriteBatch,
                IsObjectActive = true,
                ObjectId = 3,
                ScalingWidth = m_scalingWidth,
                ScalingHeight = m_scalingHeight,
                PositionX = (int)(424 * m_scalingWidth + Gap),
                PositionY = (int)(500 * m_scalingHeight),
                Speed = 0,
                Color = "gray",
                HitScore = 2
            }));

            BubbleBirdList.Add(new BubbleBird(new ObjectParams
            {
                TextureRight = this.ContentBackup.LoadTexture("Content/y(1)"),
                TextureLeft = this.ContentBackup.LoadTexture("Content/y(2)"),
                SpriteBatch = m_spriteBatch,
                IsObjectActive = true,
                ObjectId = 4,
                ScalingWidth = m_scalingWidth,
                ScalingHeight = m_scalingHeight,
                PositionX = (int)(50 * m_scalingWidth + Gap),
                PositionY = (int)(580 * m_scalingHeight),
                Speed = 0,
                Color = "yellow",
                HitScore = 8
            }));

            BubbleBirdList.Add(new BubbleBird(new ObjectParams
            {
                TextureRight = this.ContentBackup.LoadTexture("Content/s(3)"),
                TextureLeft = this.ContentBackup.LoadTexture("Content/s(4)"),
                SpriteBatch = m_spriteBatch,
                IsObjectActive = true,
                ObjectId = 5,
                ScalingWidth = m_scalingWidth,
                ScalingHeight = m_scalingHeight,
                PositionX = (int)(424 * m_scalingWidth + Gap),
                PositionY = (int)(400 * m_scalingHeight),
                Speed = 0,
                Color = "skyblue",
                HitScore = 4
            }));

            // Each hand-made bird is initialized here from its filled ObjectParams, once, after
            // all five are in the list. Draw calls MoveObject on these same objects every frame.
            foreach (BubbleBird bird in BubbleBirdList)
            {                    
                bird.Initialize();
            }                

            m_background = this.ContentBackup.LoadTexture("Content/instructionpage");
            m_instructionText = this.ContentBackup.LoadTexture("Content/showtapbirds");
            m_countFourTex = this.ContentBackup.LoadTexture("Content/four");
            m_countThreeTex = this.ContentBackup.LoadTexture("Content/three");
            m_countTwoTex = this.ContentBackup.LoadTexture("Content/two");
            m_countOneTex = this.ContentBackup.LoadTexture("Content/one");
            m_getReadyText = this.ContentBackup.LoadTexture("Content/getready");

            // At scale 1 and Gap 0 the instruction image covers (170,84) to (409,310).
            m_tapBubbleBirdsRect = new Rectangle((int)(170 * m_scalingWidth + Gap), (int)(84 * m_scalingHeight), (int)(239 * m_scalingWidth), (int)(226 * m_scalingHeight));
            // The four count rects share the origin (250,138) and differ only slightly in size, so
            // each number replaces the last in the same spot. The get-ready rect is wider and
            // starts at (111,133).
            m_fourRect = new Rectangle((int)(250 * m_scalingWidth + Gap), (int)(138 * m_scalingHeight), (int)(62 * m_scalingWidth), (int)(90 * m_scalingHeight));
            m_threeRect = new Rectangle((int)(250 * m_scalingWidth + Gap), (int)(138 * m_scalingHeight), (int)(63 * m_scalingWidth), (int)(90 * m_scalingHeight));
            m_twoRect = new Rectangle((int)(250 * m_scalingWidth + Gap), (int)(138 * m_scalingHeight), (int)(61 * m_scalingWidth), (int)(91 * m_scalingHeight));
            m_oneRect = new Rectangle((int)(250 * m_scalingWidth + Gap), (int)(138 * m_scalingHeight), (int)(58 * m_scalingWidth), (int)(92 * m_scalingHeight));
            m_getReadyRect = new Rectangle((int)(111 * m_scalingWidth + Gap), (int)(133 * m_scalingHeight), (int)(320 * m_scalingWidth), (int)(184 * m_scalingHeight));
        
        }

        public override void Update(GestureSample gesture, GameTime gameTime)
        {
            // All tap handling for this screen comes from Level.Update; this override adds nothing
            // to it.
            base.Update(gesture, gameTime);
        }

        public override void EvaluateHit(Rectangle rect, BubbleBird hitbubblebird, Rectangle bulletrect)
        {
            // This likewise defers to Level.EvaluateHit, which Draw calls every frame.
            base.EvaluateHit(rect, hitbubblebird, bulletrect);
        }

        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime)
        {

            // base.Draw is not called, so everything this screen shows is drawn below. The
            // background goes first so later draws land over it in call order.
            m_spriteBatch.Draw(m_background, new Rectangle(Gap, 0, (int)m_screenWidth, (int)m_screenHeight), Color.White);

            if (m_instruction == true)
            {
                m_spriteBatch.Draw(m_instructionText, m_tapBubbleBirdsRect, Color.White);
            }

            foreach (BubbleBird b in BubbleBirdList)
            {
                // MoveObject is called on all five birds each frame; nothing here skips birds that
                // were hit.
                b.MoveObject();
            }
            // Once m_bulletRaise is set, the instruction image is hidden. m_bulletRect follows
            // m_hitter's m_bullRect so that EvaluateHit tests the current position.
            if (m_bulletRaise == true)
            {
                m_hitter.MoveObject();
                m_bulletRect = m_hitter.m_bullRect;
                m_instruction = false;
            }

            // This runs every frame with the fields as they stand, including frames before
            // m_bulletRaise is set.
            EvaluateHit(m_bubbleRect, m_hitBubbleBird, m_bulletRect);

            // C# evaluates arguments left to right, so the flying texture is stored before its
            // Width and Height size the rectangle. The bird's Y then drops by 6 scaled units per
            // frame, which is 60 units over ten frames at scale 1.
            if (m_blueBirdFly == true)
            {
                m_spriteBatch.Draw(m_blueBirdFlyTex = this.ContentBackup.LoadTexture("Content/bbluefly"), new Rectangle(m_blueHitBubbleBird.m_birdRect.X, m_blueHitBubbleBird.m_birdRect.Y, (int)(m_blueBirdFlyTex.Width * m_scalingWidth), (int)(m_blueBirdFlyTex.Height * m_scalingHeight)), Color.White);
                m_blueHitBubbleBird.m_birdRect.Y -= (int)(6 * m_scalingHeight);
            }

            // The skyblue, yellow, red and gray blocks repeat the blue pattern, each with its own
            // flag, hit bird and image, so several birds can rise in the same frame.
            if (m_skyblueBirdFly == true)
            {
                m_spriteBatch.Draw(m_skyblueBirdFlyTex = this.ContentBackup.LoadTexture("Content/bskybluefly"), new Rectangle(m_skyblueHitBubbleBird.m_birdRect.X, m_skyblueHitBubbleBird.m_birdRect.Y, (int)(m_skyblueBirdFlyTex.Width * m_scalingWidth), (int)(m_skyblueBirdFlyTex.Height * m_scalingHeight)), Color.White);
                m_skyblueHitBubbleBird.m_birdRect.Y -= (int)(6 * m_scalingHeight);
            }

            if (m_yellowBirdFly == true)
            {
                m_spriteBatch.Draw(m_yellowBirdFlyTex = this.ContentBackup.LoadTexture("Content/byellowfly"), new Rectangle(m_yellowHitBubbleBird.m_birdRect.X, m_yellowHitBubbleBird.m_birdRect.Y, (int)(m_yellowBirdFlyTex.Width * m_scalingWidth), (int)(m_yellowBirdFlyTex.Height * m_scalingHeight)), Color.White);
                m_yellowHitBubbleBird.m_birdRect.Y -= (int)(6 * m_scalingHeight);
            }

            if (m_redBirdFly == true)
            {
                m_spriteBatch.Draw(m_redBirdFlyTex = this.ContentBackup.LoadTexture("Content/bredfly"), new Rectangle(m_redHitBubbleBird.m_birdRect.X, m_redHitBubbleBird.m_birdRect.Y, (int)(m_redBirdFlyTex.Width * m_scalingWidth), (int)(m_redBirdFlyTex.Height * m_scalingHeight)), Color.White);
                m_redHitBubbleBird.m_birdRect.Y -= (int)(6 * m_scalingHeight);
            }

            if (m_grayBirdFly == true)
            {
                m_spriteBatch.Draw(m_grayBirdFlyTex = this.ContentBackup.LoadTexture("Content/bgrayfly"), new Rectangle(m_grayHitBubbleBird.m_birdRect.X, m_grayHitBubbleBird.m_birdRect.Y, (int)(m_grayBirdFlyTex.Width * m_scalingWidth), (int)(m_grayBirdFlyTex.Height * m_scalingHeight)), Color.White);
                m_grayHitBubbleBird.m_birdRect.Y -= (int)(6 * m_scalingHeight);
            }
            // m_getReadyPlayCount is only read here. Values 1 to 4 show the four, three, two and
            // one images, 5 shows get-ready, and any other value shows no count image.
            if (m_getReadyPlayCount == 1)
            {
                m_spriteBatch.Draw(m_countFourTex, m_fourRect, Color.White);
            }
            if (m_getReadyPlayCount == 2)
            {
                m_spriteBatch.Draw(m_countThreeTex, m_threeRect, Color.White);
            }
            if (m_getReadyPlayCount == 3)
            {
                m_spriteBatch.Draw(m_countTwoTex, m_twoRect, Color.White);
            }
            if (m_getReadyPlayCount == 4)
            {
                m_spriteBatch.Draw(m_countOneTex, m_oneRect, Color.White);
            }
            if (m_getReadyPlayCount == 5)
            {
                m_spriteBatch.Draw(m_getReadyText, m_getReadyRect, Color.White);

                // m_playGameCount counts frames spent on step 5. From 0 it reaches 70 on the
                // seventieth frame, raises the end-level event and restarts at 0. While the step
                // stays at 5, the event repeats every 70 frames.
                m_playGameCount += 1;

                if (m_playGameCount % 70 == 0)
                {
                    RaiseEndLevelEvent();
                    m_playGameCount = 0;                    
                }

            }
        }
     
        #endregion
    }
}
