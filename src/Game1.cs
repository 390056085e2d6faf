/*
 * Runs a controller reaction game: Update reads both gamepads and the keyboard, keeps the previous
 * states for press-edge checks, and dispatches on ActiveUpdate to the intro, menu, level select,
 * credits or a level in play, each of which handles its own input and drawing. ActivateTransition
 * and DrawTransition slide two door panels whose TransitionDone and CloseTransition flags tell
 * screens when to update or draw underneath. Most assets load on a worker thread started in
 * LoadContent, and each level's on another in ChooseLevel. In play, icons rise and CheckAndRemove
 * scores those matching the held input inside a target band, while misses drain successNum toward
 * game over.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace GameTraining360
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        GraphicsDeviceManager graphics;

        #region Graphics, Input, Audio, Arrays
        SpriteBatch spriteBatch;
        SpriteFont spriteFont;
        GamePadState currentState;
        GamePadState currentState2;
        /// <summary>
        /// Previous-frame pad snapshots: Update copies the current states here before polling, and
        /// CheckInput compares the pair so a held button counts as pressed only on its first frame.
        /// </summary>
        GamePadState lastState;
        GamePadState lastState2;
        /// <summary>
        /// Keyboard pair used the same way for the Enter, Up, Down, P and LeftShift edges; the
        /// gameplay key mapping reads only the current state, so there a held key counts on every
        /// frame.
        /// </summary>
        KeyboardState currentKState;
        KeyboardState lastKState;
        Texture2D LoadingScreen;
        Texture2D BlackBackground;
        Texture2D InfoBackground;
        Texture2D CALVOVIKAnimation;
        /// <summary>
        /// Level info cards indexed directly by level number: UberLoadingFunction fills indices 1
        /// to 10, the level select draws them as a carousel, and ChooseLevel copies the chosen one
        /// into ButtonInfo.
        /// </summary>
        Texture2D[] LevelInfo = new Texture2D[11];
        Texture2D[] LevelSprite = new Texture2D[10];
        Texture2D HowToPlay;
        Texture2D BackText;
        Texture2D BackBackText;
        Texture2D NormalModeU;
        Texture2D NormalModeS;
        Texture2D ContinuousModeU;
        Texture2D ContinuousModeS;
        Texture2D VarDiffU;
        Texture2D VarDiffS;
        Texture2D Glass;
        Texture2D ColorBackground;
        Texture2D WhiteBackground;
        Texture2D CreditScreen;
        Texture2D background;
        Texture2D background2;
        Texture2D MenuBackground;
        Texture2D MenuBackBackground;
        Texture2D ButtonInfo;
        Texture2D ScoreBackBoard;
        Texture2D GameOverTexture;
        Texture2D SuccessBar;
        Texture2D SuccessMeter;
        Texture2D WinTexture;
        Texture2D ActiveSpriteSheet;
        Texture2D PauseMenu;
        Texture2D SignInNotification;
        Texture2D spriteSheet;
        /// <summary>
        /// Looping animation drawn over the how-to-play image while a level loads; ChooseLevel
        /// restarts it and places it at (640, 130) each time loading begins.
        /// </summary>
        MovieInstance LoadingMovie;
        Song IntroTheme;
        Song MenuTheme;
        Song CreditTheme;
        SoundEffect LogoFX;
        SoundEffect Hit;
        SoundEffect Miss;
        SoundEffect MenuMove;
        SoundEffect MenuSelect;
        /// <summary>
        /// Per-level pool of background animations: ChooseLevel clears and refills it with twelve
        /// instances, UpdateMovies starts a finished one every 23 frames, and DrawButtons advances
        /// and draws those still running.
        /// </summary>
        List<MovieInstance> MovieInstances = new List<MovieInstance>();
        /// <summary>
        /// Text pop-ups built in UberLoadingFunction in a fixed order; index 5 is the star power
        /// effect that ActivateTextEffect places at screen centre, and UpdateMenu marks them all
        /// done on entering the menu.
        /// </summary>
        List<MovieInstance> TextEffects = new List<MovieInstance>();
        /// <summary>
        /// Five explosion animations that CheckAndRemove starts together, without looping, when a
        /// player's meter runs out; DrawButtons plays them under the game over panel.
        /// </summary>
        MovieInstance[] BombExplosion = new MovieInstance[5];
        Song[] LevelSongs = new Song[11];
        Texture2D[] LevelImages = new Texture2D[11];
        /// <summary>
        /// Mode row on the level select: 0 normal, 1 continuous (sets Cont), 2 varying difficulty
        /// (sets VarDiff). UpdateMenu puts it back to 0 on every menu frame, and trial mode keeps
        /// it at 0.
        /// </summary>
        private int arcadeMenuSelection = 0;
        /// <summary>
        /// Continuous mode: spawning ignores levelTime, the level can only end by game over or
        /// quitting, and the song is set to repeat when the level starts.
        /// </summary>
        private bool Cont = false;
        /// <summary>
        /// When true, speed and spawn spacing are recomputed each active frame from UpdateVarDif,
        /// following the player's meter, instead of from UpdateSpeed.
        /// </summary>
        private bool VarDiff = false;
        #endregion

        #region Integers and Float declarations
        private int[] Seed = new int[12];
        /// <summary>
        /// Screen selector read by Update: 1 intro (the start value), 0 menu, 2 level select, 4
        /// credits, 7 level in play; the other cases do nothing.
        /// </summary>
        private int ActiveUpdate = 1;
        /// <summary>
        /// Type of the last spawned icon, 0 to 13; inside a bunch the next type drifts from this
        /// one instead of being drawn fresh.
        /// </summary>
        private int switchNum = 0;
        private Color[] ColorA = new Color[14];
        /// <summary>
        /// Main menu item, 0 to 5 in on-screen order: campaign, arcade, buy, player count, credits,
        /// exit; both directions wrap around.
        /// </summary>
        private int menuSelection = 0;
        /// <summary>
        /// Set per level by ChooseLevel, from 2 on level 1 up to 15 on level 10; it feeds
        /// UpdateSpeed and the bunch length, and is a divisor in UpdateSpeed, so it must not be
        /// zero.
        /// </summary>
        private int Difficulty = 3;
        /// <summary>
        /// 1 or 2, toggled from the menu in the full version; with 2, CheckInput also accepts the
        /// second pad, a second icon lane runs and the menu waits for FindPlayer2.
        /// </summary>
        private int numplayers = 1;
        /// <summary>
        /// Button type held by player one, updated from keys and pad during active frames and
        /// compared with each icon's Type; the start value 14 matches no type from 0 to 13, so
        /// nothing can be hit before the first input.
        /// </summary>
        private int activeState = 14;
        /// <summary>
        /// Same role for player two, filled only from the second pad.
        /// </summary>
        private int activeState2 = 14;
        private int score;
        private int score2;
        private float SBZoom = 0f;
        private float SBZoomValue = 0f;
        private bool ZoomUp = false;
        private int failCount = 0;
        private int failCount2 = 0;
        /// <summary>
        /// Frames counted while a level is Active; ChooseLevel sets levelTime to the song length in
        /// seconds times 60, so the two line up at XNA's default 60 updates per second.
        /// </summary>
        private float timeElapsed = 0f;
        private int levelTime = 10000;
        /// <summary>
        /// False while the level's info card is shown; A or Enter dismisses it, starts ActiveSong
        /// and sets Active, and FirstRun sets it back to false.
        /// </summary>
        private bool InfoDone = false;
        private Random RandomNumber = new Random();
        private Random RandomNumber2 = new Random();
        private bool ObjectDisplayed = false;
        private bool DisplayExplosion = false;
        private bool DisplayScore = false;
        /// <summary>
        /// True while the level runs; spawning, icon movement, scoring, timing and the background
        /// animations only happen while it is set, and pausing, game over and winning clear it.
        /// </summary>
        private bool Active = false;
        private bool DisplayCountDown = true;
        private int countDownCount = 3;
        private int countDownTimer = 20;
        private int countDownTimerCount = 20;
        /// <summary>
        /// Pixels an icon moves per frame; the field is shared by the menu scroll, which sets it to
        /// 5, and gameplay, which recomputes it each active frame.
        /// </summary>
        private int speed = 0;
        /// <summary>
        /// Level being played, 1 to numLevels; ChooseLevel loads its content and the win screen
        /// advances it.
        /// </summary>
        private int level = 1;
        /// <summary>
        /// Term in UpdateSpeed that adds speed as it grows; UpdateButtonLayout sets it to 0 when a
        /// level starts.
        /// </summary>
        private int speedCount = 0;
        /// <summary>
        /// Base spawn gap in frames: normal spawns wait three times this, spawns inside a bunch
        /// wait exactly this. ChooseLevel sets it per level and UpdateVarDif overrides it in
        /// varying difficulty.
        /// </summary>
        private int freqSeed = 150;
        private bool gameOver = false;
        private bool Win = false;
        /// <summary>
        /// Player one's meter, kept between -25 and 25: each hit adds one, each miss takes one, and
        /// a miss while it is already -25 ends the game. DrawButtons sizes the fuse from it.
        /// </summary>
        private int successNum = 0;
        private int successNum2 = 0;
        /// <summary>
        /// Bunch state: a burst of bunchTotal spawns at the short freqSeed gap, counted by
        /// bunchCount, after which the next spawn waits 60 frames.
        /// </summary>
        private bool Bunch = false;
        private int bunchTotal = 0;
        private int bunchCount = 0;
        /// <summary>
        /// Countdown to the next background animation; UpdateMovies resets it to 23 frames each
        /// time it expires.
        /// </summary>
        private int addCount = 0;
        private int addCountValue = 40;
        private int currentFrameW = 0;
        private int currentFrameH = 0;
        private int frameCountH = 10;
        private int frameCountW = 6;
        /// <summary>
        /// Level shown in the select carousel, wrapping between 1 and numLevels; it is copied into
        /// level when A starts it.
        /// </summary>
        private int levelSelected = 1;
        /// <summary>
        /// Set by the pause triggers in UpdateButtonLayout together with clearing Active; the pause
        /// overlay is drawn until B resumes or A quits to the menu.
        /// </summary>
        private bool Pause = false;
        private Rectangle destinationRect = new Rectangle(280, 100, 900, 600);
        #endregion

        #region Floats for timing, sizing and scaling and booleans
        /// <summary>
        /// Milliseconds gathered toward the next intro logo frame.
        /// </summary>
        private float timer = 0f;
        private float interval = 1000f / 15; //split into 15 frames per second
        private int spriteHeight = 300; //height of each sprite to pull from sheet
        private int spriteWidth = 450; //width of each sprite to pull from sheet
        private Rectangle sourceRect;
        /// <summary>
        /// Scale of player one's combo text; after a combo step it grows 0.01 per frame from 1 to 2
        /// and then settles at 1.2.
        /// </summary>
        private float comboZoom = 1f;
        private float comboZoom2 = 1f;
        private bool ComboChanged = false;
        private bool ComboChanged2 = false;
        /// <summary>
        /// Set when some pad presses Start, or Enter is held, on the intro screen; that pad's index
        /// becomes firstPlayerIndex and the intro content is unloaded.
        /// </summary>
        private bool player1Found = false;
        private float imageZoom = 0f;
        /// <summary>
        /// Intro phase: 1 plays the logo animation, 3 shows the info screen and waits for Start.
        /// </summary>
        private int IntroState = 1;
        private Vector2 logoPos = new Vector2(800, 400);
        MovieInstance FuseFire;
        MovieInstance FuseFire2;
        Texture2D FuseSprite;
        Texture2D Earth1;
        Texture2D Earth2;
        Texture2D Earth3;
        Texture2D Earth4;
        Texture2D ICE1;
        Texture2D ICE2;
        Texture2D ICE3;
        Texture2D ICE4;
        Texture2D LEVELTXT1;
        Texture2D LEVELTXT2;
        Texture2D LEVELTXT3;
        Texture2D LEVELTXT4;
        Texture2D CampaignU;
        Texture2D CampaignS;
        Texture2D ArcadeU;
        Texture2D FullOnly;
        Texture2D ArcadeS;
        Texture2D Player1U;
        Texture2D Player1S;
        Texture2D Player2U;
        Texture2D Player2S;
        Texture2D BuyU;
        Texture2D BuyS;
        Texture2D CreditU;
        Texture2D CreditS;
        Texture2D ExitU;
        Texture2D ExitS;
        GamerServicesComponent GamerServices;
        SoundEffect CloseDoor;
        SoundEffect DoorClosed;
        Song ActiveSong;
        Texture2D FirstBackground;
        Texture2D logo;
        Texture2D PressStart;
        Texture2D LoadingText;
        private bool introThemeStarted = false;
        /// <summary>
        /// Blink state for the start prompts: the counter drops once per frame and below 0 the text
        /// toggles and the counter restarts at 20, so each on or off phase lasts 21 frames, the
        /// first only 11. The intro and FindPlayer2 share these.
        /// </summary>
        private bool startShowing = true;
        private int startShowingCount = 10;
        private int startShowingCountValue = 20;
        /// <summary>
        /// Intro logo sheet walked as 11 columns by 9 rows of 360 by 440 pixel frames, one step
        /// each time more than interval2 milliseconds have gathered, drawn scaled into
        /// destinationRect2.
        /// </summary>
        private int currentFrameW2 = 0;
        private int currentFrameH2 = 0;
        private int frameCountH2 = 9;
        private int frameCountW2 = 11;
        Rectangle destinationRect2 = new Rectangle(370, 70, 540, 660);
        float interval2 = 1000f / 30; //split into 30 frames per second
        private int spriteHeight2 = 440; //height of each sprite to pull from sheet
        private int spriteWidth2 = 360; //width of each sprite to pull from sheet
        Rectangle sourceRect2;
        /// <summary>
        /// Set when the logo animation passes its last frame; doneCount then counts 100 more frames
        /// before IntroState moves to 3.
        /// </summary>
        private bool done = false;
        private bool LogoFXPlayed = false;
        private int doneCount = 0;
        private bool introLoad = false;
        private bool Loading = false;
        private bool player2Found = false;
        Texture2D PressStart2;
        /// <summary>
        /// True from the start of a level's setup until ChooseLevel has loaded its content on the
        /// worker thread; while set, the loading screen is drawn instead of the level and the info
        /// card cannot be dismissed.
        /// </summary>
        private bool LoadingLevel = false;
        /// <summary>
        /// Door panel positions for the screen transition: closing moves them 15 pixels per frame
        /// toward each other, opening moves them back to exactly these start values.
        /// </summary>
        private Vector2 Pos1 = new Vector2(-640, 0);
        private Vector2 Pos2 = new Vector2(640, 0);
        /// <summary>
        /// False while a transition runs; DrawTransition sets it back to true once the doors have
        /// reopened, and each screen then resumes normal updating and drawing.
        /// </summary>
        private bool TransitionDone = true;
        Texture2D Transition1;
        Texture2D Transition2;
        /// <summary>
        /// Becomes true once the doors have met and held, marking the opening half; screens draw
        /// their new content under the doors only from then on.
        /// </summary>
        private bool CloseTransition = false;
        /// <summary>
        /// Frames the doors stay shut; counts down from waitCount and the opening starts when it
        /// drops below 0, after 31 frames.
        /// </summary>
        private int wait;
        /// <summary>
        /// Guards so each door sound plays once per phase: soundFired for the shut sound,
        /// soundFired2 for the sliding sound at the start of closing and again at the start of
        /// opening.
        /// </summary>
        private bool soundFired = false;
        private bool soundFired2 = false;
        /// <summary>
        /// Star power flags for each player; while either is set, hits from both players score
        /// double, icons flash and the coloured background alternates blue and white.
        /// </summary>
        private bool starpower = false;
        private bool starpower2 = false;
        Color StarColor = Color.Blue;
        Color ColorOrange = new Color(1f, 0.41f, 0f);
        private int colorCount = 0;
        /// <summary>
        /// Frames of star power left, shared by both players; when it reaches 0 both flags clear
        /// together. 900 frames is 15 seconds at 60 updates per second.
        /// </summary>
        private int starpowerCount = 900;
        /// <summary>
        /// Score shown on the win screen, counted up 100 per frame toward the real score.
        /// </summary>
        private int displayScore = 0;
        private int displayScore2 = 0;
        /// <summary>
        /// Background tint choice: true shows the cycling VariableColor, false shows red after a
        /// miss; each level start sets it back to true.
        /// </summary>
        private bool LastHit = true;
        /// <summary>
        /// Hit and spawn counts kept as doubles so hits divided by spawns gives a fractional ratio
        /// for the accuracy percentage on the result panels.
        /// </summary>
        private double totalHit = 0;
        private double totalHit2 = 0;
        private double totalButtons = 0;
        private double totalButtons2 = 0;
        Texture2D LeftTrigger;
        Texture2D LeftBumper;
        Texture2D LeftStick;
        Texture2D DPadLeft;
        Texture2D DPadUp;
        Texture2D DPadRight;
        Texture2D DPadDown;
        Texture2D RightStick;
        Texture2D RightTrigger;
        Texture2D RightBumper;
        Texture2D XButton;
        Texture2D YButton;
        Texture2D AButton;
        Texture2D BButton;
        Texture2D FW1;
        Texture2D FW2;
        Texture2D FW3;
        Texture2D FW4;
        Texture2D TextH1;
        Texture2D TextH2;
        Texture2D TextH3;
        Texture2D TextH4;
        Texture2D TextH5;
        Texture2D TextH6;
        Texture2D TextS1;
        Texture2D TextS2;
        Texture2D TextS3;
        Texture2D TextS4;
        Texture2D TextS5;
        Texture2D TextS6;
        /// <summary>
        /// Icons on screen for each player. The menu also reuses ButtonIcons for its scrolling
        /// decoration; each level start replaces both lists.
        /// </summary>
        List<ControllerButtons> ButtonIcons = new List<ControllerButtons>();
        List<ControllerButtons> ButtonIcons2 = new List<ControllerButtons>();
        /// <summary>
        /// Frames until the next spawn; newItemCountValue holds the gap last chosen. The second set
        /// of counters is reset with the first but spawning reads only these.
        /// </summary>
        int newItemCount = 0;
        int newItemCountValue = 150;
        /// <summary>
        /// Player one's score multiplier and the hits counted toward its next step; four hits raise
        /// it by one and any miss resets it to 1.
        /// </summary>
        int combo = 1;
        int comboCount = 0;
        int items = 0;
        int newItemCount2 = 0;
        int newItemCountValue2 = 150;
        int combo2 = 1;
        int comboCount2 = 0;
        int items2 = 0;
        /// <summary>
        /// Menu stick repeat delay in frames; each menu move sets it to 5 and UpdateMenu counts it
        /// down.
        /// </summary>
        int menuCount = 0;
        /// <summary>
        /// When true, the next UpdateButtonLayout call resets all level state and starts loading
        /// the current level; the menu, retry, next-level and quit paths set it.
        /// </summary>
        private bool FirstRun = true;
        /// <summary>
        /// Tracks whether the menu song has been started, so UpdateMenu starts it once per visit;
        /// paths leaving the menu for credits or gameplay clear it.
        /// </summary>
        private bool menuThemePlaying = false;
        /// <summary>
        /// Content managers with separate lifetimes: IntroContent is emptied when the intro ends,
        /// ActiveContent is loaded only in ChooseLevel after being emptied, and Content keeps the
        /// shared assets for the whole run.
        /// </summary>
        ContentManager ActiveContent;
        ContentManager IntroContent;
        /// <summary>
        /// Pads assigned to the players; the intro picks player one's and FindPlayer2 player two's,
        /// and Update polls exactly these two.
        /// </summary>
        PlayerIndex firstPlayerIndex = PlayerIndex.One;
        PlayerIndex secondPlayerIndex = PlayerIndex.Two;
        Texture2D QuitScreenImage;
        /// <summary>
        /// Raised by UberLoadingFunction once the menu assets exist; until then the intro shows the
        /// loading text and ignores Start.
        /// </summary>
        private bool loadingFinished = false;
        /// <summary>
        /// Direction of the last menu move, used to carry the selection past the buy item when that
        /// item is hidden.
        /// </summary>
        private bool menuUp = false;
        private bool QuitScreen = false;
        /// <summary>
        /// Frames the sign-in notice stays up; DrawMenu resets it to 120 after the notice hides.
        /// </summary>
        private int signInCount = 120;
        /// <summary>
        /// Shifts the target row and the hit band together: the row is drawn at y = 110 + 30 = 140
        /// and an icon counts as hit while 120 &lt; y &lt; 145.
        /// </summary>
        private int offset = 30;
        private int starCount = 0;
        /// <summary>
        /// Icon tint during star power, swapped between white and blue every 31 frames.
        /// </summary>
        private Color ButtonColor = Color.White;          
        /// <summary>
        /// Horizontal scroll of the back text layer: one pixel left per frame, wrapping to 0 at
        /// -2160.
        /// </summary>
        private int backPosX = 0; 
        private int backPosY = 100;
        private float MenuVolume = 0.7f;
        /// <summary>
        /// Trial flags indexed by level number; Initialize marks levels 2, 3, 5 and 7 as playable
        /// in trial mode, and the level select and next-level loop check them.
        /// </summary>
        private List<bool> DemoLevels = new List<bool>();
        private int numLevels = 10;
        Texture2D uberPower;
        /// <summary>
        /// Set by ActivateTransition and cleared once the loading screen has been drawn under
        /// opening doors; until then the loading screen is not drawn on its own.
        /// </summary>
        private bool TransitionFirstRun = false;
        /// <summary>
        /// Shut-hold length and door step in frames and pixels; with 15-pixel steps each slide
        /// takes 43 frames.
        /// </summary>
        private int waitCount = 30;
        private int transSpeed = 15;
        /// <summary>
        /// Set by BuyScreen when no profile signed in to Live is found on the pad; DrawMenu shows
        /// the notice for 120 frames.
        /// </summary>
        private bool DisplaySignInNotification = false;
        #endregion

        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            // Back buffer of 1280 by 800; the screens below centre on (640, 400) and fill 1280 by
            // 800 rectangles to match.
            graphics.PreferredBackBufferHeight = 800;
            graphics.PreferredBackBufferWidth = 1280;
            // Two extra managers over the same service provider and Content root, so intro and
            // level assets can be unloaded without touching the shared content.
            IntroContent = new ContentManager(Content.ServiceProvider, "Content");
            ActiveContent = new ContentManager(Content.ServiceProvider, "Content");
            Content.RootDirectory = "Content";
            // Added as a component so base.Update keeps gamer services running; the Guide and
            // SignedInGamer calls in the menu and gameplay rely on it.
            GamerServices = new GamerServicesComponent(this);
            Components.Add(GamerServices);
        }

        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            // Eleven flags so DemoLevels[level] works for levels 1 to 10; entries 2, 3, 5 and 7
            // are true.
            DemoLevels.Add(false);
            DemoLevels.Add(false);
            DemoLevels.Add(true);
            DemoLevels.Add(true);
            DemoLevels.Add(false);
            DemoLevels.Add(true);
            DemoLevels.Add(false);
            DemoLevels.Add(true);
            DemoLevels.Add(false);
            DemoLevels.Add(false);
            DemoLevels.Add(false);
            base.Initialize();
        }

        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {
            // Intro assets go through IntroContent so UpdateIntro can unload them all once the
            // menu is reached.
            FirstBackground = IntroContent.Load<Texture2D>("FirstBackground");
            LogoFX = IntroContent.Load<SoundEffect>("LogoFX");
            CALVOVIKAnimation = IntroContent.Load<Texture2D>("ZXBlogo");
            logo = IntroContent.Load<Texture2D>("logo");
            InfoBackground = IntroContent.Load<Texture2D>("InfoBackground");
            PressStart = IntroContent.Load<Texture2D>("PressStart");
            LoadingText = IntroContent.Load<Texture2D>("LoadingText");


            // Created here on the game thread before the worker starts; the font is loaded here
            // too because the intro and menus need it.
            spriteBatch = new SpriteBatch(GraphicsDevice);
            spriteFont = Content.Load<SpriteFont>("Arial");
            // Loads the menu and gameplay assets on a worker thread so the intro animation keeps
            // running; the intro waits for loadingFinished before accepting Start.
            Thread newThread = new System.Threading.Thread(delegate()
            {
                UberLoadingFunction();
            });
            newThread.Start();
        }

        /// <summary>
        /// For loading background content between intro and menu (good place to begin)
        /// </summary>
        private void UberLoadingFunction()
        {
            // Loads everything outside the intro and the per-level content through Content;
            // objects built from textures must come after those textures, such as the explosions
            // after Earth1, the fuse after FuseSprite and LoadingMovie after LoadingScreen.
            SignInNotification = Content.Load<Texture2D>("SignIn");
            CloseDoor = Content.Load<SoundEffect>("TransClose");
            PressStart2 = Content.Load<Texture2D>("PlayerStart2");
            DoorClosed = Content.Load<SoundEffect>("close");
            QuitScreenImage = Content.Load<Texture2D>("Quit");           
            HowToPlay = Content.Load<Texture2D>("HowToPlay");
            Earth1 = Content.Load<Texture2D>("EarthExplosion1");

            LoadingScreen = Content.Load<Texture2D>("Loading");
            CampaignU = Content.Load<Texture2D>("CampaignU");
            CampaignS = Content.Load<Texture2D>("CampaignS");
            FullOnly = Content.Load<Texture2D>("FullOnly");
            ArcadeU = Content.Load<Texture2D>("ArcadeU");
            ArcadeS = Content.Load<Texture2D>("ArcadeS");
            Player1U = Content.Load<Texture2D>("Player1U");
            Player1S = Content.Load<Texture2D>("Player1S");
            Player2U = Content.Load<Texture2D>("Player2U");
            Player2S = Content.Load<Texture2D>("Player2S");
            BuyU = Content.Load<Texture2D>("BuyU");
            BuyS = Content.Load<Texture2D>("BuyS");
            CreditU = Content.Load<Texture2D>("CreditsU");
            CreditS = Content.Load<Texture2D>("CreditsS");
            ExitU = Content.Load<Texture2D>("ExitU");
            ExitS = Content.Load<Texture2D>("ExitS");
            PauseMenu = Content.Load<Texture2D>("PauseMenu");

            MenuBackBackground = Content.Load<Texture2D>("MenuBackBackground");
            MenuBackground = Content.Load<Texture2D>("MenuBackground");
            background = Content.Load<Texture2D>("ReactionBackground");
            background2 = Content.Load<Texture2D>("ReactionBackground2");
            CreditScreen = Content.Load<Texture2D>("CreditsScreen");

            MenuSelect = Content.Load<SoundEffect>("MenuSelect");          

            // Icon textures for the 14 button types; DrawAllButtons and the spawn switches must
            // keep the order type 0 LeftTrigger through type 13 BButton for columns and input to
            // agree.
            LeftTrigger = Content.Load<Texture2D>("LeftTrigger");
            LeftBumper = Content.Load<Texture2D>("LeftBumper");
            LeftStick = Content.Load<Texture2D>("LeftStick");
            DPadLeft = Content.Load<Texture2D>("DPadLeft");
            DPadUp = Content.Load<Texture2D>("DPadUp");
            DPadRight = Content.Load<Texture2D>("DPadRight");
            DPadDown = Content.Load<Texture2D>("DPadDown");
            RightStick = Content.Load<Texture2D>("RightStick");
            RightTrigger = Content.Load<Texture2D>("RightTrigger");
            RightBumper = Content.Load<Texture2D>("RightBumper");
            XButton = Content.Load<Texture2D>("XButton");
            YButton = Content.Load<Texture2D>("YButton");
            AButton = Content.Load<Texture2D>("AButton");
            BButton = Content.Load<Texture2D>("BButton");


            BlackBackground = Content.Load<Texture2D>("BlackBackground");
            ColorBackground = Content.Load<Texture2D>("ColorBackground");
            WhiteBackground = Content.Load<Texture2D>("WhiteBackground");
            GameOverTexture = Content.Load<Texture2D>("GameOver");
            ScoreBackBoard = Content.Load<Texture2D>("ScoreBackBoard");
            WinTexture = Content.Load<Texture2D>("Win");
            ButtonInfo = Content.Load<Texture2D>("InfoButton");
            // MenuTheme plays in the menu; IntroTheme and CreditTheme load the same asset, and
            // only CreditTheme is played in this class.
            MenuTheme = Content.Load<Song>("GT1Intro");
            IntroTheme = Content.Load<Song>("CALVOVIKTheme");
            CreditTheme = Content.Load<Song>("CALVOVIKTheme");
            Transition1 = Content.Load<Texture2D>("Transition1");
            Transition2 = Content.Load<Texture2D>("Transition2");
            Hit = Content.Load<SoundEffect>("Click");
            Miss = Content.Load<SoundEffect>("Miss");

            // Info cards for levels 1 to 10; index 0 stays empty so the level number is the index.
            LevelInfo[1] = Content.Load<Texture2D>("Level1Info");
            LevelInfo[2] = Content.Load<Texture2D>("Level2Info");
            LevelInfo[3] = Content.Load<Texture2D>("Level3Info");
            LevelInfo[4] = Content.Load<Texture2D>("Level4Info");
            LevelInfo[5] = Content.Load<Texture2D>("Level5Info");
            LevelInfo[6] = Content.Load<Texture2D>("Level6Info");
            LevelInfo[7] = Content.Load<Texture2D>("Level7Info");
            LevelInfo[8] = Content.Load<Texture2D>("Level8Info");
            LevelInfo[9] = Content.Load<Texture2D>("Level9Info");
            LevelInfo[10] = Content.Load<Texture2D>("Level10Info");

            #region Bomb Explosion Movie
            FuseSprite = Content.Load<Texture2D>("fuseSprite");
            // The Rectangle constructor leaves spriteWidth and spriteHeight at 150, so frames are
            // cut as 150-pixel cells from a 19-row by 5-column grid; DrawButtons replaces the
            // destination every frame to match the meter.
            FuseFire2 = new MovieInstance(19, 5, new Rectangle(150 - FuseSprite.Width / 2, 300, 50, 50), FuseSprite, true);
            FuseFire = new MovieInstance(19, 5, new Rectangle(150 - FuseSprite.Width / 2, 300, 50, 50), FuseSprite, true);
            FuseFire.loop = true;
            FuseFire2.loop = true;
            // Explosion copies share the Earth1 sheet, 8 rows by 12 columns of 150-pixel cells;
            // CheckAndRemove sets them non-looping and starts them on game over.
            BombExplosion[0] = new MovieInstance(8, 12, new Rectangle(-100, -100, 640, 450), Earth1, true);
            BombExplosion[1] = new MovieInstance(8, 12, new Rectangle(-100, 800, 640, 450), Earth1, true);
            BombExplosion[2] = new MovieInstance(8, 12, new Rectangle(600, -100, 640, 450), Earth1, true);
            BombExplosion[3] = new MovieInstance(8, 12, new Rectangle(600, -100, 640, 450), Earth1, true);
            BombExplosion[4] = new MovieInstance(8, 12, new Rectangle(600, 400, 640, 450), Earth1, true);
            #endregion

            #region Text Effect Movie
            TextH1 = Content.Load<Texture2D>("TextH1");
            TextH2 = Content.Load<Texture2D>("H1");
            TextH3 = Content.Load<Texture2D>("H2");
            TextH4 = Content.Load<Texture2D>("H3");
            TextH5 = Content.Load<Texture2D>("H4");
            uberPower = Content.Load<Texture2D>("UberPower");
            // Placeholder rectangles; Activate replaces them using spriteWidth and spriteHeight,
            // which stay 150 with this constructor. Index 5 must stay the star power effect.
            TextEffects.Add(new MovieInstance(5, 10, new Rectangle(0, 0, 8, 6), TextH1, true));
            TextEffects.Add(new MovieInstance(8, 6, new Rectangle(0, 0, 8, 6), TextH2, true));
            TextEffects.Add(new MovieInstance(8, 6, new Rectangle(0, 0, 8, 6), TextH3, true));
            TextEffects.Add(new MovieInstance(8, 6, new Rectangle(0, 0, 8, 6), TextH4, true));
            TextEffects.Add(new MovieInstance(8, 6, new Rectangle(0, 0, 8, 6), TextH5, true));
            TextEffects.Add(new MovieInstance(5, 10, new Rectangle(0, 0, 8, 6), uberPower, true));
            #endregion

            #region Levels
            NormalModeU = Content.Load<Texture2D>("NormalU");
            NormalModeS = Content.Load<Texture2D>("NormalS");
            ContinuousModeU = Content.Load<Texture2D>("ContU");
            ContinuousModeS = Content.Load<Texture2D>("ContS");
            VarDiffU = Content.Load<Texture2D>("VarU");
            VarDiffS = Content.Load<Texture2D>("VarS");
            #endregion

            #region Final loading (only thing needed before displaying menu)
            // Built with the sheet constructor, so each frame is the texture size divided by 4
            // rows and 8 columns; raising loadingFinished next lets the intro accept Start.
            LoadingMovie = new MovieInstance(4, 8, LoadingScreen, true);
            LoadingMovie.loop = true;
            loadingFinished = true;
            #endregion
            #region Extra Sounds
            MenuMove = Content.Load<SoundEffect>("Menu");
            #endregion

        }



        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload
        /// all content.
        /// </summary>
        protected override void UnloadContent()
        {
            // Only the shared manager is unloaded here; IntroContent and ActiveContent are
            // unloaded by UpdateIntro and ChooseLevel.
            Content.Unload();
        }

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {
            // Previous states must be saved before polling, otherwise CheckInput compares a state
            // with itself and finds no press edge.
            lastState = currentState;
            lastState2 = currentState2;
            // Polls the pads assigned by the intro and FindPlayer2 rather than fixed slots.
            currentState = GamePad.GetState(firstPlayerIndex);
            currentState2 = GamePad.GetState(secondPlayerIndex);
            lastKState = currentKState;
            currentKState = Keyboard.GetState();

            #region Update
            // The screen methods called here handle both input and drawing; Draw itself only calls
            // base.Draw.
            switch (ActiveUpdate)
            {
                // During a transition UpdateMenu is skipped, so the selection cannot move; the
                // menu is drawn under the doors only in the opening half.
                case 0: //menu
                    if (TransitionDone)
                        UpdateMenu();
                    else
                    {
                        if (CloseTransition)
                        {
                            DrawMenu();
                        }
                        DrawTransition();
                    }
                    break;
                case 1: //intro
                    UpdateIntro(gameTime);
                    break;
                // Unlike the menu, the level select runs its full update, input included, while
                // the doors open.
                case 2: //Arcade Select here
                    if (TransitionDone)
                        UpdateArcadeScreen();
                    else
                    {
                        if (CloseTransition)
                        {
                            UpdateArcadeScreen();
                        }
                        DrawTransition();
                    }
                    break;
                case 3: //Campaign Select here
                    break;
                // Credits behave like the level select during the opening half.
                case 4: //credit screen
                    if (TransitionDone)
                        UpdateCredits();
                    else
                    {
                        if (CloseTransition)
                        {
                            UpdateCredits();
                        }
                        DrawTransition();
                    }
                    break;
                case 5:
                    break;
                case 6:
                    break;
                // Gameplay manages its own loading screen and transition drawing.
                case 7: //buttons display
                    UpdateButtonLayout(gameTime);
                    break;
                case 8: //End game screen

                    break;
                case 9:
                    break;
                case 10:
                    break;
                case 11: 
                    break;
                case 12:
                    break;
                case 13:
                    break;
                case 14:
                    break;
                case 15:
                    break;
                case 16:
                    break;
            }
            #endregion
            // Updates registered components, including the gamer services component.
            base.Update(gameTime);
        }

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            // The game's own drawing happens inside the screen methods called from Update.
            base.Draw(gameTime);
        }

        #region Menu
        public void UpdateMenu()
        {
            // Resets per-run flags on every menu frame, so the campaign starts in normal mode and
            // the next gameplay entry runs its FirstRun setup.
            arcadeMenuSelection = 0;
            Cont = false;
            VarDiff = false;
            FirstRun = true;
            Active = false;
            // First menu frame after another screen: starts the menu song on repeat and marks
            // every text effect done so none carry into the next level.
            if (!menuThemePlaying)
            {
                MediaPlayer.Stop();
                MediaPlayer.IsRepeating = true;
                MediaPlayer.Play(MenuTheme);
                menuThemePlaying = true;
                for (int i = 0; i < TextEffects.Count; ++i)
                {
                    TextEffects[i].done = true;
                }
            }
            // Counts down toward the next allowed stick move; it may go below zero since only <= 0
            // is tested.
            menuCount--;
            // The buy item exists only in trial mode; outside trial, landing on 2 pushes the
            // selection one more step in the last direction, so moving up from 1 ends on 3 on the
            // next frame.
            if (menuSelection == 2 && !Guide.IsTrialMode)
            {
                if(menuUp)
                {
                    menuSelection++;
                }
                else
                {
                    menuSelection--;
                }
            }

            if (!QuitScreen)
            {
                // Moves right through the six items, wrapping from 5 to 0.
                if (menuCount <= 0 && CheckInput(Buttons.LeftThumbstickRight) || CheckInput(Buttons.DPadRight) || currentKState.IsKeyDown(Keys.Up) && lastKState.IsKeyUp(Keys.Up))
                {
                    // With two players chosen, navigation stays locked until FindPlayer2 has found
                    // the second pad.
                    if (numplayers == 1 || player2Found)
                    {
                        menuUp = true;
                        MenuMove.Play(MenuVolume, 0f, 0f);
                        menuCount = 5;
                        if (menuSelection < 5)
                        {
                            menuSelection++;
                        }
                        else
                        {
                            menuSelection = 0;
                        }
                    }
                }
                // Moves left, wrapping from 0 to 5.
                if (menuCount <= 0 && CheckInput(Buttons.LeftThumbstickLeft) || CheckInput(Buttons.DPadLeft) || currentKState.IsKeyDown(Keys.Down) && lastKState.IsKeyUp(Keys.Down))
                {
                    if (numplayers == 1 || player2Found)
                    {
                        menuUp = false;
                        MenuMove.Play(MenuVolume, 0f, 0f);
                        menuCount = 5;
                        if (menuSelection > 0)
                        {
                            menuSelection--;
                        }
                        else
                        {
                            menuSelection = 5;
                        }
                    }
                }
                // Enter or A on either active pad selects the highlighted item; the select sound
                // plays even when the item does nothing in trial mode.
                if (currentKState.IsKeyDown(Keys.Enter) && lastKState.IsKeyUp(Keys.Enter) || CheckInput(Buttons.A))
                {
                    MenuSelect.Play(MenuVolume, 0f, 0f);
                    switch (menuSelection)
                    {
                        // Campaign starts level 1 without a transition here; UpdateButtonLayout's
                        // setup starts the loading thread, and ChooseLevel runs the transition.
                        case 0:
                            if (!Guide.IsTrialMode)
                            {
                                menuThemePlaying = false;
                                MediaPlayer.Stop();
                                ActiveUpdate = 7;
                                level = 1;
                            }
                            break;
                        // Arcade opens the level select behind a transition, which Update's case 2
                        // drives.
                        case 1:
                            ActiveUpdate = 2;
                            ActivateTransition();
                            break;
                        // Opens the marketplace for the pad that pressed A; any other select, such
                        // as Enter, is routed to the second player's pad index.
                        case 2:
                            if (Guide.IsTrialMode)
                            {
                                if (currentState.Buttons.A == ButtonState.Pressed)
                                {
                                    BuyScreen(firstPlayerIndex);
                                }
                                else
                                {
                                    BuyScreen(secondPlayerIndex);
                                }
                            }
                            break;
                        // Player count toggle, full version only.
                        case 3:
                            if (!Guide.IsTrialMode)
                            {
                                if (numplayers == 1)
                                    numplayers = 2;
                                else
                                    numplayers = 1;
                            }
                            break;
                        // Credits: stops the menu song and starts the credit song before the
                        // transition.
                        case 4:
                            menuThemePlaying = false;
                            ActiveUpdate = 4;
                            MediaPlayer.Stop();
                            MediaPlayer.Play(CreditTheme);
                            ActivateTransition();
                            break;
                        // Opens the quit prompt; the navigation above is ignored while it is open,
                        // and DrawMenu handles Y and B.
                        case 5:
                            QuitScreen = true;
                            break;
                    }
                }
            }
            // The scrolling icons and the menu are updated and drawn on every menu frame, quit
            // prompt or not.
            MenuHelper();
            DrawMenu();
        }

        public void MenuHelper()
        {
            //spawn new objects 
            newItemCount--;
            // Every 20 frames one random icon type spawns at (0, 700) to scroll across the menu;
            // xOffset is 0, so all types share that start point.
            if (newItemCount <= 0)
            {
                newItemCountValue = 20;
                newItemCount = newItemCountValue;
                if (newItemCount < 25)
                {
                    newItemCountValue--;
                }
                items++;
                int yStart = 700;
                int xStart = 0;
                int xOffset = 0;
                float zoom = 1f;
                // Next(14) gives 0 to 13, one case per button type.
                switch (RandomNumber.Next(14))
                {
                    case 0:
                        ButtonIcons.Add(new ControllerButtons(new Vector2(xStart, yStart), LeftTrigger, 0, Color.White, zoom));
                        break;
                    case 1:
                        ButtonIcons.Add(new ControllerButtons(new Vector2(xStart + xOffset, yStart), LeftBumper, 1, Color.White, zoom));
                        break;
                    case 2:
                        ButtonIcons.Add(new ControllerButtons(new Vector2(xStart + xOffset * 2, yStart), LeftStick, 2, Color.White, zoom));
                        break;
                    case 3:
                        ButtonIcons.Add(new ControllerButtons(new Vector2(xStart + xOffset * 3, yStart), DPadLeft, 3, Color.White, zoom));
                        break;
                    case 4:
                        ButtonIcons.Add(new ControllerButtons(new Vector2(xStart + xOffset * 4, yStart), DPadRight, 4, Color.White, zoom));
                        break;
                    case 5:
                        ButtonIcons.Add(new ControllerButtons(new Vector2(xStart + xOffset * 5, yStart), DPadUp, 5, Color.White, zoom));
                        break;
                    case 6:
                        ButtonIcons.Add(new ControllerButtons(new Vector2(xStart + xOffset * 6, yStart), DPadDown, 6, Color.White, zoom));
                        break;
                    case 7:
                        ButtonIcons.Add(new ControllerButtons(new Vector2(xStart + xOffset * 7, yStart), RightStick, 7, Color.White, zoom));
                        break;
                    case 8:
                        ButtonIcons.Add(new ControllerButtons(new Vector2(xStart + xOffset * 8, yStart), RightBumper, 8, Color.White, zoom));
                        break;
                    case 9:
                        ButtonIcons.Add(new ControllerButtons(new Vector2(xStart + xOffset * 9, yStart), RightTrigger, 9, Color.White, zoom));
                        break;
                    case 10:
                        ButtonIcons.Add(new ControllerButtons(new Vector2(xStart + xOffset * 10, yStart), XButton, 10, Color.White, zoom));
                        break;
                    case 11:
                        ButtonIcons.Add(new ControllerButtons(new Vector2(xStart + xOffset * 11, yStart), YButton, 11, Color.White, zoom));
                        break;
                    case 12:
                        ButtonIcons.Add(new ControllerButtons(new Vector2(xStart + xOffset * 12, yStart), AButton, 12, Color.White, zoom));
                        break;
                    case 13:
                        ButtonIcons.Add(new ControllerButtons(new Vector2(xStart + xOffset * 13, yStart), BButton, 13, Color.White, zoom));
                        break;
                }
            }
            //move objects from spawn point to end point
            speed = 5;
            // Moves each icon 5 pixels right per frame through the shared speed field and drops it
            // once past x = 1300, beyond the 1280-pixel width, about 260 frames after it spawns.
            for (int i = 0; i < ButtonIcons.Count; ++i)
            {
                ButtonIcons[i].Pos.X = ButtonIcons[i].Pos.X + speed;
                if(ButtonIcons[i].Pos.X > 1300)
                {
                    ButtonIcons.RemoveAt(i);
                }
            }           
        }

        public void DrawMenu()
        {
            // Draw order sets the layering: the back background, then the scrolling icons, then
            // MenuBackground over them, then the menu items and overlays.
            spriteBatch.Begin();
            graphics.GraphicsDevice.Clear(Color.SlateBlue);
            
            spriteBatch.Draw(MenuBackBackground, new Rectangle(0, 0, 1280, 800), Color.White);
            
            for (int i = 0; i < ButtonIcons.Count; ++i)
            {
                spriteBatch.Draw(ButtonIcons[i].Image, ButtonIcons[i].Pos, ButtonIcons[i].Color);
            }
            spriteBatch.Draw(MenuBackground, new Rectangle(0, 0, 1280, 800), Color.White);

            for(int i = 0; i < ColorA.Length; ++i)
            {
                ColorA[i] = Color.Black;
            }
            ColorA[menuSelection] = Color.DarkGray;
            float startx = 70;
            float starty = 180;

            float Zoom = 2.5f;
            int yOffset = 50;
            // Each item draws its selected texture when highlighted, otherwise the plain one;
            // trial mode tints the campaign and one-player items red as unavailable.
            if (menuSelection == 0)
            {
                spriteBatch.Draw(CampaignS, new Vector2(120, 630), Color.White);
            }
            else
            {
                if (Guide.IsTrialMode)
                {
                    spriteBatch.Draw(CampaignU, new Vector2(120, 630), Color.Red);
                }
                else
                {
                    spriteBatch.Draw(CampaignU, new Vector2(120, 630), Color.White);
                }
            }

            if (menuSelection == 1)
            {
                spriteBatch.Draw(ArcadeS, new Vector2(360, 630), Color.White);
            }
            else
            {
                spriteBatch.Draw(ArcadeU, new Vector2(360, 630), Color.White);
            }

            // The buy item is drawn only in trial mode, matching the skip in UpdateMenu.
            if (Guide.IsTrialMode)
            {
                if (menuSelection == 2)
                {
                    spriteBatch.Draw(BuyS, new Vector2(585, 630), Color.White);
                }
                else
                {
                    spriteBatch.Draw(BuyU, new Vector2(585, 630), Color.White);
                }
            }

            // The player item shows the current count, 1 or 2.
            if (menuSelection == 3)
            {
                if (numplayers == 1)
                {
                    spriteBatch.Draw(Player1S, new Vector2(712, 630), Color.White);
                }
                else
                {
                    spriteBatch.Draw(Player2S, new Vector2(712, 630), Color.White);
                }
            }
            else
            {
                if (numplayers == 1)
                {
                    if (Guide.IsTrialMode)
                    {
                        spriteBatch.Draw(Player1U, new Vector2(712, 630), Color.Red);
                    }
                    else
                    {
                        spriteBatch.Draw(Player1U, new Vector2(712, 630), Color.White);
                    }
                }
                else
                {
                    spriteBatch.Draw(Player2U, new Vector2(712, 630), Color.White);
                }
            }

            if (menuSelection == 4)
            {
                spriteBatch.Draw(CreditS, new Vector2(923, 630), Color.White);
            }
            else
            {
                spriteBatch.Draw(CreditU, new Vector2(923, 630), Color.White);
            }

            if (menuSelection == 5)
            {
                spriteBatch.Draw(ExitS, new Vector2(1102, 630), Color.White);
            }
            else
            {
                spriteBatch.Draw(ExitU, new Vector2(1102, 630), Color.White);
            }

            // Counts the notice down only while it is drawn; after 120 frames it hides and the
            // counter resets for the next time.
            if (DisplaySignInNotification)
            {
                signInCount--;
                if (signInCount > 0)
                {
                    spriteBatch.Draw(SignInNotification, new Vector2(640 - SignInNotification.Width / 2, 400 - SignInNotification.Height / 2), Color.White);
                }
                else
                {
                    DisplaySignInNotification = false;
                    signInCount = 120;
                }

            }

            if (QuitScreen)
            {
                spriteBatch.Draw(QuitScreenImage, new Vector2(640 - QuitScreenImage.Width / 2, 400 - QuitScreenImage.Height / 2), Color.White);
            }

            // The batch ends before FindPlayer2, which begins its own.
            spriteBatch.End();
            if (numplayers == 2 && !player2Found)
            {
                FindPlayer2();
            }
            // While the quit prompt shows, Y exits the game and B closes the prompt.
            if (QuitScreen)
            {
                if (CheckInput(Buttons.Y))
                {
                    this.Exit();
                }
                if (CheckInput(Buttons.B))
                    QuitScreen = false;
            }

        }

        /// <summary>
        /// updates the menu before going into the levels (campaign and arcade)
        /// </summary>
        public void UpdateArcadeScreen()
        {
            //can select which level to play through the campaign or continue playing through the campaign here after passing a certain number of levels (continuous mode)
            //and a varying difficulty - starts out normal and gets steadily more difficult as you get more successes
            //up to a certain level
            if (CheckInput(Buttons.DPadRight) || CheckInput(Buttons.LeftThumbstickRight) || CheckInput(Buttons.RightThumbstickRight))
            {
                // Right on the pad or either stick moves to the next level, wrapping from
                // numLevels to 1.
                MenuMove.Play(MenuVolume, 0f, 0f);
                if (levelSelected < numLevels)
                        levelSelected ++;
                    else
                        levelSelected = 1;
            }
            if (CheckInput(Buttons.DPadLeft) || CheckInput(Buttons.LeftThumbstickLeft) || CheckInput(Buttons.RightThumbstickLeft))
            {
                MenuMove.Play(MenuVolume, 0f, 0f);
                // Left moves back, wrapping from 1 to numLevels.
                if (levelSelected > 1)
                    levelSelected--;
                else
                    levelSelected = numLevels;
            }
            // In trial mode A does nothing on levels whose DemoLevels entry is false.
            if (CheckInput(Buttons.A))
            {
                if (Guide.IsTrialMode && !DemoLevels[levelSelected])
                { }
                else
                {
                    MenuSelect.Play(MenuVolume, 0f, 0f);
                    // Enters gameplay without a transition here; UpdateMenu has already set
                    // FirstRun, so the next update starts the loading thread and its transition.
                    level = levelSelected;
                    ActiveUpdate = 7;
                    menuThemePlaying = false;
                    Cont = false;
                    VarDiff = false;
                    // Mode flags are cleared first and then set from the mode row, so at most one
                    // of Cont and VarDiff is on.
                    if (arcadeMenuSelection == 1)
                    {
                        Cont = true;
                    }
                    if (arcadeMenuSelection == 2)
                    {
                        VarDiff = true;
                    }
                    MediaPlayer.Stop();
                }
            }
            // B returns to the menu behind a transition.
            if (CheckInput(Buttons.B))
            {
                MenuSelect.Play(MenuVolume, 0f, 0f);
                ActivateTransition();
                ActiveUpdate = 0;
            }
            // The mode row stays on normal in trial mode.
            if (CheckInput(Buttons.DPadDown) || CheckInput(Buttons.RightThumbstickDown) || CheckInput(Buttons.LeftThumbstickDown))
            {
                if (!Guide.IsTrialMode)
                {
                    if (arcadeMenuSelection < 2)
                    {
                        arcadeMenuSelection++;
                    }
                    else
                    {
                        arcadeMenuSelection = 0;
                    }
                }
            }
            if (CheckInput(Buttons.DPadUp) || CheckInput(Buttons.RightThumbstickUp) || CheckInput(Buttons.LeftThumbstickUp))
            {
                if (!Guide.IsTrialMode)
                {
                    if (arcadeMenuSelection > 0)
                    {
                        arcadeMenuSelection--;
                    }
                    else
                    {
                        arcadeMenuSelection = 2;
                    }
                }
            }



            // Drawing follows input on every update of this screen, including during the opening
            // half of a transition.
            GraphicsDevice.Clear(Color.Black);
            spriteBatch.Begin();
            Color tempColor = Color.Gray;
            // Carousel: the previous level's card is centred on x = 0, the current one on x = 640
            // and the next on x = 1280, all offset by the current card's size; level 1 shows level
            // 10 on the left and level 10 shows level 1 on the right. Trial-locked cards get the
            // FullOnly overlay.
            if (levelSelected > 1)
            {
                spriteBatch.Draw(LevelInfo[levelSelected - 1], new Vector2(-LevelInfo[levelSelected].Width / 2, 400 - LevelInfo[levelSelected].Height / 2), tempColor);
                if (Guide.IsTrialMode && !DemoLevels[levelSelected - 1])
                {
                    spriteBatch.Draw(FullOnly, new Vector2(-LevelInfo[levelSelected].Width / 2, 400 - LevelInfo[levelSelected].Height / 2), tempColor);
                }
            }
            else
            {
                spriteBatch.Draw(LevelInfo[numLevels], new Vector2(-LevelInfo[levelSelected].Width / 2, 400 - LevelInfo[levelSelected].Height / 2), tempColor);
                if (Guide.IsTrialMode && !DemoLevels[numLevels])
                {
                    spriteBatch.Draw(FullOnly, new Vector2(-LevelInfo[levelSelected].Width / 2, 400 - LevelInfo[levelSelected].Height / 2), tempColor);
                }
            }
            spriteBatch.Draw(LevelInfo[levelSelected], new Vector2(640 - LevelInfo[levelSelected].Width / 2, 400 - LevelInfo[levelSelected].Height / 2), Color.White);
            if (Guide.IsTrialMode && !DemoLevels[levelSelected])
            {
                spriteBatch.Draw(FullOnly, new Vector2(640 - LevelInfo[levelSelected].Width / 2, 400 - LevelInfo[levelSelected].Height / 2), Color.White);
            }
            if (levelSelected < numLevels)
            {
                spriteBatch.Draw(LevelInfo[levelSelected + 1], new Vector2(1280 - LevelInfo[levelSelected].Width / 2, 400 - LevelInfo[levelSelected].Height / 2), tempColor);
                if (Guide.IsTrialMode && !DemoLevels[levelSelected + 1])
                {
                    spriteBatch.Draw(FullOnly, new Vector2(1280 - LevelInfo[levelSelected].Width / 2, 400 - LevelInfo[levelSelected].Height / 2), tempColor);
                }
            }
            else
            {
                spriteBatch.Draw(LevelInfo[1], new Vector2(1280 - LevelInfo[levelSelected].Width / 2, 400 - LevelInfo[levelSelected].Height / 2), tempColor);
                if (Guide.IsTrialMode && !DemoLevels[1])
                {
                    spriteBatch.Draw(FullOnly, new Vector2(1280 - LevelInfo[levelSelected].Width / 2, 400 - LevelInfo[levelSelected].Height / 2), tempColor);
                }
            }

            //options on selecting a level
            float startX = 420;
            float startY = 575;
            float spacing = 50;
            // Mode row at y = 575, 625 and 675; the highlighted mode uses its selected texture and
            // trial mode tints the locked ones red.
            if (arcadeMenuSelection != 0)
            {
                spriteBatch.Draw(NormalModeU, new Vector2(startX + 130, startY + spacing * 0), Color.White);
            }
            else
            {
                spriteBatch.Draw(NormalModeS, new Vector2(startX + 130, startY + spacing * 0), Color.White);
            }

            if (arcadeMenuSelection != 1)
            {
                if (Guide.IsTrialMode)
                {
                    spriteBatch.Draw(ContinuousModeU, new Vector2(startX + 80, startY + spacing * 1), Color.Red);
                }
                else
                {
                    spriteBatch.Draw(ContinuousModeU, new Vector2(startX + 80, startY + spacing * 1), Color.White);
                }
            }
            else
            {
                spriteBatch.Draw(ContinuousModeS, new Vector2(startX + 80, startY + spacing * 1), Color.White);
            }

            if (arcadeMenuSelection != 2)
            {
                if (Guide.IsTrialMode)
                {
                    spriteBatch.Draw(VarDiffU, new Vector2(startX, startY + spacing * 2), Color.Red);
                }
                else
                {
                    spriteBatch.Draw(VarDiffU, new Vector2(startX, startY + spacing * 2), Color.White);
                }
            }
            else
            {
                spriteBatch.Draw(VarDiffS, new Vector2(startX, startY + spacing * 2), Color.White);
            }
            //first is normal, Second is continuous (meaning you'll continue at a harder level until you finally lose)
            //3rd is varying difficulty, which var the difficulty varies by its experience
            spriteBatch.End();
        }
        #endregion

        #region Credits
        public void UpdateCredits()
        {
            // A, B or a held Space returns to the menu; Space is read straight from the keyboard,
            // so it is not edge-checked.
            if (CheckInput(Buttons.B) || CheckInput(Buttons.A) || Keyboard.GetState().IsKeyDown(Keys.Space))
            {
                ActiveUpdate = 0;
                MediaPlayer.Stop();
                ActivateTransition();
            }
            // Drawn after input each frame, including during the opening half of a transition.
            DrawCredits();
        }

        public void DrawCredits()
        {
            spriteBatch.Begin();
            spriteBatch.Draw(CreditScreen, Vector2.Zero, Color.White);
            spriteBatch.End();
        }
        #endregion

        #region ButtonLayout
        public void UpdateButtonLayout(GameTime gameTime)
        {
            // One-time setup per level start, retry or next level: clears scores, combos, meters,
            // totals and icon lists, then loads the current level on a worker thread. FirstRun
            // goes false at once, so this runs once per request.
            if (FirstRun)
            {
                // Set before the thread starts so the loading screen takes over drawing at once.
                LoadingLevel = true;
                Active = false;
                MediaPlayer.IsRepeating = false;
                // The song repeats only in continuous mode, which has no time limit.
                if (Cont)
                    MediaPlayer.IsRepeating = true;
                newItemCount = 0;
                newItemCountValue = 150;
                items = 0;
                score = 0;
                score2 = 0;
                failCount2 = 0;
                successNum2 = 0;
                displayScore2 = 0;
                totalButtons2 = 0;
                totalHit2 = 0;
                resetCombo(1);//player 1 or 2
                resetCombo(2);//

                failCount = 0;
                speedCount = 0;
                // The background colour cycle restarts from black.
                R = 0;
                G = 0;
                B = 0;
                speedCount = 0;
                gameOver = false;
                Win = false;
                // Difficulty still holds the previous level's value here; the per-frame call
                // during play picks up the new level's.
                UpdateSpeed();
                ButtonIcons = new List<ControllerButtons>();
                ButtonIcons2 = new List<ControllerButtons>();
                FirstRun = false;
                timeElapsed = 0;
                MediaPlayer.Stop();
                InfoDone = false;
                DisplayCountDown = false;
                successNum = 0;
                // Restarts the fuse animation; its destination is replaced every frame from the
                // meter.
                FuseFire.Activate(new Rectangle(150, 150, 50, 50));
                if (numplayers == 2)
                {
                    FuseFire2.Activate(new Rectangle(150, 150, 50, 50));
                }
                displayScore = 0;
                totalButtons = 0;
                totalButtons2 = 0;
                totalHit = 0;
                totalHit2 = 0;
                // Each level opens with the colour-cycle background rather than the red miss tint.
                LastHit = true;
                Pause = false;
                // The level loads off the game thread. LoadingLevel stays true until ChooseLevel
                // finishes.
                Thread levelThread = new Thread(delegate() { ChooseLevel(level); });
                // ChooseLevel calls ActivateTransition before and after loading, so one door cycle
                // reveals the loading screen and a second reveals the level.
                levelThread.Start();
            }
            // The info card waits for loading and the transition to finish; A or Enter then starts
            // the song and the level.
            if (!InfoDone && !LoadingLevel && TransitionDone)
            {
                if (CheckInput(Buttons.A) || currentKState.IsKeyDown(Keys.Enter) && lastKState.IsKeyUp(Keys.Enter))
                {
                    InfoDone = true;
                    MediaPlayer.Play(ActiveSong);
                    Active = true;
                }
            }
            else //if loading level is true
            {
                // After the info card: countdown or end-of-level check, then the result screens,
                // the pause menu and active play, in that order.
                if (InfoDone)
                {
                    if (DisplayCountDown)
                    {
                        countDownTimer--;
                        if (countDownTimer < 0)
                        {
                            if (countDownCount > 0)
                            {
                                countDownCount--;
                                countDownTimer = countDownTimerCount;
                            }
                            else
                            {
                                DisplayCountDown = false;
                                countDownCount = 3;
                                countDownTimer = countDownTimerCount;
                            }
                        }
                    }
                    else//
                    {
                        // A normal level is won once the song time has passed and player one's
                        // icon list is empty; a 3-minute song gives levelTime = 180 × 60 = 10800
                        // frames.
                        if (timeElapsed > levelTime && ButtonIcons.Count == 0 && !Cont)
                        {
                            Active = false;
                            Win = true;

                            MediaPlayer.Stop();
                        }
                    }
                    // Game over: B or Enter returns to the menu, A or LeftShift retries the same
                    // level through FirstRun.
                    if (gameOver)
                    {
                        if (CheckInput(Buttons.B) || currentKState.IsKeyDown(Keys.Enter) && lastKState.IsKeyUp(Keys.Enter))
                        {
                            ButtonIcons = new List<ControllerButtons>();
                            gameOver = true;
                            FirstRun = true;
                            ActiveUpdate = 0;
                            ActivateTransition();

                        }
                        else
                        {
                            if (CheckInput(Buttons.A) || currentKState.IsKeyDown(Keys.LeftShift) && lastKState.IsKeyUp(Keys.LeftShift))
                            {
                                FirstRun = true;
                            }
                        }
                    }
                    if (Win)
                    {

                        // Counts the shown scores up 100 per frame; scores only grow in multiples
                        // of 100, so the counters stop exactly on them.
                        if (displayScore < score)
                        {
                            displayScore += 100;
                        }
                        if (displayScore2 < score2)
                        {
                            displayScore2 += 100;
                        }
                        // B or Enter returns to the menu; A or LeftShift goes on to the next
                        // level.
                        if (CheckInput(Buttons.B) || currentKState.IsKeyDown(Keys.Enter) && lastKState.IsKeyUp(Keys.Enter))
                        {
                            FirstRun = true;
                            ActiveUpdate = 0;
                            ActivateTransition();
                            ButtonIcons = new List<ControllerButtons>();
                        }
                        else
                        {
                            if (CheckInput(Buttons.A) || currentKState.IsKeyDown(Keys.LeftShift) && lastKState.IsKeyUp(Keys.LeftShift))
                            {
                                FirstRun = true;
                                Win = false;
                                bool played = false;
                                // Advances until a playable level is found, skipping trial-locked
                                // levels in trial mode; passing the last level sends the player to
                                // the credits instead.
                                while (!played)
                                {
                                    if (level < numLevels)
                                    {
                                        level++;
                                        if (Guide.IsTrialMode && !DemoLevels[level])
                                        {
                                            //skip levels that are not part of the trial
                                        }
                                        else
                                            played = true;
                                    }
                                    else
                                    {
                                        FirstRun = true;
                                        MediaPlayer.Stop();
                                        MediaPlayer.Play(CreditTheme);
                                        ActiveUpdate = 4;
                                        ActivateTransition();
                                        ButtonIcons = new List<ControllerButtons>();
                                        played = true;
                                    }
                                }
                                //play next level
                            }
                        }
                    }
                    // Pause menu: B resumes the song and play, A abandons the level for the menu.
                    if (Pause)
                    {
                        if (CheckInput(Buttons.B))
                        {
                            Active = true;
                            Pause = false;
                            MediaPlayer.Resume();
                        }
                        if (CheckInput(Buttons.A))
                        {
                            ButtonIcons = new List<ControllerButtons>();
                            Pause = false;
                            ActiveUpdate = 0;
                            FirstRun = true;
                            MediaPlayer.Stop();
                            ActivateTransition();
                        }
                    }
                    if (Active)
                    {
                        // Counts only active frames, so pauses and the info card do not use up
                        // level time.
                        timeElapsed++;
                        UpdateMovies();
                        
                        if (!Pause)
                        {
                            // Opening the system guide, Back, Start or P pauses; the rest of this
                            // frame's active update still runs.
                            if (Guide.IsVisible || CheckInput(Buttons.Back) || CheckInput(Buttons.Start) || (currentKState.IsKeyDown(Keys.P) && lastKState.IsKeyUp(Keys.P)))
                            {
                                if (Active)
                                {
                                    MediaPlayer.Pause();
                                    Pause = true;
                                    Active = false;
                                }
                            }
                            // A disconnected pad for either player pauses the same way.
                            if (!GamePad.GetCapabilities(firstPlayerIndex).IsConnected || (numplayers == 2 && !GamePad.GetCapabilities(secondPlayerIndex).IsConnected))
                            {
                                if (Active)
                                {
                                    MediaPlayer.Pause();
                                    Pause = true;
                                    Active = false;
                                }
                            }
                        }
                        newItemCount--;
                        // Spawning stops after levelTime unless in continuous mode; the level then
                        // ends once the last icons have left.
                        if (newItemCount <= 0 && (timeElapsed < levelTime || Cont)) //cont is if its continuous no level time specified
                        {
                            if (!Bunch)
                            {
                                // Outside a bunch, each spawn has a 1 in 10 chance to start one of
                                // Next(max(3, Difficulty - 3)) + 3 spawns: 3 to 5 at Difficulty 2,
                                // 3 to 14 at Difficulty 15.
                                if (RandomNumber.Next(10) == 2)
                                {
                                    Bunch = true;
                                    bunchTotal = RandomNumber.Next(Math.Max(3, Difficulty - 3)) + 3;
                                    bunchCount = 0;
                                }
                            }
                            if (!Bunch)
                            {
                                // A normal gap is three times freqSeed, for example 120 frames on
                                // level 1 where freqSeed is 40.
                                newItemCountValue = freqSeed * 3;
                                newItemCount = newItemCountValue;
                                if (newItemCount < 15)
                                {
                                    newItemCountValue = newItemCountValue - Difficulty / 5 * 2;
                                }
                            }
                            else
                            {
                                // Inside a bunch each spawn waits freqSeed frames; after
                                // bunchTotal of them one more spawn ends the bunch, uses a fresh
                                // type, and the next waits 60 frames.
                                if (bunchCount < bunchTotal)
                                {
                                    newItemCountValue = freqSeed;
                                    newItemCount = newItemCountValue;
                                    bunchCount++;
                                }
                                else
                                {
                                    bunchCount = 0;
                                    Bunch = false;
                                    newItemCount = 60;
                                }
                            }
                            items++;
                            if (!Bunch)
                            {
                                // Outside a bunch the type is drawn fresh from 0 to 13.
                                switchNum = RandomNumber.Next(14);
                            }
                            else
                            {
                                // Inside a bunch the type moves by -2 to +1 from the last one, so
                                // bunches cluster on nearby columns; stepping outside 0 to 13
                                // snaps it to 6.
                                switchNum += RandomNumber2.Next(4) - 2;
                                if(switchNum > 13 || switchNum < 0)
                                {
                                    switchNum = 6;
                                }
                            }
                            // Both totals count every spawn; in two-player mode each player gets
                            // the same icon type.
                            totalButtons++;
                            totalButtons2++;
                            // Icons start at y = 650 and rise. Columns line up with the target row
                            // from DrawButtons: x = offsetx + widthOffset * type. In single-player
                            // type 13 sits at 287 + 64 * 13 = 1119.
                            int buttonsStart = 650;
                            int offsetx = 290;
                            int widthOffset = 64;
                            float zoom = 1f;
                            if (numplayers == 1)
                            {
                                buttonsStart = 650;
                                offsetx = 287;
                                widthOffset = 64;
                            }
                            else
                            {
                                // Two players: half-size icons in 32-pixel columns starting at x =
                                // 190 for player one.
                                buttonsStart = 650;
                                offsetx = 190;
                                widthOffset = 32;
                                zoom = .5f;

                            }
                            // The case number is both the Type stored on the icon and its column,
                            // which is what CheckAndRemove compares with activeState.
                            switch (switchNum)
                            {
                                case 0:
                                    ButtonIcons.Add(new ControllerButtons(new Vector2(offsetx, buttonsStart), LeftTrigger, 0, Color.White, zoom));//this could break if someone connects a arcade stick rather than using xbox controller, the values could all be wrong
                                    break;
                                case 1:
                                    ButtonIcons.Add(new ControllerButtons(new Vector2(offsetx + widthOffset * switchNum, buttonsStart), LeftBumper, 1, Color.White, zoom));
                                    break;
                                case 2:
                                    ButtonIcons.Add(new ControllerButtons(new Vector2(offsetx + widthOffset * switchNum, buttonsStart), LeftStick, 2, Color.White, zoom));
                                    break;

                                case 3:
                                    ButtonIcons.Add(new ControllerButtons(new Vector2(offsetx + widthOffset * switchNum, buttonsStart), DPadLeft, 3, Color.White, zoom));
                                    break;
                                case 4:
                                    ButtonIcons.Add(new ControllerButtons(new Vector2(offsetx + widthOffset * switchNum, buttonsStart), DPadRight, 4, Color.White, zoom));
                                    break;
                                case 5:
                                    ButtonIcons.Add(new ControllerButtons(new Vector2(offsetx + widthOffset * switchNum, buttonsStart), DPadUp, 5, Color.White, zoom));
                                    break;
                                case 6:
                                    ButtonIcons.Add(new ControllerButtons(new Vector2(offsetx + widthOffset * switchNum, buttonsStart), DPadDown, 6, Color.White, zoom));
                                    break;

                                case 7:
                                    ButtonIcons.Add(new ControllerButtons(new Vector2(offsetx + widthOffset * switchNum, buttonsStart), RightStick, 7, Color.White, zoom));
                                    break;
                                case 8:
                                    ButtonIcons.Add(new ControllerButtons(new Vector2(offsetx + widthOffset * switchNum, buttonsStart), RightBumper, 8, Color.White, zoom));
                                    break;
                                case 9:
                                    ButtonIcons.Add(new ControllerButtons(new Vector2(offsetx + widthOffset * switchNum, buttonsStart), RightTrigger, 9, Color.White, zoom));
                                    break;

                                case 10:
                                    ButtonIcons.Add(new ControllerButtons(new Vector2(offsetx + widthOffset * switchNum, buttonsStart), XButton, 10, Color.White, zoom));
                                    break;
                                case 11:
                                    ButtonIcons.Add(new ControllerButtons(new Vector2(offsetx + widthOffset * switchNum, buttonsStart), YButton, 11, Color.White, zoom));
                                    break;
                                case 12:
                                    ButtonIcons.Add(new ControllerButtons(new Vector2(offsetx + widthOffset * switchNum, buttonsStart), AButton, 12, Color.White, zoom));
                                    break;
                                case 13:
                                    ButtonIcons.Add(new ControllerButtons(new Vector2(offsetx + widthOffset * switchNum, buttonsStart), BButton, 13, Color.White, zoom));
                                    break;
                            }

                            // Player two gets the same type in a lane starting at x = 648, so both
                            // players face identical sequences.
                            if (numplayers == 2)
                            {
                                buttonsStart = 650;
                                offsetx = 648;
                                widthOffset = 32;
                                zoom = .5f;
                                switch (switchNum)
                                {
                                    case 0:
                                        ButtonIcons2.Add(new ControllerButtons(new Vector2(offsetx, buttonsStart), LeftTrigger, 0, Color.White, zoom));//this could break if someone connects a arcade stick rather than using xbox controller, the values could all be wrong
                                        break;
                                    case 1:
                                        ButtonIcons2.Add(new ControllerButtons(new Vector2(offsetx + widthOffset * switchNum, buttonsStart), LeftBumper, 1, Color.White, zoom));
                                        break;
                                    case 2:
                                        ButtonIcons2.Add(new ControllerButtons(new Vector2(offsetx + widthOffset * switchNum, buttonsStart), LeftStick, 2, Color.White, zoom));
                                        break;

                                    case 3:
                                        ButtonIcons2.Add(new ControllerButtons(new Vector2(offsetx + widthOffset * switchNum, buttonsStart), DPadLeft, 3, Color.White, zoom));
                                        break;
                                    case 4:
                                        ButtonIcons2.Add(new ControllerButtons(new Vector2(offsetx + widthOffset * switchNum, buttonsStart), DPadRight, 4, Color.White, zoom));
                                        break;
                                    case 5:
                                        ButtonIcons2.Add(new ControllerButtons(new Vector2(offsetx + widthOffset * switchNum, buttonsStart), DPadUp, 5, Color.White, zoom));
                                        break;
                                    case 6:
                                        ButtonIcons2.Add(new ControllerButtons(new Vector2(offsetx + widthOffset * switchNum, buttonsStart), DPadDown, 6, Color.White, zoom));
                                        break;

                                    case 7:
                                        ButtonIcons2.Add(new ControllerButtons(new Vector2(offsetx + widthOffset * switchNum, buttonsStart), RightStick, 7, Color.White, zoom));
                                        break;
                                    case 8:
                                        ButtonIcons2.Add(new ControllerButtons(new Vector2(offsetx + widthOffset * switchNum, buttonsStart), RightBumper, 8, Color.White, zoom));
                                        break;
                                    case 9:
                                        ButtonIcons2.Add(new ControllerButtons(new Vector2(offsetx + widthOffset * switchNum, buttonsStart), RightTrigger, 9, Color.White, zoom));
                                        break;

                                    case 10:
                                        ButtonIcons2.Add(new ControllerButtons(new Vector2(offsetx + widthOffset * switchNum, buttonsStart), XButton, 10, Color.White, zoom));
                                        break;
                                    case 11:
                                        ButtonIcons2.Add(new ControllerButtons(new Vector2(offsetx + widthOffset * switchNum, buttonsStart), YButton, 11, Color.White, zoom));
                                        break;
                                    case 12:
                                        ButtonIcons2.Add(new ControllerButtons(new Vector2(offsetx + widthOffset * switchNum, buttonsStart), AButton, 12, Color.White, zoom));
                                        break;
                                    case 13:
                                        ButtonIcons2.Add(new ControllerButtons(new Vector2(offsetx + widthOffset * switchNum, buttonsStart), BButton, 13, Color.White, zoom));
                                        break;
                                }
                            }
                        }
                        // Recomputed every active frame; varying difficulty follows the meter
                        // instead.
                        if (!VarDiff)
                        {
                            UpdateSpeed();
                        }
                        else
                        {
                            UpdateVarDif();
                        }
                        //update activestate here
                        if (currentKState.IsKeyDown(Keys.Tab))
                        {
                            activeState = 0;
                        }
                        if (currentKState.IsKeyDown(Keys.Q))
                        {
                            activeState = 1;
                        }
                        if (currentKState.IsKeyDown(Keys.W))
                        {
                            activeState = 2;
                        }
                        if (currentKState.IsKeyDown(Keys.E))
                        {
                            activeState = 3;
                        }
                        if (currentKState.IsKeyDown(Keys.R))
                        {
                            activeState = 4;
                        }
                        if (currentKState.IsKeyDown(Keys.T))
                        {
                            activeState = 5;
                        }
                        if (currentKState.IsKeyDown(Keys.Y))
                        {
                            activeState = 6;
                        }
                        if (currentKState.IsKeyDown(Keys.U))
                        {
                            activeState = 7;
                        }
                        if (currentKState.IsKeyDown(Keys.I))
                        {
                            activeState = 8;
                        }
                        if (currentKState.IsKeyDown(Keys.O))
                        {
                            activeState = 9;
                        }
                        if (currentKState.IsKeyDown(Keys.P))
                        {
                            activeState = 10;
                        }
                        if (currentKState.IsKeyDown(Keys.A))
                        {
                            activeState = 11;
                        }
                        if (currentKState.IsKeyDown(Keys.S))
                        {
                            activeState = 12;
                        }
                        if (currentKState.IsKeyDown(Keys.D))
                        {
                            activeState = 13;
                        }

                        // Pad mapping runs after the keys, and later checks overwrite earlier
                        // ones, so when several inputs are held the highest type wins.
                        if (currentState.IsButtonDown(Buttons.LeftTrigger))
                        {
                            activeState = 0;
                        }
                        if (currentState.IsButtonDown(Buttons.LeftShoulder))
                        {
                            activeState = 1;
                        }
                        // Any left stick deflection or a left stick click counts as type 2; the
                        // right stick below counts as type 7.
                        if (currentState.ThumbSticks.Left.Y != 0 || currentState.ThumbSticks.Left.X != 0 || currentState.Buttons.LeftStick == ButtonState.Pressed)
                        {
                            activeState = 2;
                        }
                        if (currentState.IsButtonDown(Buttons.DPadLeft))
                        {
                            activeState = 3;
                        }
                        if (currentState.IsButtonDown(Buttons.DPadRight))
                        {
                            activeState = 4;
                        }
                        if (currentState.IsButtonDown(Buttons.DPadUp))
                        {
                            activeState = 5;
                        }
                        if (currentState.IsButtonDown(Buttons.DPadDown))
                        {
                            activeState = 6;
                        }
                        if (currentState.ThumbSticks.Right.Y != 0 || currentState.ThumbSticks.Right.X != 0 || currentState.Buttons.RightStick == ButtonState.Pressed)
                        {
                            activeState = 7;
                        }
                        if (currentState.IsButtonDown(Buttons.RightShoulder))
                        {
                            activeState = 8;
                        }
                        if (currentState.IsButtonDown(Buttons.RightTrigger))
                        {
                            activeState = 9;
                        }
                        if (currentState.IsButtonDown(Buttons.X))
                        {
                            activeState = 10;
                        }
                        if (currentState.IsButtonDown(Buttons.Y))
                        {
                            activeState = 11;
                        }
                        if (currentState.IsButtonDown(Buttons.A))
                        {
                            activeState = 12;
                        }
                        if (currentState.IsButtonDown(Buttons.B))
                        {
                            activeState = 13;
                        }
                        // Player two's mapping mirrors the pad part above without keys, and stick
                        // clicks are not counted.
                        if (numplayers == 2)
                        {
                            if (currentState2.IsButtonDown(Buttons.LeftTrigger))
                            {
                                activeState2 = 0;
                            }
                            if (currentState2.IsButtonDown(Buttons.LeftShoulder))
                            {
                                activeState2 = 1;
                            }
                            if (currentState2.ThumbSticks.Left.Y != 0 || currentState2.ThumbSticks.Left.X != 0)
                            {
                                activeState2 = 2;
                            }
                            if (currentState2.IsButtonDown(Buttons.DPadLeft))
                            {
                                activeState2 = 3;
                            }
                            if (currentState2.IsButtonDown(Buttons.DPadRight))
                            {
                                activeState2 = 4;
                            }
                            if (currentState2.IsButtonDown(Buttons.DPadUp))
                            {
                                activeState2 = 5;
                            }
                            if (currentState2.IsButtonDown(Buttons.DPadDown))
                            {
                                activeState2 = 6;
                            }
                            if (currentState2.ThumbSticks.Right.Y != 0 || currentState2.ThumbSticks.Right.X != 0)
                            {
                                activeState2 = 7;
                            }
                            if (currentState2.IsButtonDown(Buttons.RightShoulder))
                            {
                                activeState2 = 8;
                            }
                            if (currentState2.IsButtonDown(Buttons.RightTrigger))
                            {
                                activeState2 = 9;
                            }
                            if (currentState2.IsButtonDown(Buttons.X))
                            {
                                activeState2 = 10;
                            }
                            if (currentState2.IsButtonDown(Buttons.Y))
                            {
                                activeState2 = 11;
                            }
                            if (currentState2.IsButtonDown(Buttons.A))
                            {
                                activeState2 = 12;
                            }
                            if (currentState2.IsButtonDown(Buttons.B))
                            {
                                activeState2 = 13;
                            }
                        }
                        
                        // Moves and judges player one's icons; player two's list is moved only
                        // when there are two players.
                        CheckAndRemove(1);
                        if (numplayers == 2)
                        {
                            CheckAndRemove(2);
                        }
                        
                    }
                }
            }
            // Level loaded and no transition running: normal level drawing.
            if (!LoadingLevel && TransitionDone)
            {
                DrawButtons(DisplayCountDown, score, gameTime);
            }
            else if (LoadingLevel && !TransitionDone)
            {               
                // Loading with doors moving: the loading screen appears only in the opening half,
                // and reaching it clears TransitionFirstRun.
                if (CloseTransition)
                {
                    DrawLoadingScreen(gameTime);
                    TransitionFirstRun = false;
                }
                DrawTransition();
            }
            else if (LoadingLevel && TransitionDone && !TransitionFirstRun)
            {
                // Loading after the doors have opened.
                DrawLoadingScreen(gameTime);
            }
            else if (!LoadingLevel && !TransitionDone)//wait for Transition to end until drawing buttons (starting and ending level)
            {
                // Load finished and the second transition running: the level appears only under
                // the opening doors.
                if (CloseTransition)
                {
                    DrawButtons(DisplayCountDown, score, gameTime);
                }
                DrawTransition();
            }
        }

        public void UpdateMovies()
        {
            addCount--;
            // Every 23 frames the first finished instance in the pool is restarted at a random
            // spot, x 170 to 769 and y 40 to 339, scaled by 0.5 to 2.5; when every instance is
            // busy nothing starts.
            if (addCount <= 0)
            {
                addCountValue = 23;
                addCount = addCountValue;
                //pick a free moving object to display on screen
                bool added = false;
                int rand = 0;
                float zoom = (float)(RandomNumber.NextDouble() * 2 + .5);
                // Scans from index 0, so lower pool slots are reused first.
                while (!added && rand < MovieInstances.Count)
                {
                    if (MovieInstances[rand].done)
                    {
                        added = true;
                        MovieInstances[rand].Activate(new Rectangle(170 + RandomNumber.Next(600), 40 + RandomNumber2.Next(300), (int)(MovieInstances[rand].spriteWidth * zoom), (int)(MovieInstances[rand].spriteHeight * zoom)));
                    }
                    rand++;
                }
            }
        }

        public void DrawButtons(bool drawCountDown, int score, GameTime gameTime)
        {
            // Layer order: black, the scrolling back text and fixed front text, background
            // animations, target row, rising icons, fuse, then the white, coloured and level
            // background images over them, then text and overlays.
            spriteBatch.Begin();
            spriteBatch.Draw(BlackBackground, new Rectangle(0, 0, 1280, 800), Color.White);
            backPosX--;
            // Wraps after 2160 one-pixel steps.
            if(backPosX <= -2160)
            {
                backPosX = 0;
            }

            spriteBatch.Draw(BackBackText, new Vector2(112 + backPosX, backPosY), Color.White);
            spriteBatch.Draw(BackText, new Vector2(112, backPosY), Color.White);
            // The colour cycle and background animations advance and show only while Active.
            if (Active)
            {
                UpdateColor();
                for (int i = 0; i < MovieInstances.Count; ++i)
                {
                    if (!MovieInstances[i].done)
                    {
                        MovieInstances[i].Update(gameTime);
                        // Checked again because Update can finish a non-looping animation on this
                        // frame.
                        if (!MovieInstances[i].done)
                        {
                            spriteBatch.Draw(MovieInstances[i].Sprite, MovieInstances[i].destinationRect, MovieInstances[i].sourceRect, Color.White);
                        }
                    }
                }

            }
            #region ButtonDisplay on Screen
            // Target row at y = 140, one icon per type column, the same columns the rising icons
            // use.
            if (numplayers == 1)
            {
                // Target row: y = 140, in steps of 64 (single-player) or 32 (two-player),
                // matching the icon columns that start at x = 287, 190 and 648.
                int bStart = 110 + offset;
                int XPOS = 287;
                int xoffset = 64;
                DrawAllButtons(XPOS, bStart, xoffset, 1, Color.White);

            }
            else
            {
                int bStart = 110 + offset;
                int XPOS = 190;
                int xoffset = 32;
                DrawAllButtons(XPOS, bStart, xoffset, .5f, Color.White);
                bStart = 110 + offset;
                XPOS = 648;
                xoffset = 32;
                DrawAllButtons(XPOS, bStart, xoffset, .5f, Color.White);

            }
            #endregion

            #region StarPower
            // Icon flashing: the tint swaps between white and blue every 31 frames while either
            // player has star power.
            if (starpower || starpower2)
            {
                starCount--;
                if (starCount < 0)
                {
                    starCount = 30;
                    if (ButtonColor == Color.White)
                    {
                        ButtonColor = Color.Blue;
                    }
                    else
                    {
                        ButtonColor = Color.White;
                    }
                }
            }


            // Icons are drawn only while Active; star power replaces each icon's own green or red
            // tint with the flashing colour.
            if (Active)
            {
                if (starpower || starpower2)
                {
                    for (int i = 0; i < ButtonIcons.Count; ++i)
                    {
                        spriteBatch.Draw(ButtonIcons[i].Image, ButtonIcons[i].Pos, null, ButtonColor, 0f, Vector2.Zero, ButtonIcons[i].zoom, SpriteEffects.None, 0);
                    }
                    if (numplayers == 2)
                    {
                        for (int i = 0; i < ButtonIcons2.Count; ++i)
                        {
                            spriteBatch.Draw(ButtonIcons2[i].Image, ButtonIcons2[i].Pos, null, ButtonColor, 0f, Vector2.Zero, ButtonIcons2[i].zoom, SpriteEffects.None, 0);
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < ButtonIcons.Count; ++i)
                    {
                        spriteBatch.Draw(ButtonIcons[i].Image, ButtonIcons[i].Pos, null, ButtonIcons[i].Color, 0f, Vector2.Zero, ButtonIcons[i].zoom, SpriteEffects.None, 0);
                    }
                    if (numplayers == 2)
                    {
                        for (int i = 0; i < ButtonIcons2.Count; ++i)
                        {
                            spriteBatch.Draw(ButtonIcons2[i].Image, ButtonIcons2[i].Pos, null, ButtonIcons2[i].Color, 0f, Vector2.Zero, ButtonIcons2[i].zoom, SpriteEffects.None, 0);
                        }
                    }
                }
            }//end button draw
            #endregion

            #region Success Meter
            // Fuse height follows the meter: tempSuccess = successNum + 25 runs 0 to 50, height
            // grows 11 per step and the top rises 10 per step. At successNum 0 the fuse is 275
            // tall from y = 440; at 25 it is 550 tall from y = 190; at -25 it has no height.
            int tempSuccess = successNum + 25;
            Color successColor = Color.White;
            if (Active)
            {
                if (numplayers == 1)
                {
                    FuseFire.Update(gameTime);
                    FuseFire.destinationRect = new Rectangle(125, 690 - tempSuccess * 10, 60, tempSuccess * 11);
                    spriteBatch.Draw(FuseFire.Sprite, FuseFire.destinationRect, FuseFire.sourceRect, successColor);
                }
                else
                {
                    FuseFire.Update(gameTime);
                    FuseFire.destinationRect = new Rectangle(125, 690 - tempSuccess * 10, 40, tempSuccess * 11);
                    spriteBatch.Draw(FuseFire.Sprite, FuseFire.destinationRect, FuseFire.sourceRect, successColor);

                    // Player two's fuse uses their own meter on the right side at x = 1131.
                    tempSuccess = successNum2 + 25;
                    FuseFire2.Update(gameTime);
                    FuseFire2.destinationRect = new Rectangle(1131, 690 - tempSuccess * 10, 40, tempSuccess * 11);
                    spriteBatch.Draw(FuseFire2.Sprite, FuseFire2.destinationRect, FuseFire2.sourceRect, successColor);
                }

            }
            #endregion

            #region Backgrounds
            spriteBatch.Draw(WhiteBackground, new Rectangle(0, 0, 1280, 800), Color.White);
            // Star power counts down here once per drawn frame, paused or not, and the background
            // swaps blue and white every 50 frames.
            if (starpower || starpower2)
            {
                starpowerCount--;
                if (starpowerCount <= 0)
                {
                    starpower = false;
                    starpower2 = false;
                }
                colorCount--;
                if (colorCount <= 0)
                {
                    colorCount = 50;
                    if (StarColor == Color.Blue)
                    {
                        StarColor = Color.White;
                    }
                    else
                    {
                        StarColor = Color.Blue;
                    }

                }
                spriteBatch.Draw(ColorBackground, new Rectangle(0, 0, 1280, 800), StarColor);
            }
            else
            {
                // Outside star power the background shows the colour cycle, or red after a miss;
                // during play only player one's judging in CheckAndRemove changes LastHit.
                if (LastHit)
                {
                    spriteBatch.Draw(ColorBackground, new Rectangle(0, 0, 1280, 800), VariableColor);
                }
                else
                {
                    spriteBatch.Draw(ColorBackground, new Rectangle(0, 0, 1280, 800), Color.Red);
                }
            }
            // Separate overlay artwork for one and two players.
            if (numplayers == 1)
            {
                spriteBatch.Draw(background, new Rectangle(0, 0, 1280, 800), Color.White);
            }
            else
            {
                spriteBatch.Draw(background2, new Rectangle(0, 0, 1280, 800), Color.White);
            }

            #endregion

            // The info card covers the level until it is dismissed.
            if (!InfoDone)
            {
                spriteBatch.Draw(ButtonInfo, new Vector2(640 - ButtonInfo.Width / 2, 400 - ButtonInfo.Height / 2), Color.White);
            }
            if (drawCountDown)
            {
                spriteBatch.DrawString(spriteFont, "Wait..." + countDownCount.ToString(), new Vector2(120, 100), ColorOrange);
            }
            else
            {
                if (numplayers == 1)
                {
                    // Score and combo are each drawn twice, one pixel apart, which thickens the
                    // text.
                    spriteBatch.DrawString(spriteFont, score.ToString(), new Vector2(125, 111), ColorOrange, 0f, new Vector2(0, 0), 1.2f, SpriteEffects.None, 0f);
                    spriteBatch.DrawString(spriteFont, combo.ToString() + "x", new Vector2(125, 144), ColorOrange, 0f, new Vector2(0, 0), comboZoom, SpriteEffects.None, 0f);
                    spriteBatch.DrawString(spriteFont, score.ToString(), new Vector2(126, 112), ColorOrange, 0f, new Vector2(0, 0), 1.2f, SpriteEffects.None, 0f);
                    spriteBatch.DrawString(spriteFont, combo.ToString() + "x", new Vector2(126, 145), ColorOrange, 0f, new Vector2(0, 0), comboZoom, SpriteEffects.None, 0f);
                }
                else
                {
                    spriteBatch.DrawString(spriteFont, score.ToString(), new Vector2(125, 111), ColorOrange, 0f, new Vector2(0, 0), 1.2f, SpriteEffects.None, 0f);
                    spriteBatch.DrawString(spriteFont, combo.ToString() + "x", new Vector2(125, 144), ColorOrange, 0f, new Vector2(0, 0), comboZoom, SpriteEffects.None, 0f);
                    spriteBatch.DrawString(spriteFont, score2.ToString(), new Vector2(1090, 111), ColorOrange, 0f, new Vector2(0, 0), 1.2f, SpriteEffects.None, 0f);
                    spriteBatch.DrawString(spriteFont, combo2.ToString() + "x", new Vector2(1090, 144), ColorOrange, 0f, new Vector2(0, 0), comboZoom2, SpriteEffects.None, 0f);

                }
            }
            // Combo text grows by 0.01 per frame from 1 to 2, 100 frames, then settles at 1.2.
            if (ComboChanged)
            {
                if (comboZoom < 2f)
                {
                    comboZoom += .01f;
                }
                else
                {
                    comboZoom = 1.2f;
                    ComboChanged = false;
                }
            }
            // Game over panel: the first number is the share of level time survived, timeElapsed /
            // levelTime × 100 (5400 of 10800 frames shows 50), the second is hits over spawns as a
            // percentage.
            if (gameOver)
            {
                if (numplayers == 1)
                {
                    Vector2 pos = new Vector2(640 - GameOverTexture.Width / 2, 400 - GameOverTexture.Height / 2);
                    spriteBatch.Draw(GameOverTexture, pos, Color.White);
                    spriteBatch.DrawString(spriteFont, ((int)(timeElapsed / levelTime * 100)).ToString(), new Vector2(pos.X + 12, pos.Y + 132), ColorOrange, 0f, Vector2.Zero, 4f, SpriteEffects.None, 0f);
                    spriteBatch.DrawString(spriteFont, ((int)(totalHit / totalButtons * 100)).ToString(), new Vector2(pos.X + 12, pos.Y + 232), ColorOrange, 0f, Vector2.Zero, 4f, SpriteEffects.None, 0f);
                }
                else
                {
                    // Two players get one panel each, scaled to 0.75, around x = 320 and x = 860;
                    // both show the same time share and each shows its own accuracy.
                    float tempZoom = .75f;
                    Vector2 pos = new Vector2(320 - GameOverTexture.Width / 4, 400 - GameOverTexture.Height / 4);
                    spriteBatch.Draw(GameOverTexture, pos, null, Color.White, 0f, Vector2.Zero, tempZoom, SpriteEffects.None, 0f);
                    spriteBatch.DrawString(spriteFont, ((int)(timeElapsed / levelTime * 100)).ToString(), new Vector2(pos.X + 12 * tempZoom, pos.Y + 132 * tempZoom), ColorOrange, 0f, Vector2.Zero, 4f * tempZoom, SpriteEffects.None, 0f);
                    spriteBatch.DrawString(spriteFont, ((int)(totalHit / totalButtons * 100)).ToString(), new Vector2(pos.X + 12 * tempZoom, pos.Y + 232 * tempZoom), ColorOrange, 0f, Vector2.Zero, 4f * tempZoom, SpriteEffects.None, 0f);
                    pos = new Vector2(860 - GameOverTexture.Width / 4, 400 - GameOverTexture.Height / 4);
                    spriteBatch.Draw(GameOverTexture, pos, null, Color.White, 0f, Vector2.Zero, tempZoom, SpriteEffects.None, 0f);
                    spriteBatch.DrawString(spriteFont, ((int)(timeElapsed / levelTime * 100)).ToString(), new Vector2(pos.X + 12 * tempZoom, pos.Y + 132 * tempZoom), ColorOrange, 0f, Vector2.Zero, 4f * tempZoom, SpriteEffects.None, 0f);
                    spriteBatch.DrawString(spriteFont, ((int)(totalHit2 / totalButtons2 * 100)).ToString(), new Vector2(pos.X + 12 * tempZoom, pos.Y + 232 * tempZoom), ColorOrange, 0f, Vector2.Zero, 4f * tempZoom, SpriteEffects.None, 0f);


                }
                // Count() here is the LINQ extension, which for this array equals its length of 5.
                for (int i = 0; i < BombExplosion.Count(); ++i)
                {
                    if (!BombExplosion[i].done)
                    {
                        BombExplosion[i].Update(gameTime);
                        spriteBatch.Draw(BombExplosion[i].Sprite, BombExplosion[i].destinationRect, BombExplosion[i].sourceRect, Color.White);
                    }
                }
            }
            // Win panel: the counted-up score and the accuracy percentage, laid out per player
            // like the game over panel.
            if (Win)
            {
                if (numplayers == 1)
                {
                    Vector2 pos = new Vector2(640 - WinTexture.Width / 2, 400 - WinTexture.Height / 2);
                    spriteBatch.Draw(WinTexture, pos, Color.White);
                    spriteBatch.DrawString(spriteFont, displayScore.ToString(), new Vector2(pos.X + 225, pos.Y + 110), ColorOrange, 0f, Vector2.Zero, 4f, SpriteEffects.None, 0f);
                    spriteBatch.DrawString(spriteFont, ((int)(totalHit / totalButtons * 100)).ToString(), new Vector2(pos.X + 225, pos.Y + 210), ColorOrange, 0f, Vector2.Zero, 4f, SpriteEffects.None, 0f);
                }
                else
                {
                    float tempZoom = .75f;
                    Vector2 pos = new Vector2(320 - WinTexture.Width / 4, 400 - WinTexture.Height / 4);
                    spriteBatch.Draw(WinTexture, pos, null, Color.White, 0f, Vector2.Zero, tempZoom, SpriteEffects.None, 0f);
                    spriteBatch.DrawString(spriteFont, displayScore.ToString(), new Vector2(pos.X + 225 * tempZoom, pos.Y + 110 * tempZoom), ColorOrange, 0f, Vector2.Zero, 4f * tempZoom, SpriteEffects.None, 0f);
                    spriteBatch.DrawString(spriteFont, ((int)(totalHit / totalButtons * 100)).ToString(), new Vector2(pos.X + 225 * tempZoom, pos.Y + 210 * tempZoom), ColorOrange, 0f, Vector2.Zero, 4f * tempZoom, SpriteEffects.None, 0f);
                    pos = new Vector2(860 - WinTexture.Width / 4, 400 - WinTexture.Height / 4);
                    spriteBatch.Draw(WinTexture, pos, null, Color.White, 0f, Vector2.Zero, tempZoom, SpriteEffects.None, 0f);
                    spriteBatch.DrawString(spriteFont, displayScore2.ToString(), new Vector2(pos.X + 225 * tempZoom, pos.Y + 110 * tempZoom), ColorOrange, 0f, Vector2.Zero, 4f * tempZoom, SpriteEffects.None, 0f);
                    spriteBatch.DrawString(spriteFont, ((int)(totalHit2 / totalButtons2 * 100)).ToString(), new Vector2(pos.X + 225 * tempZoom, pos.Y + 210 * tempZoom), ColorOrange, 0f, Vector2.Zero, 4f * tempZoom, SpriteEffects.None, 0f);
                }
            }
            if (Pause)
            {
                spriteBatch.Draw(PauseMenu, new Vector2(640 - PauseMenu.Width / 2, 400 - PauseMenu.Height / 2), Color.White);
            }
            // Text effects are advanced and drawn over everything else while Active.
            if (Active)
            {
                for (int i = 0; i < TextEffects.Count; ++i)
                {
                    if (!TextEffects[i].done)
                    {
                        TextEffects[i].Update(gameTime);
                        spriteBatch.Draw(TextEffects[i].Sprite, TextEffects[i].destinationRect, TextEffects[i].sourceRect, Color.White);
                    }
                }
            }
            spriteBatch.End();
        }

       
        /// <summary>
        /// Colour cycle components from 0 to 1, stepped by UpdateColor and turned into
        /// VariableColor.
        /// </summary>
        float R = 0;
        float G = 0;
        float B = 0;
        bool colorUp = true;
        Color VariableColor = Color.White;
        Color InverseColor = Color.Black;
        /// <summary>
        /// Steps the background colour by 0.002 per frame: red rises to 1, then green, then blue,
        /// then all fall back in the same order, so one rise takes about 1500 frames and a full
        /// cycle about 3000.
        /// </summary>
        public void UpdateColor()
        {
            float ColorChange = 2f / 1000;

            if (colorUp)
            {
                if (R < 1)
                {
                    R += ColorChange;
                }
                else if (G < 1)
                {
                    G += ColorChange;
                }
                else if (B < 1)
                {
                    B += ColorChange;
                }
                else
                {
                    colorUp = false;
                }
            }
            else
            {
                if (R > 0)
                {
                    R -= ColorChange;
                }
                else if (G > 0)
                {
                    G -= ColorChange;
                }
                else if (B > 0)
                {
                    B -= ColorChange;
                }
                else
                {
                    colorUp = true;
                }
            }
            VariableColor = new Color(R, G, B);
            InverseColor = new Color(1 - R, 1 - G, 1 - B);
        }

        /// <summary>
        /// Checks which Button is passed and returns true or false whether or not its pressed (in JustPressed mode, not held pressed)
        /// </summary>
        /// <param name="Button"></param>
        /// <returns></returns>
        private bool CheckInput(Buttons Button)
        {
            // Player one's pad is checked first and a match returns at once. Buttons without a
            // case here, such as X or RightStick, give false.
            switch (Button)
            {
                case Buttons.A:
                    if (currentState.Buttons.A == ButtonState.Pressed && (lastState.Buttons.A == ButtonState.Released))
                        return true;
                    break;
                case Buttons.Y:
                    if (currentState.Buttons.Y == ButtonState.Pressed && (lastState.Buttons.Y == ButtonState.Released))
                        return true;
                    break;
                case Buttons.B:
                    if (currentState.Buttons.B == ButtonState.Pressed && (lastState.Buttons.B == ButtonState.Released))
                        return true;
                    break;
                case Buttons.Back:
                    if (currentState.Buttons.Back == ButtonState.Pressed && (lastState.Buttons.Back == ButtonState.Released))
                        return true;
                    break;
                case Buttons.Start:
                    if (currentState.Buttons.Start == ButtonState.Pressed && (lastState.Buttons.Start == ButtonState.Released))
                        return true;
                    break;
                case Buttons.DPadDown:
                    if (currentState.DPad.Down == ButtonState.Pressed && (lastState.DPad.Down == ButtonState.Released))
                        return true;
                    break;
                case Buttons.DPadLeft:
                    if (currentState.DPad.Left == ButtonState.Pressed && (lastState.DPad.Left == ButtonState.Released))
                        return true;
                    break;
                case Buttons.DPadRight:
                    if (currentState.DPad.Right == ButtonState.Pressed && (lastState.DPad.Right == ButtonState.Released))
                        return true;
                    break;
                case Buttons.DPadUp:
                    if (currentState.DPad.Up == ButtonState.Pressed && (lastState.DPad.Up == ButtonState.Released))
                        return true;
                    break;
                case Buttons.LeftShoulder:
                    if (currentState.Buttons.LeftShoulder == ButtonState.Pressed && (lastState.Buttons.LeftShoulder == ButtonState.Released))
                        return true;
                    break;
                case Buttons.LeftStick:
                    if (currentState.Buttons.LeftStick == ButtonState.Pressed && (lastState.Buttons.LeftStick == ButtonState.Released))
                        return true;
                    break;
                case Buttons.LeftTrigger:
                    // Triggers count as pressed when they cross 0.1 from below.
                    if ((currentState.Triggers.Left > .1f) && (lastState.Triggers.Left < .1f))
                        return true;
                    break;
                case Buttons.RightTrigger:
                    if ((currentState.Triggers.Right > .1f) && (lastState.Triggers.Right < .1f))
                        return true;
                    break;
                case Buttons.RightShoulder:
                    if (currentState.Buttons.RightShoulder == ButtonState.Pressed && (lastState.Buttons.RightShoulder == ButtonState.Released))
                        return true;
                    break;
                case Buttons.LeftThumbstickDown:
                    // A stick direction fires only when the previous frame read exactly 0 on that
                    // axis, which the default dead zone of GamePad.GetState gives at rest, so the
                    // stick must return to centre before it fires again.
                    if (currentState.ThumbSticks.Left.Y < 0 && lastState.ThumbSticks.Left.Y == 0)
                        return true;
                    break;
                case Buttons.LeftThumbstickUp:
                    if (currentState.ThumbSticks.Left.Y > 0 && lastState.ThumbSticks.Left.Y == 0)
                        return true;
                    break;
                case Buttons.LeftThumbstickLeft:
                    if (currentState.ThumbSticks.Left.X < 0 && lastState.ThumbSticks.Left.X == 0)
                        return true;
                    break;
                case Buttons.LeftThumbstickRight:
                    if (currentState.ThumbSticks.Left.X > 0 && lastState.ThumbSticks.Left.X == 0)
                        return true;
                    break;
                case Buttons.RightThumbstickDown:
                    if (currentState.ThumbSticks.Right.Y < 0 && lastState.ThumbSticks.Right.Y == 0)
                        return true;
                    break;
                case Buttons.RightThumbstickUp:
                    if (currentState.ThumbSticks.Right.Y > 0 && lastState.ThumbSticks.Right.Y == 0)
                        return true;
                    break;
                case Buttons.RightThumbstickLeft:
                    if (currentState.ThumbSticks.Right.X < 0 && lastState.ThumbSticks.Right.X == 0)
                        return true;
                    break;
                case Buttons.RightThumbstickRight:
                    if (currentState.ThumbSticks.Right.X > 0 && lastState.ThumbSticks.Right.X == 0)
                        return true;
                    break;
            }
            // With two players the second pad can satisfy the same checks, so menus and result
            // screens answer to either player.
            if (numplayers == 2)
            {
                switch (Button)
                {
                    case Buttons.A:
                        if (currentState2.Buttons.A == ButtonState.Pressed && (lastState2.Buttons.A == ButtonState.Released))
                            return true;
                        break;
                    case Buttons.Y:
                        if (currentState2.Buttons.Y == ButtonState.Pressed && (lastState2.Buttons.Y == ButtonState.Released))
                            return true;
                        break;
                    case Buttons.B:
                        if (currentState2.Buttons.B == ButtonState.Pressed && (lastState2.Buttons.B == ButtonState.Released))
                            return true;
                        break;
                    case Buttons.Back:
                        if (currentState2.Buttons.Back == ButtonState.Pressed && (lastState2.Buttons.Back == ButtonState.Released))
                            return true;
                        break;
                    case Buttons.Start:
                        if (currentState2.Buttons.Start == ButtonState.Pressed && (lastState2.Buttons.Start == ButtonState.Released))
                            return true;
                        break;
                    case Buttons.DPadDown:
                        if (currentState2.DPad.Down == ButtonState.Pressed && (lastState2.DPad.Down == ButtonState.Released))
                            return true;
                        break;
                    case Buttons.DPadLeft:
                        if (currentState2.DPad.Left == ButtonState.Pressed && (lastState2.DPad.Left == ButtonState.Released))
                            return true;
                        break;
                    case Buttons.DPadRight:
                        if (currentState2.DPad.Right == ButtonState.Pressed && (lastState2.DPad.Right == ButtonState.Released))
                            return true;
                        break;
                    case Buttons.DPadUp:
                        if (currentState2.DPad.Up == ButtonState.Pressed && (lastState2.DPad.Up == ButtonState.Released))
                            return true;
                        break;
                    case Buttons.LeftShoulder:
                        if (currentState2.Buttons.LeftShoulder == ButtonState.Pressed && (lastState2.Buttons.LeftShoulder == ButtonState.Released))
                            return true;
                        break;
                    case Buttons.LeftStick:
                        if (currentState2.Buttons.LeftStick == ButtonState.Pressed && (lastState2.Buttons.LeftStick == ButtonState.Released))
                            return true;
                        break;
                    case Buttons.LeftTrigger:
                        if ((currentState2.Triggers.Left > .1f) && (lastState2.Triggers.Left < .1f))
                            return true;
                        break;
                    case Buttons.RightTrigger:
                        if ((currentState2.Triggers.Right > .1f) && (lastState2.Triggers.Right < .1f))
                            return true;
                        break;
                    case Buttons.RightShoulder:
                        if (currentState2.Buttons.RightShoulder == ButtonState.Pressed && (lastState2.Buttons.RightShoulder == ButtonState.Released))
                            return true;
                        break;
                    case Buttons.LeftThumbstickDown:
                        if (currentState2.ThumbSticks.Left.Y < 0 && lastState2.ThumbSticks.Left.Y == 0)
                            return true;
                        break;
                    case Buttons.LeftThumbstickUp:
                        if (currentState2.ThumbSticks.Left.Y > 0 && lastState2.ThumbSticks.Left.Y == 0)
                            return true;
                        break;
                    case Buttons.LeftThumbstickLeft:
                        if (currentState2.ThumbSticks.Left.X < 0 && lastState2.ThumbSticks.Left.X == 0)
                            return true;
                        break;
                    case Buttons.LeftThumbstickRight:
                        if (currentState2.ThumbSticks.Left.X > 0 && lastState2.ThumbSticks.Left.X == 0)
                            return true;
                        break;
                    case Buttons.RightThumbstickDown:
                        if (currentState2.ThumbSticks.Right.Y < 0 && lastState2.ThumbSticks.Right.Y == 0)
                            return true;
                        break;
                    case Buttons.RightThumbstickUp:
                        if (currentState2.ThumbSticks.Right.Y > 0 && lastState2.ThumbSticks.Right.Y == 0)
                            return true;
                        break;
                    case Buttons.RightThumbstickLeft:
                        if (currentState2.ThumbSticks.Right.X < 0 && lastState2.ThumbSticks.Right.X == 0)
                            return true;
                        break;
                    case Buttons.RightThumbstickRight:
                        if (currentState2.ThumbSticks.Right.X > 0 && lastState2.ThumbSticks.Right.X == 0)
                            return true;
                        break;
                }
            }
            return false;
        }

        /// <summary>
        /// player = 1 is player one, 2 is 2nd player, this is for buttons pressed, miss is called by spawning it in into the function itself
        /// </summary>
        /// <param name="player"></param>
        public void updateComboCount(int player)
        {
            // Every fourth hit raises the multiplier: 4 hits give 2x, 8 give 3x, 16 give 5x. Each
            // step has an even chance of a text pop-up and starts the combo text growing.
            if (player == 1)
            {
                comboCount++;
                if (comboCount >= 4)
                {
                    combo++;
                    comboCount = 0;
                    comboZoom = 1;
                    if (RandomNumber.Next(2) == 1)
                    {
                        ActivateTextEffect(true, false);
                    }
                    ComboChanged = true;
                }
                // Checked on every hit, so while the combo sits on a multiple of 5 each hit
                // restarts the 900-frame star power; the star effect shows only when the other
                // player is not already in star power.
                if (combo % 5 == 0)
                {
                    starpower = true;
                    starpowerCount = 900;
                    if (!starpower2)
                    {
                        ActivateTextEffect(true, true);
                    }
                }
            }
            if (player == 2)
            {
                comboCount2++;
                if (comboCount2 >= 4)
                {
                    combo2++;
                    comboCount2 = 0;
                    comboZoom2 = 1;
                    if (RandomNumber.Next(2) == 1)
                    {
                        ActivateTextEffect(true, false);
                    }
                    ComboChanged2 = true;
                }
                // Same rule for player two, sharing starpowerCount with player one.
                if (combo2 % 5 == 0)
                {
                    if (!starpower)
                    {
                        ActivateTextEffect(true, true);
                    }
                    starpower2 = true;
                    starpowerCount = 900;

                }
            }
        }

        /// <summary>
        /// player is 1 or 2 player to reset the combos of
        /// </summary>
        /// <param name="player"></param>
        public void resetCombo(int player)
        {
            // Player numbers other than 1 and 2 change nothing. Clearing the star flag here means
            // a miss ends that player's star power at once.
            if (player == 1)
            {
                comboCount = 0;
                comboZoom = 1;
                combo = 1;
                ComboChanged = false;
                starpower = false;
            }
            else if (player == 2)
            {
                comboCount2 = 0;
                comboZoom2 = 1;
                combo2 = 1;
                ComboChanged2 = false;
                starpower2 = false;
            }
        }

        public void UpdateSpeed()
        {
            // Integer maths: speed = 1 + Difficulty / 2 + speedCount / (10000 / Difficulty). With
            // speedCount at 0, level 1 (Difficulty 2) gives 2 pixels per frame and level 10
            // (Difficulty 15) gives 8; from speedCount 100000 on, speed is left unchanged.
            if (speedCount < 100000) //speed maxes out after 100*1000 miliseconds
            {
                speed = 1 + Difficulty / 2 + speedCount / (10000 / Difficulty);
            }
        }

        /// <summary>
        /// displays a certain movie effect based on parameters passed
        /// </summary>
        /// <param name="Happy"></param>
        /// <param name="Star"></param>
        public void ActivateTextEffect(bool Happy, bool Star)
        {
            // Random spot with x 210 to 509 and y 200 to 499.
            Vector2 Pos = new Vector2(210 + RandomNumber.Next(300), 200 + RandomNumber2.Next(300));
            float zoom = 1f;
            if (!Star)
            {
                // Happy effects start at a random index from 0 to 4 and walk forward, wrapping
                // within randMin to randMax, until a finished one is found.
                int rand = RandomNumber.Next(5);
                int randMax = 4;
                int randMin = 0;
                if (!Happy)
                {
                    rand += 5;
                    randMax += 5;
                    randMin += 5;
                }
                bool Added = false;
                int count = 0;
                while (!Added)
                {
                    // Gives up after 11 tries, enough to visit each of the five slots twice, so a
                    // request is dropped when they are all running.
                    count++;
                    if (TextEffects[rand].done)
                    {
                        TextEffects[rand].Activate(Pos, zoom);
                        Added = true;
                    }
                    else
                    {
                        if (rand < randMax)
                        {
                            rand++;
                        }
                        else
                        {
                            rand = randMin;
                        }
                    }
                    //loops through till found a movie instance that isnt being displayed

                    if (count >= 11)
                    {
                        //failed to add new effect
                        Added = true;
                    }
                }
            }
            else
            {
                // The star effect goes in slot 5, centred by its frame size; spriteWidth and
                // spriteHeight are 150 for that instance, giving (565, 325).
                TextEffects[5].Activate(new Vector2(640 - TextEffects[5].spriteWidth / 2, 400 - TextEffects[5].spriteHeight / 2), 1f);
            }
        }
        
        public void UpdateIntro(GameTime gameTime)
        {           
            // Immediate mode draws each sprite as soon as it is submitted.
            spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
            // Phases: 1 plays the logo, 3 shows the info screen and waits for Start; this method
            // runs only while ActiveUpdate is 1.
            switch (IntroState)
            {
                case 0:
                    break;
                case 1: //game logo, music playing
                    spriteBatch.Draw(FirstBackground, new Vector2(0, 0), Color.White);

                    if (!done) //not done, begin with animation
                    {
                        // The logo sound plays once, on the first animation frame.
                        if (!LogoFXPlayed)
                        {
                            LogoFXPlayed = true;
                            LogoFX.Play();
                        }
                        // Advances one frame whenever more than interval2 milliseconds have
                        // gathered; the timer restarts at 0, so leftover time is dropped.
                        float elapsed = (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                        timer += elapsed;
                        if (timer > interval2)
                        {
                            currentFrameW2++;
                            if (currentFrameW2 > frameCountW2 - 1)
                            {
                                currentFrameW2 = 0;
                                currentFrameH2++;
                                // After the last row of the 11 by 9 grid the animation stops and
                                // the 100-frame hold begins.
                                if (currentFrameH2 > frameCountH2 - 1)
                                {
                                    currentFrameH2 = 0;
                                    done = true; //done with animation, ending screen
                                }
                            }
                            timer = 0f;
                        }
                        sourceRect2 = new Rectangle(currentFrameW2 * spriteWidth2, currentFrameH2 * spriteHeight2, spriteWidth2, spriteHeight2);
                        spriteBatch.Draw(CALVOVIKAnimation, destinationRect2, sourceRect2, Color.White);
                    }

                    if (done)
                    {
                        doneCount++;
                        if (doneCount > 100)
                        {
                            IntroState = 3;
                            done = false;
                        }
                    }

                    break;
                case 2: //loading... state
                    if (!introLoad)
                    {
                        introLoad = true;
                    }
                    break;
                case 3: //info screen + start/loading
                    spriteBatch.Draw(InfoBackground, Vector2.Zero, Color.White);
                    // Blinks the prompt with the shared startShowing counters.
                    startShowingCount--;
                    if (startShowingCount < 0)
                    {
                        if (startShowing)
                        {
                            startShowing = false;
                        }
                        else
                        {
                            startShowing = true;
                        }
                        startShowingCount = startShowingCountValue;
                    }
                    if (startShowing)
                    {
                        Vector2 tempV1 = new Vector2(502, 575);
                        // Shows Press Start once the worker thread has finished, the loading text
                        // before that.
                        if (loadingFinished)
                        {
                            spriteBatch.Draw(PressStart, tempV1, Color.White);
                        }
                        else
                        {
                            spriteBatch.Draw(LoadingText, tempV1, Color.White);
                        }
                    }

                    if (!player1Found && loadingFinished)
                    {
                        // The first of the four pads holding Start becomes player one; a held
                        // Enter picks pad One because the loop starts there.
                        for (PlayerIndex p = PlayerIndex.One; p <= PlayerIndex.Four; ++p)
                        {
                            if (GamePad.GetState(p).Buttons.Start == ButtonState.Pressed || Keyboard.GetState().IsKeyDown(Keys.Enter))
                            {
                                firstPlayerIndex = p;
                                player1Found = true;
                                ActivateTransition();
                                ActiveUpdate = 0;
                                ActivateTransition();
                                break;
                            }
                        }
                    }
                    break;
                case 4:
                    if (CloseTransition || TransitionDone)
                    {
                        if (CheckInput(Buttons.A))
                        {
                            ActiveUpdate = 0;
                            ActivateTransition();
                            //go back to menu update (state 0)
                        }
                    }
                    break;
            }
            spriteBatch.End();
            if (!TransitionDone)
            {
                DrawTransition();
            }
            // Runs on the frame the menu is chosen, after the intro's last draw; later frames no
            // longer call UpdateIntro.
            if (player1Found && ActiveUpdate == 0) //unload the intro content
            {
                IntroContent.Unload();
                System.GC.Collect();
            }

        }

        /// <summary>
        /// draws the loading screen with the loading animation over the how to play screen, displayed while a level is loading
        /// </summary>
        public void DrawLoadingScreen(GameTime gameTime)
        {
            // LoadingMovie loops, so it keeps cycling for as long as loading lasts; ChooseLevel
            // restarts and places it.
            if (!LoadingMovie.done)
            {
                LoadingMovie.Update(gameTime);
            }
            spriteBatch.Begin();
            spriteBatch.Draw(HowToPlay, Vector2.Zero, Color.White);
            spriteBatch.Draw(LoadingMovie.Sprite, LoadingMovie.destinationRect, LoadingMovie.sourceRect, Color.White);
            spriteBatch.End();
        }

        /// <summary>
        /// locates the player 2, and draws the select player 2 screen
        /// </summary>
        public void FindPlayer2()
        {
            // Called from DrawMenu after its batch ends, while two players are chosen and no
            // second pad is known, so it begins its own batch.
            spriteBatch.Begin();
            if (!player2Found)
            {
                for (PlayerIndex p = PlayerIndex.One; p <= PlayerIndex.Four; ++p)
                {
                    // Player two can be any other pad showing Start, never the first player's.
                    if (GamePad.GetState(p).Buttons.Start == ButtonState.Pressed && p != firstPlayerIndex)
                    {
                        secondPlayerIndex = p;
                        player2Found = true;
                        break;
                    }
                }
            }
            // Blinks the prompt with the same counters as the intro screen.
            startShowingCount--;
            if (startShowingCount < 0)
            {
                if (startShowing)
                {
                    startShowing = false;
                }
                else
                {
                    startShowing = true;
                }
                startShowingCount = startShowingCountValue;
            }
            if (startShowing)
            {
                Vector2 tempV1 = new Vector2(502, 275);
                spriteBatch.Draw(PressStart2, tempV1, Color.White);
            }

            spriteBatch.End();
        }

        /// <summary>
        /// are we impacting a button sprite, the player pressed the right button, or neither
        /// (checks if sprite is in the hit region with the right button pressed, if it passed the region it is a miss)
        /// </summary>
        public void CheckAndRemove(int player)
        {
            // Both lists lose icons that have risen above y = 0, whichever player is passed.
            for (int i = 0; i < ButtonIcons.Count; ++i)
            {
                if (ButtonIcons[i].Pos.Y < 0)
                {
                    ButtonIcons.RemoveAt(i);
                }
            }
            for (int i = 0; i < ButtonIcons2.Count; ++i)
            {
                if (ButtonIcons2[i].Pos.Y < 0)
                {
                    ButtonIcons2.RemoveAt(i);
                }
            }
            if (player == 1)
            {
                // Moves each icon up by speed and judges it: inside 90 + offset < y < 115 + offset
                // (120 to 145) with a matching held type it is a hit; above the band and not green
                // it is a miss. At speed 8 an icon spends about three frames in the 25-pixel band.
                for (int i = 0; i < ButtonIcons.Count; i++)
                {
                    ButtonIcons[i].Pos.Y = ButtonIcons[i].Pos.Y - speed;

                    if (ButtonIcons[i].Pos.Y > 90 + offset && ButtonIcons[i].Pos.Y < 115 + offset && ButtonIcons[i].Type == activeState)//115 bottom, button pressed
                    {
                        //button removed
                        ButtonIcons[i].Color = Color.Green;
                        // Hit: score += 100 × combo, doubled during either player's star power
                        // (combo 3 in star power gives 600), then the combo counter, hit sound and
                        // meter, capped at 25; the icon is removed right after.
                        if (!ButtonIcons[i].SoundPlayed)
                        {

                            LastHit = true;
                            totalHit++;
                            if (starpower || starpower2)
                            {
                                score += 100 * combo;
                            }
                            score += 100 * combo;
                            updateComboCount(1);


                            ButtonIcons[i].SoundPlayed = true;
                            Hit.Play(MenuVolume - .2f, 0f, 0f);
                            if (successNum < 25)
                            {
                                successNum++;
                            }
                        }
                        ButtonIcons.RemoveAt(i);
                    }
                    else if (ButtonIcons[i].Pos.Y < 90 + offset)
                    {
                        // A missed icon turns red and is judged once, guarded by SoundPlayed; it
                        // keeps rising until the pass at the top of this method removes it.
                        if (ButtonIcons[i].Color != Color.Green) //make the button red
                        {
                            ButtonIcons[i].Color = Color.Red;
                            if (!ButtonIcons[i].SoundPlayed)
                            {
                                LastHit = false;
                                resetCombo(1);
                                ButtonIcons[i].SoundPlayed = true;
                                Miss.Play(MenuVolume, 0f, 0f);
                                failCount++;
                                if (failCount > 3)
                                {
                                    failCount = 0;
                                }
                                // The meter drops one per miss down to -25; the next miss stops
                                // play, starts all five explosions and stops the music. From 0
                                // with no hits that is the 26th miss.
                                if (successNum > -25)
                                {
                                    successNum--;
                                }
                                else
                                {
                                    //explode bomb in center of screen
                                    Active = false;
                                    //bomb explosion
                                    for (int Bomb = 0; Bomb < BombExplosion.Count(); ++Bomb)
                                    {
                                        BombExplosion[Bomb].Activate();
                                        BombExplosion[Bomb].loop = false;
                                    }

                                    MediaPlayer.Stop();
                                    gameOver = true;
                                    //game is over
                                }
                            }
                        }
                    }
                }

            }
            else
            {
                // Player two's lane follows the same rules with their own combo, meter and totals;
                // star power from either player still doubles the score, and the game over flag is
                // shared.
                for (int i = 0; i < ButtonIcons2.Count; i++)
                {
                    ButtonIcons2[i].Pos.Y = ButtonIcons2[i].Pos.Y - speed;

                    if (ButtonIcons2[i].Pos.Y > 90 + offset && ButtonIcons2[i].Pos.Y < 115 + offset && ButtonIcons2[i].Type == activeState2)//115 bottom, button pressed
                    {
                        //button removed
                        ButtonIcons2[i].Color = Color.Green;
                        if (!ButtonIcons2[i].SoundPlayed)
                        {

                            totalHit2++;
                            if (starpower || starpower2)
                            {
                                score2 += 100 * combo2;
                            }
                            score2 += 100 * combo2;
                            updateComboCount(2);


                            ButtonIcons2[i].SoundPlayed = true;
                            Hit.Play(MenuVolume - .2f, 0f, 0f);
                            if (successNum2 < 25)
                            {
                                successNum2++;
                            }
                            ButtonIcons2.RemoveAt(i);
                        }
                    }
                    else if (ButtonIcons2[i].Pos.Y < 90 + offset)
                    {
                        if (ButtonIcons2[i].Color != Color.Green) //make the button red
                        {
                            ButtonIcons2[i].Color = Color.Red;
                            if (!ButtonIcons2[i].SoundPlayed)
                            {
                                resetCombo(2);
                                ButtonIcons2[i].SoundPlayed = true;
                                Miss.Play(MenuVolume, 0f, 0f);
                                failCount2++;
                                if (failCount2 > 3)
                                {
                                    failCount2 = 0;
                                }
                                if (successNum2 > -25)
                                {
                                    successNum2--;
                                }
                                else
                                {
                                    //explode bomb in center of screen
                                    Active = false;
                                    //bomb explosion
                                    for (int Bomb = 0; Bomb < BombExplosion.Count(); ++Bomb)
                                    {
                                        BombExplosion[Bomb].Activate();
                                        BombExplosion[Bomb].loop = false;
                                    }

                                    MediaPlayer.Stop();
                                    gameOver = true;
                                    //game is over
                                }
                            }
                        }
                    }
                }
            }
        }

    /// <summary>
    /// draws all buttons for the sprites that need visual struction for player button input
    /// </summary>
    /// <param name="xpos"></param>
    /// <param name="ypos"></param>
    /// <param name="xoff"></param>
    /// <param name="zoom"></param>
    /// <param name="ButtonColor"></param>
        public void DrawAllButtons(int xpos, int ypos, int xoff, float zoom, Color ButtonColor)
        {
            // Column order here defines the type numbers: x = xpos + xoff × type for types 0 to
            // 13, which the spawn switches and input mapping must match. For player two, type 13
            // sits at 648 + 32 × 13 = 1064.
            spriteBatch.Draw(LeftTrigger, new Vector2(xpos, ypos), null, ButtonColor, 0f, Vector2.Zero, zoom, SpriteEffects.None, 0);
            spriteBatch.Draw(LeftBumper, new Vector2(xpos + xoff, ypos), null, ButtonColor, 0f, Vector2.Zero, zoom, SpriteEffects.None, 0);
            spriteBatch.Draw(LeftStick, new Vector2(xpos + xoff * 2, ypos), null, ButtonColor, 0f, Vector2.Zero, zoom, SpriteEffects.None, 0);

            spriteBatch.Draw(DPadLeft, new Vector2(xpos + xoff * 3, ypos), null, ButtonColor, 0f, Vector2.Zero, zoom, SpriteEffects.None, 0);
            spriteBatch.Draw(DPadRight, new Vector2(xpos + xoff * 4, ypos), null, ButtonColor, 0f, Vector2.Zero, zoom, SpriteEffects.None, 0);
            spriteBatch.Draw(DPadUp, new Vector2(xpos + xoff * 5, ypos), null, ButtonColor, 0f, Vector2.Zero, zoom, SpriteEffects.None, 0);
            spriteBatch.Draw(DPadDown, new Vector2(xpos + xoff * 6, ypos), null, ButtonColor, 0f, Vector2.Zero, zoom, SpriteEffects.None, 0);

            spriteBatch.Draw(RightStick, new Vector2(xpos + xoff * 7, ypos), null, ButtonColor, 0f, Vector2.Zero, zoom, SpriteEffects.None, 0);
            spriteBatch.Draw(RightBumper, new Vector2(xpos + xoff * 8, ypos), null, ButtonColor, 0f, Vector2.Zero, zoom, SpriteEffects.None, 0);
            spriteBatch.Draw(RightTrigger, new Vector2(xpos + xoff * 9, ypos), null, ButtonColor, 0f, Vector2.Zero, zoom, SpriteEffects.None, 0);

            spriteBatch.Draw(XButton, new Vector2(xpos + xoff * 10, ypos), null, ButtonColor, 0f, Vector2.Zero, zoom, SpriteEffects.None, 0);
            spriteBatch.Draw(YButton, new Vector2(xpos + xoff * 11, ypos), null, ButtonColor, 0f, Vector2.Zero, zoom, SpriteEffects.None, 0);
            spriteBatch.Draw(AButton, new Vector2(xpos + xoff * 12, ypos), null, ButtonColor, 0f, Vector2.Zero, zoom, SpriteEffects.None, 0);
            spriteBatch.Draw(BButton, new Vector2(xpos + xoff * 13, ypos), null, ButtonColor, 0f, Vector2.Zero, zoom, SpriteEffects.None, 0);
        }

        /// <summary>
        /// sets the transition boolean = true, resets necessary tositions to be able to play transistion
        /// </summary>
        public void ActivateTransition()
        {
            // Puts both panels back at their open positions and resets the phase flags; callers
            // must then keep calling DrawTransition each frame until TransitionDone is true again.
            TransitionDone = false;
            Pos1 = new Vector2(-640, 0);
            Pos2 = new Vector2(640, 0);
            CloseTransition = false;
            soundFired2 = false;
            soundFired = false;
            wait = waitCount;
            TransitionFirstRun = true;

        }

        /// <summary>
        /// if transition is true, draw transition using spritebatch (Draws 2 textures and moves them together (to close) or apart(to open))
        /// </summary>
        public void DrawTransition()
        {
            // One transition frame: the doors slide shut 15 pixels per frame (43 frames), stay
            // shut 31 frames, then slide open 43 frames, about 118 frames in all.
            spriteBatch.Begin();
            if (!soundFired2)
            {
                CloseDoor.Play(.6f, 0f, 0f);
                soundFired2 = true;
            }
            if (!CloseTransition)
            {
                // Pos1 stops at x = 5 and Pos2 at -5 after 43 steps; opening returns them to -640
                // and 640.
                if (Pos1.X < 0)
                {
                    Pos1.X += transSpeed;
                    Pos2.X -= transSpeed;
                }
                else
                {
                    if (!soundFired)
                    {
                        DoorClosed.Play(.6f, 0f, 0f);
                        soundFired = true;
                    }
                    wait--;
                    if (wait < 0)
                    {
                        // Switches to the opening half and re-arms both sounds, so the slide sound
                        // plays again as the doors open.
                        CloseTransition = true;
                        wait = waitCount;
                        soundFired = false;
                        soundFired2 = false;

                    }
                }
            }
            else
            {
                if (!soundFired2)
                {
                    CloseDoor.Play(.6f, 0f, 0f);
                    soundFired2 = true;
                }
                if (Pos1.X > -640)
                {
                    Pos1.X -= transSpeed;
                    Pos2.X += transSpeed;
                }
                else
                {
                    // Finished; TransitionDone stays true until the next ActivateTransition.
                    TransitionDone = true;
                    soundFired2 = false;
                }
            }

            spriteBatch.Draw(Transition1, Pos1, Color.White);
            spriteBatch.Draw(Transition2, Pos2, Color.White);
            spriteBatch.End();
        }

        public void BuyScreen(PlayerIndex player)
        {
            // Looks for a profile on this pad that is signed in to Live; with one, the marketplace
            // opens unless the guide is already showing, otherwise the sign-in notice is raised.
            bool Signed = false;
            for (int i = 0; i < SignedInGamer.SignedInGamers.Count; ++i)
            {
                if (SignedInGamer.SignedInGamers[i].PlayerIndex == player)
                {
                    if (SignedInGamer.SignedInGamers[i].IsSignedInToLive)
                    {
                        Signed = true;
                    }
                }
            }
            if (Signed)
            {
                if (!Guide.IsVisible)
                {
                    Guide.ShowMarketplace(player);
                }
            }
            else
            {
                DisplaySignInNotification = true;
            }
        }

        /// <summary>
        /// Update varying difficult speed, speed and frequency of new items based on your game accuracy
        /// </summary>
        public void UpdateVarDif()
        {
            // Worked values: successNum -25 gives speed 1 and freqSeed 51; 0 gives speed 6 and
            // freqSeed 26; 25 gives speed 11 and freqSeed 1.
            int tempInt = (successNum + 25) * 2; //0 - 100
            speed = tempInt / 10 + 1; //1 - 10
            freqSeed = 50 - tempInt / 2 + 1; //50 to 1
        }

        private int BPM(int lev)
        {
            // Lookup from level number to a fixed value; numbers without a case, 3 included, give
            // 0.
            switch (lev)
            {
                case 1:
                    return 45;
                case 2:
                    return 40;
                case 4:
                    return 36;
                case 5:
                    return 25;
                case 6:
                    return 24;
                case 7:
                    return 20;
                case 8:
                    return 18;
                case 9:
                    return 16;
                case 10:
                    return 15;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Choose level loads all content from the selected level
        /// </summary>
        /// <param name="lev"></param>
        public void ChooseLevel(int lev)
        {
            // Runs on the worker thread started by UpdateButtonLayout: starts a transition,
            // restarts the loading animation, drops the previous level's assets and collects, then
            // loads the new level and clears LoadingLevel.
            ActivateTransition();
            LoadingMovie.Activate(new Rectangle(640, 130, LoadingMovie.spriteWidth, LoadingMovie.spriteHeight));

            LoadingLevel = true;

            // ActiveContent is loaded only in this method, after this unload, so it frees the
            // previous level's textures and song.
            ActiveContent.Unload();
            ActiveContent.Unload();
            System.GC.Collect();
            level = lev;
            // Each case sets the scrolling layers, song, info card, levelTime = song seconds × 60,
            // spawn spacing, difficulty and four animation sheets, then rebuilds the pool with
            // frame grids matching each sheet.
            switch (lev)
            {
                case 1: //Earth explosion images
                    BackText = ActiveContent.Load<Texture2D>("Level1BG");
                    BackBackText = ActiveContent.Load<Texture2D>("BackBack1");
                    ActiveSong = ActiveContent.Load<Song>("RobotWantsHug");
                    ButtonInfo = LevelInfo[lev];
                    // A 150-second song gives 9000 frames.
                    levelTime = (int)(ActiveSong.Duration.TotalSeconds * 60);
                    // Level 1 values: a normal spawn gap of 120 frames, a bunch gap of 40, and 2
                    // pixels per frame from UpdateSpeed.
                    freqSeed = 40;
                    Difficulty = 2;                   
                    LEVELTXT1 = ActiveContent.Load<Texture2D>("EarthExplosion1");
                    LEVELTXT2 = ActiveContent.Load<Texture2D>("EarthExplosion2");
                    LEVELTXT3 = ActiveContent.Load<Texture2D>("EarthExplosion3");
                    LEVELTXT4 = ActiveContent.Load<Texture2D>("EarthExplosion4");
                    MovieInstances.Clear();
                    // Twelve instances, three of each sheet, so several copies can play at once.
                    MovieInstances.Add(new MovieInstance(8, 12, LEVELTXT1, true));
                    MovieInstances.Add(new MovieInstance(9, 4, LEVELTXT2, true));
                    MovieInstances.Add(new MovieInstance(9, 4, LEVELTXT3, true));
                    MovieInstances.Add(new MovieInstance(10, 6, LEVELTXT4, true));
                    MovieInstances.Add(new MovieInstance(8, 12, LEVELTXT1, true));
                    MovieInstances.Add(new MovieInstance(9, 4, LEVELTXT2, true));
                    MovieInstances.Add(new MovieInstance(9, 4, LEVELTXT3, true));
                    MovieInstances.Add(new MovieInstance(10, 6, LEVELTXT4, true));
                    MovieInstances.Add(new MovieInstance(8, 12, LEVELTXT1, true));
                    MovieInstances.Add(new MovieInstance(9, 4, LEVELTXT2, true));
                    MovieInstances.Add(new MovieInstance(9, 4, LEVELTXT3, true));
                    MovieInstances.Add(new MovieInstance(10, 6, LEVELTXT4, true));

                    break;
                case 2: //Techno, firework images                   
                    BackText = ActiveContent.Load<Texture2D>("Level2BG");
                    BackBackText = ActiveContent.Load<Texture2D>("BackBack1");
                    ActiveSong = ActiveContent.Load<Song>("TrainingTechno2 (90 bpm)");
                    ButtonInfo = LevelInfo[lev];
                    freqSeed = 35;
                    Difficulty = 3;
                    levelTime = (int)(ActiveSong.Duration.TotalSeconds * 60);
                    LEVELTXT1 = ActiveContent.Load<Texture2D>("FW1");
                    LEVELTXT2 = ActiveContent.Load<Texture2D>("FW2");
                    LEVELTXT3 = ActiveContent.Load<Texture2D>("FW3");
                    LEVELTXT4 = ActiveContent.Load<Texture2D>("FW4");
                    MovieInstances.Clear();
                    MovieInstances.Add(new MovieInstance(9, 4, LEVELTXT1, true));
                    MovieInstances.Add(new MovieInstance(9, 4, LEVELTXT2, true));
                    MovieInstances.Add(new MovieInstance(9, 4, LEVELTXT3, true));
                    MovieInstances.Add(new MovieInstance(9, 4, LEVELTXT4, true));
                    MovieInstances.Add(new MovieInstance(9, 4, LEVELTXT1, true));
                    MovieInstances.Add(new MovieInstance(9, 4, LEVELTXT2, true));
                    MovieInstances.Add(new MovieInstance(9, 4, LEVELTXT3, true));
                    MovieInstances.Add(new MovieInstance(9, 4, LEVELTXT4, true));
                    MovieInstances.Add(new MovieInstance(9, 4, LEVELTXT1, true));
                    MovieInstances.Add(new MovieInstance(9, 4, LEVELTXT2, true));
                    MovieInstances.Add(new MovieInstance(9, 4, LEVELTXT3, true));
                    MovieInstances.Add(new MovieInstance(9, 4, LEVELTXT4, true));

                    break;
                case 3: //Techno, ice explosion images                    
                    BackText = ActiveContent.Load<Texture2D>("Level3BG");
                    BackBackText = ActiveContent.Load<Texture2D>("BackBack1");
                    ActiveSong = ActiveContent.Load<Song>("TrainingTechno3 (100 bpm)");
                    levelTime = (int)(ActiveSong.Duration.TotalSeconds * 60);

                    ButtonInfo = LevelInfo[lev];
                    freqSeed = 30;
                    Difficulty = 5;                    
                    LEVELTXT1 = ActiveContent.Load<Texture2D>("ICE1");
                    LEVELTXT2 = ActiveContent.Load<Texture2D>("ICE2");
                    LEVELTXT3 = ActiveContent.Load<Texture2D>("ICE1");
                    LEVELTXT4 = ActiveContent.Load<Texture2D>("ICE4");
                    MovieInstances.Clear(); 
                    MovieInstances.Add(new MovieInstance(9, 4, LEVELTXT1, true));
                    MovieInstances.Add(new MovieInstance(9, 4, LEVELTXT2, true));
                    MovieInstances.Add(new MovieInstance(9, 4, LEVELTXT3, true));
                    MovieInstances.Add(new MovieInstance(8, 7, LEVELTXT4, true));
                    MovieInstances.Add(new MovieInstance(9, 4, LEVELTXT1, true));
                    MovieInstances.Add(new MovieInstance(9, 4, LEVELTXT2, true));
                    MovieInstances.Add(new MovieInstance(9, 4, LEVELTXT3, true));
                    MovieInstances.Add(new MovieInstance(8, 7, LEVELTXT4, true));
                    MovieInstances.Add(new MovieInstance(9, 4, LEVELTXT1, true));
                    MovieInstances.Add(new MovieInstance(9, 4, LEVELTXT2, true));
                    MovieInstances.Add(new MovieInstance(9, 4, LEVELTXT3, true));
                    MovieInstances.Add(new MovieInstance(8, 7, LEVELTXT4, true));
                    break;
                case 4: //Water Flow with chill music            
                    BackText = ActiveContent.Load<Texture2D>("Level4BG");
                    BackBackText = ActiveContent.Load<Texture2D>("BackBack1");
                    ActiveSong = ActiveContent.Load<Song>("chillaxed poppy song(120)");
                    levelTime = (int)(ActiveSong.Duration.TotalSeconds * 60);

                    ButtonInfo = LevelInfo[lev];
                    freqSeed = 26;
                    Difficulty = 7;
                    LEVELTXT1 = ActiveContent.Load<Texture2D>("Flow1");
                    LEVELTXT2 = ActiveContent.Load<Texture2D>("Flow2");
                    LEVELTXT3 = ActiveContent.Load<Texture2D>("Flow3");
                    LEVELTXT4 = ActiveContent.Load<Texture2D>("Flow4");
                    MovieInstances.Clear();
                    MovieInstances.Add(new MovieInstance(8, 6, LEVELTXT1, true));
                    MovieInstances.Add(new MovieInstance(8, 6, LEVELTXT2, true));
                    MovieInstances.Add(new MovieInstance(8, 6, LEVELTXT3, true));
                    MovieInstances.Add(new MovieInstance(8, 6, LEVELTXT4, true));
                    MovieInstances.Add(new MovieInstance(8, 6, LEVELTXT1, true));
                    MovieInstances.Add(new MovieInstance(8, 6, LEVELTXT2, true));
                    MovieInstances.Add(new MovieInstance(8, 6, LEVELTXT3, true));
                    MovieInstances.Add(new MovieInstance(8, 6, LEVELTXT4, true));
                    MovieInstances.Add(new MovieInstance(8, 6, LEVELTXT1, true));
                    MovieInstances.Add(new MovieInstance(8, 6, LEVELTXT2, true));
                    MovieInstances.Add(new MovieInstance(8, 6, LEVELTXT3, true));
                    MovieInstances.Add(new MovieInstance(8, 6, LEVELTXT4, true));
                    break;
                case 5: //Earth Planet
                    BackText = ActiveContent.Load<Texture2D>("Level5BG");
                    // Level 5 uses its one background texture for both layers.
                    BackBackText = BackText;
                    ActiveSong = ActiveContent.Load<Song>("Emriff");
                    levelTime = (int)(ActiveSong.Duration.TotalSeconds * 60);
                    ButtonInfo = LevelInfo[lev];
                    freqSeed = 25;
                    Difficulty = 9;
                    LEVELTXT3 = ActiveContent.Load<Texture2D>("ET3");
                    LEVELTXT4 = ActiveContent.Load<Texture2D>("ET4");
                    LEVELTXT1 = ActiveContent.Load<Texture2D>("ET1");
                    LEVELTXT2 = ActiveContent.Load<Texture2D>("ET2");
                    MovieInstances.Clear();
                    MovieInstances.Add(new MovieInstance(8, 6, LEVELTXT1, true));
                    MovieInstances.Add(new MovieInstance(8, 8, LEVELTXT2, true));
                    MovieInstances.Add(new MovieInstance(8, 8, LEVELTXT3, true));
                    MovieInstances.Add(new MovieInstance(9, 4, LEVELTXT4, true));
                    MovieInstances.Add(new MovieInstance(8, 6, LEVELTXT1, true));
                    MovieInstances.Add(new MovieInstance(8, 8, LEVELTXT2, true));
                    MovieInstances.Add(new MovieInstance(8, 8, LEVELTXT3, true));
                    MovieInstances.Add(new MovieInstance(9, 4, LEVELTXT4, true));
                    MovieInstances.Add(new MovieInstance(8, 6, LEVELTXT1, true));
                    MovieInstances.Add(new MovieInstance(8, 8, LEVELTXT2, true));
                    MovieInstances.Add(new MovieInstance(8, 8, LEVELTXT3, true));
                    MovieInstances.Add(new MovieInstance(9, 4, LEVELTXT4, true));
                    break;
                case 6: //Techno Arcade 150 bpm Red Flower Explosion
                    BackText = ActiveContent.Load<Texture2D>("Level6BG");
                    BackBackText = ActiveContent.Load<Texture2D>("BackBack1");
                    ActiveSong = ActiveContent.Load<Song>("TrainingTechno6 (150 bpm)");
                    levelTime = (int)(ActiveSong.Duration.TotalSeconds * 60);
                    ButtonInfo = LevelInfo[lev];
                    freqSeed = 23;
                    Difficulty = 10;
                    LEVELTXT1 = ActiveContent.Load<Texture2D>("Dot2");
                    LEVELTXT2 = ActiveContent.Load<Texture2D>("Dot2");
                    LEVELTXT3 = ActiveContent.Load<Texture2D>("Dot3");
                    LEVELTXT4 = ActiveContent.Load<Texture2D>("Dot4");
                    MovieInstances.Clear();
                    MovieInstances.Add(new MovieInstance(8, 6, LEVELTXT1, true));
                    MovieInstances.Add(new MovieInstance(8, 6, LEVELTXT2, true));
                    MovieInstances.Add(new MovieInstance(8, 6, LEVELTXT3, true));
                    MovieInstances.Add(new MovieInstance(8, 6, LEVELTXT4, true));
                    MovieInstances.Add(new MovieInstance(8, 6, LEVELTXT1, true));
                    MovieInstances.Add(new MovieInstance(8, 6, LEVELTXT2, true));
                    MovieInstances.Add(new MovieInstance(8, 6, LEVELTXT3, true));
                    MovieInstances.Add(new MovieInstance(8, 6, LEVELTXT4, true));
                    MovieInstances.Add(new MovieInstance(8, 6, LEVELTXT1, true));
                    MovieInstances.Add(new MovieInstance(8, 6, LEVELTXT2, true));
                    MovieInstances.Add(new MovieInstance(8, 6, LEVELTXT3, true));
                    MovieInstances.Add(new MovieInstance(8, 6, LEVELTXT4, true));
                    break;
                case 7: //Arcade 180 Techno Flames, Fires and Flickering
                    BackText = ActiveContent.Load<Texture2D>("Level7BG");
                    BackBackText = ActiveContent.Load<Texture2D>("BackBack1");
                    ActiveSong = ActiveContent.Load<Song>("TrainingTechno7 (180 bpm)");
                    levelTime = (int)(ActiveSong.Duration.TotalSeconds * 60);
                    ButtonInfo = LevelInfo[lev];
                    Difficulty = 11;
                    freqSeed = 21;
                    LEVELTXT1 = ActiveContent.Load<Texture2D>("Fire1");
                    LEVELTXT2 = ActiveContent.Load<Texture2D>("Fire2");
                    LEVELTXT3 = ActiveContent.Load<Texture2D>("Fire3");
                    LEVELTXT4 = ActiveContent.Load<Texture2D>("Fire4");
                    MovieInstances.Clear();
                    MovieInstances.Add(new MovieInstance(8, 6, LEVELTXT1, true));
                    MovieInstances.Add(new MovieInstance(8, 6, LEVELTXT2, true));
                    MovieInstances.Add(new MovieInstance(8, 6, LEVELTXT3, true));
                    MovieInstances.Add(new MovieInstance(8, 6, LEVELTXT4, true));
                    MovieInstances.Add(new MovieInstance(8, 6, LEVELTXT1, true));
                    MovieInstances.Add(new MovieInstance(8, 6, LEVELTXT2, true));
                    MovieInstances.Add(new MovieInstance(8, 6, LEVELTXT3, true));
                    MovieInstances.Add(new MovieInstance(8, 6, LEVELTXT4, true));
                    MovieInstances.Add(new MovieInstance(8, 6, LEVELTXT1, true));
                    MovieInstances.Add(new MovieInstance(8, 6, LEVELTXT2, true));
                    MovieInstances.Add(new MovieInstance(8, 6, LEVELTXT3, true));
                    MovieInstances.Add(new MovieInstance(8, 6, LEVELTXT4, true));
                    break;
                case 8: //Arcade 200 Room Mystery/Mind Trip
                    BackText = ActiveContent.Load<Texture2D>("Level8BG");
                    BackBackText = ActiveContent.Load<Texture2D>("BackBack1");
                    ActiveSong = ActiveContent.Load<Song>("TrainingTechno8 (200 bpm)");
                    levelTime = (int)(ActiveSong.Duration.TotalSeconds * 60);
                    ButtonInfo = LevelInfo[lev];
                    Difficulty = 12;
                    freqSeed = 19;
                    LEVELTXT4 = ActiveContent.Load<Texture2D>("Trip2");
                    LEVELTXT2 = ActiveContent.Load<Texture2D>("Trip1");
                    LEVELTXT3 = ActiveContent.Load<Texture2D>("Trip2");
                    LEVELTXT1 = ActiveContent.Load<Texture2D>("Trip3");
                    MovieInstances.Clear();
                    MovieInstances.Add(new MovieInstance(8, 6, LEVELTXT1, true));
                    MovieInstances.Add(new MovieInstance(8, 6, LEVELTXT2, true));
                    MovieInstances.Add(new MovieInstance(8, 6, LEVELTXT3, true));
                    MovieInstances.Add(new MovieInstance(8, 6, LEVELTXT4, true));
                    MovieInstances.Add(new MovieInstance(8, 6, LEVELTXT1, true));
                    MovieInstances.Add(new MovieInstance(8, 6, LEVELTXT2, true));
                    MovieInstances.Add(new MovieInstance(8, 6, LEVELTXT3, true));
                    MovieInstances.Add(new MovieInstance(8, 6, LEVELTXT4, true));
                    MovieInstances.Add(new MovieInstance(8, 6, LEVELTXT1, true));
                    MovieInstances.Add(new MovieInstance(8, 6, LEVELTXT2, true));
                    MovieInstances.Add(new MovieInstance(8, 6, LEVELTXT3, true));
                    MovieInstances.Add(new MovieInstance(8, 6, LEVELTXT4, true));                    
                    break;
                case 9: //Arcade 220 Orange Whirl Storm
                    BackBackText = ActiveContent.Load<Texture2D>("BackBack1");
                    BackText = ActiveContent.Load<Texture2D>("Level9BG");
                    ActiveSong = ActiveContent.Load<Song>("UberTechnoHDRemix");
                    levelTime = (int)(ActiveSong.Duration.TotalSeconds * 60);
                    ButtonInfo = LevelInfo[lev];
                    Difficulty = 14;
                    freqSeed = 17;
                    LEVELTXT1 = ActiveContent.Load<Texture2D>("Whirl1");
                    LEVELTXT2 = ActiveContent.Load<Texture2D>("Whirl2");
                    LEVELTXT3 = ActiveContent.Load<Texture2D>("Whirl3");
                    LEVELTXT4 = ActiveContent.Load<Texture2D>("Whirl4");
                    MovieInstances.Clear();
                    MovieInstances.Add(new MovieInstance(8, 6, LEVELTXT1, true));
                    MovieInstances.Add(new MovieInstance(10, 8, LEVELTXT2, true));
                    MovieInstances.Add(new MovieInstance(8, 6, LEVELTXT3, true));
                    MovieInstances.Add(new MovieInstance(8, 6, LEVELTXT4, true));
                    MovieInstances.Add(new MovieInstance(8, 6, LEVELTXT1, true));
                    MovieInstances.Add(new MovieInstance(10, 8, LEVELTXT2, true));
                    MovieInstances.Add(new MovieInstance(8, 6, LEVELTXT3, true));
                    MovieInstances.Add(new MovieInstance(8, 6, LEVELTXT4, true));
                    MovieInstances.Add(new MovieInstance(8, 6, LEVELTXT1, true));
                    MovieInstances.Add(new MovieInstance(10, 8, LEVELTXT2, true));
                    MovieInstances.Add(new MovieInstance(8, 6, LEVELTXT3, true));
                    MovieInstances.Add(new MovieInstance(8, 6, LEVELTXT4, true));
                   
                    break;
                case 10: //Arcade 240 Techno Time Phaze
                   BackText = ActiveContent.Load<Texture2D>("Level10BG");
                    BackBackText = ActiveContent.Load<Texture2D>("BackBack1");
                    ActiveSong = ActiveContent.Load<Song>("TrainingTechno10 (240 bpm)");
                    levelTime = (int)(ActiveSong.Duration.TotalSeconds * 60);
                    ButtonInfo = LevelInfo[lev];
                    Difficulty = 15;
                    // Level 10 values: a normal gap of 45 frames, a bunch gap of 15, and 8 pixels
                    // per frame from UpdateSpeed.
                    freqSeed = 15;
                    LEVELTXT1 = ActiveContent.Load<Texture2D>("Tim1");
                    LEVELTXT2 = ActiveContent.Load<Texture2D>("Tim2");
                    LEVELTXT3 = ActiveContent.Load<Texture2D>("Tim3");
                    LEVELTXT4 = ActiveContent.Load<Texture2D>("Tim4");
                    MovieInstances.Clear();
                    MovieInstances.Add(new MovieInstance(8, 6, LEVELTXT1, true));
                    MovieInstances.Add(new MovieInstance(6, 8, LEVELTXT2, true));
                    MovieInstances.Add(new MovieInstance(6, 8, LEVELTXT3, true));
                    MovieInstances.Add(new MovieInstance(6, 8, LEVELTXT4, true));
                    MovieInstances.Add(new MovieInstance(8, 6, LEVELTXT1, true));
                    MovieInstances.Add(new MovieInstance(6, 8, LEVELTXT2, true));
                    MovieInstances.Add(new MovieInstance(6, 8, LEVELTXT3, true));
                    MovieInstances.Add(new MovieInstance(6, 8, LEVELTXT4, true));
                    MovieInstances.Add(new MovieInstance(8, 6, LEVELTXT1, true));
                    MovieInstances.Add(new MovieInstance(6, 8, LEVELTXT2, true));
                    MovieInstances.Add(new MovieInstance(6, 8, LEVELTXT3, true));
                    MovieInstances.Add(new MovieInstance(6, 8, LEVELTXT4, true));                    
                    break;
            }
            
            
            // Cleared before the second transition so the level and its info card appear once the
            // doors reopen.
            LoadingLevel = false;
            ActivateTransition();
        }
    #endregion
    }   
}
