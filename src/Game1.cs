/*
 * Holds the fields and start-up code for the XNA game class, which is declared partial and so
 * continues in other files. The constructor creates the graphics device manager, requests a
 * 1280×720 back buffer, points the content manager at "Content", and registers the bloom and
 * gamer-services components. XNA then calls Initialize. It picks a random splash value from 1 to
 * 3, aims both gravity sources downward and builds the five-button menu from content textures. It
 * centres the camera with zoom 0 and finishes with base.Initialize. All entity lists, the camera,
 * the two high-score tables and the video player are created by field initializers, so they exist
 * as empty objects before the constructor body runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using EasyStorage;
using System.Threading;
using System.Xml.Serialization;

namespace Torvora
{
    public partial class Game1 : Game
    {
        #region Fields

        const int arraySize = 256;
        #region HighScores
        /// <summary>
        /// Both tables are built with the argument 10, the same count as the ten labels in rank, so
        /// one table row lines up with each "#1" to "#10" label.
        /// </summary>
        private HighScoreData entries = new HighScoreData(10);
        private HighScoreData entries1 = new HighScoreData(10);

        private bool scoresaved;
        private bool scoreloaded;
        /// <summary>
        /// These names are copied from Global when the object is created, and readonly keeps them
        /// fixed for the life of the game.
        /// </summary>
        public readonly string HighScoresFilename = Global.fileName_options;
        public readonly string HighScoresFilename1 = Global.fileName_options1;
        public readonly string HighScoresContainer = Global.containerName;

        /// <summary>
        /// Used as the player name until something else assigns it.
        /// </summary>
        private string playerName = "Guest";

        /// <summary>
        /// Neither the constructor nor Initialize assigns this, so it stays null until it is set
        /// elsewhere.
        /// </summary>
        IAsyncSaveDevice saveDevice;
#endregion
        /// <summary>
        /// Both start at 1 rather than 0, so the initial value and the stored previous value
        /// already match.
        /// </summary>
        int xScore = 1;
        int oldxScore = 1;
        private float titleschange;
        bool changeon = false;
        int howtoran;
        int staralpharan;
        int oldscore;
        int playerScore;
        int scoreadd;
        int pollencount = 0;
        private int pollsfxclock;
        private bool pollsfxon = false;
        bool wavesOn = true;
        float jscaleUp = 1;
        float boost = 5.0f;
        float boostpowerup = 1f;

        /// <summary>
        /// /OPTIONS START
        /// </summary>
        private int mysfx = 100;
        private int myVolume = 100;
        private float bgtimer = 1f;
        bool borders = true;
        float newAngle;
        public Vector2 m_position;
        float bullrotation;
        float wavesran;
        float ffcolorran;
        Color ffcolor;
        SoundEffect swipe;
        /// <summary>
        /// Created here with default settings. Initialize then sets its position to the screen
        /// centre and its zoom to 0.
        /// </summary>
        private Camera2d cam = new Camera2d();
        int lives = 1;
        public int bombcount = 5;
        public int weapon = 1;
        #region Star Declarations
        /// <summary>
        /// Every entity list below starts empty when the object is created, so code can iterate or
        /// add to it before any content is loaded.
        /// </summary>
        List<Star> stars = new List<Star>();
        List<Shock> shocks = new List<Shock>();
        #endregion
        #region Bullet Declarations
        List<Bullet> bullets = new List<Bullet>();
        List<BadBullet> badbullets = new List<BadBullet>();
        List<Boss> bosss = new List<Boss>();
        List<Bosshit> bosshits = new List<Bosshit>();
        #endregion
        #region Bug Declarations
        List<Wasp> wasps = new List<Wasp>();
        List<Ant> ants = new List<Ant>();
        List<Fly> flys = new List<Fly>();
        List<BabyFly> babyflys = new List<BabyFly>();
        public List<Light> lights = new List<Light>();
        List<Worm> worms = new List<Worm>();
        List<Guard> guards = new List<Guard>();
        List<Turret> turrets = new List<Turret>();
        List<Baby> babys = new List<Baby>();
        List<Snake> snakes = new List<Snake>();
        List<Deuce> deuces = new List<Deuce>();
        List<White> whites = new List<White>();
        List<Points> points = new List<Points>();
        #region Bug Images

        #endregion

        #endregion

        float bulletRate = 0.15f;
        
        float textmove = 2000;

        Texture2D m_texture;
        bool jump = false;

        float shieldclock;
        int shield;
        public float shieldtime;

        float opbgstretch;

        float transYa = -450;
        float transYb = 450;
        float opsbgmove = 0f;
        float opsbgup;

        float uchoose = 1;

        /// <summary>
        /// colorIndex starts at 0 and nextColorIndex at 1. The blend therefore begins at
        /// LightYellow, element 0, which matches the initial changeColor, and moves toward Yellow,
        /// element 1. With three entries, the valid indices are 0 to 2.
        /// </summary>
        readonly Color[] changingColors = new Color[] { Color.LightYellow, Color.Yellow, Color.Orange };
        Color changeColor = Color.LightYellow;
        Color blendedColor;
        Color prevblendedColor;
        float colorChangeTimer;
        int colorIndex;
        int prevColorIndex;

        int gift = 3;

        int nextColorIndex = 1;
        /// <summary>
        /// The alpha starts at 1 and sits alongside a step of 3 and a delay of 0.035 seconds. At
        /// one step per delay, a climb from 1 to 255 would take about 85 steps, roughly 3 seconds.
        /// </summary>
        int mAlphaValue = 1;
        int mFadeIncrement = 3;
        double mFadeDelay = .035;

        RenderTarget2D screenshot;
        int ssclock;
        bool savescreen;

        Video logo; bool vidbool = false;
        bool a8 = false; int a8clock = 0;

        /// <summary>
        /// Initialize draws from this generator for the splash choice. randomcolor is a separate
        /// instance.
        /// </summary>
        Random random = new Random();
        Random randomcolor = new Random();

        Texture2D fvhud, fvon, fvhudsemi, fvhudquar;
        #region PowerUp Declarations
        Texture2D PowerupImage, PowerupImage1, PowerupImage2, PowerupImage3, PowerupImage4, PowerupImage5, PowerupImage6, upshine;
        bool highscoresOn;
        Texture2D overlay, thrust;
        bool powerupOn;
        bool babe;
        /// <summary>
        /// Starts empty; a separate field, powerupOn, is declared next to it.
        /// </summary>
        List<Powerup> powerups = new List<Powerup>();
        int whichpower, oldwhichpower;
        #endregion

        #region Bomb
        Texture2D bomb, bombImage;
        float bombscale, bombtime = 0;
        public bool bombOn = false;
        Vector2 bombposition = new Vector2(0, 0);
        #endregion
        #region Pollen
        List<Pollen> pollens = new List<Pollen>();
        #endregion
        #region 기타


        int bloomint = 7;
        float duration1 = 15f;
        int leveltype = 1;

        float Timer2;

        #endregion

        #region rotation 

        float blockRotation;

        #endregion
        #region Sound/Music

        #endregion
        #region Armageddon
        /// <summary>
        /// Each particle engine list in these regions has its own texture list beside it, for
        /// example texturesbull with particleEngine1s and textures with particleEngine2s.
        /// </summary>
        List<Texture2D> texturesbull = new List<Texture2D>();
        List<ParticleEngine1> particleEngine1s = new List<ParticleEngine1>();
        #endregion
        #region bal=vegas
        bool bullbounce = false;
        float bullclock = 0;
        float bulltime = 0;
        float babeclock = 0;
        float babetime = 0;
        #endregion
        #region babe
        bool death = false;
        int bloomtimer; bool bloombool = false;
        Color colorblink; int colorblinkran = 0;
        float spacemove = 0;
        List<Texture2D> textures = new List<Texture2D>();
        List<ParticleEngine2> particleEngine2s = new List<ParticleEngine2>();
        #endregion
        #region KingKong
        float Timer;
        float Timer1;
        float badazz = 0f;
        List<Texture2D> textures2 = new List<Texture2D>();
        List<Texture2D> textures20 = new List<Texture2D>();
        List<ParticleEngine3> particleEngine3s = new List<ParticleEngine3>();
        #endregion
        #region 릴리스
        float enemyrandom;
        float bombkill = 0f;
        #endregion

        #region CrazyWorm
        float sinewave = 0;
        float angle = 0;
        int checkone = 0;
        float wormRotation;
        Vector2 worms0;
        Vector2 worms1;
        #endregion

        #region Shield
        Texture2D shieldtex;
        public bool localshield = false;
        float localshieldtime;
        float localshieldclock;
        #endregion

        #region Guard
        float guardmove;
        Texture2D guardlight;
        #endregion

        #region EndGame
        float end =0;
        Texture2D theend;
        List<Texture2D> texturesEnd = new List<Texture2D>();
        #endregion

        #region OPTIONS
        bool musicbool;
        bool sfxbool;
        #endregion

        #region Shiny Logo

        List<Texture2D> textures10 = new List<Texture2D>();
        List<ParticleEngine10> particleEngine10s = new List<ParticleEngine10>();
        float logoscale;

        #endregion

        #region cam pos
        bool playerOn = false;

        private bool pfreeze = false;
        #endregion

        #region cam rotate

        List<Texture2D> textures3 = new List<Texture2D>();

        #endregion
        /// <summary>
        /// A TimeSpan field, which starts at zero until something assigns it.
        /// </summary>
        TimeSpan totaltime;
        #region effects

        #region multiple waves
        /// <summary>
        /// (0.5, 0.5) is the midpoint when coordinates run from 0 to 1. It is kept next to the
        /// effect parameters that feed the wave shader.
        /// </summary>
        Vector2 centerCoord = new Vector2(0.5f, 0.5f);
        /// <summary>
        /// Starts at π, stored as a float.
        /// </summary>
        float wave = (float)System.Math.PI;
        /// <summary>
        /// These are null until they are looked up from a loaded effect. Neither the constructor
        /// nor Initialize sets them.
        /// </summary>
        EffectParameter waveParam;
        EffectParameter distortionParam;
        EffectParameter centerCoordParam;
        #endregion
        #endregion

        int killz, bulletz;

        

        Texture2D howto, info, buttglow;
        Texture2D gameover, gameover1;

        Texture2D bgscroll;
        Texture2D TransA, TransB, TransDot, Dot;
        Texture2D musicbutt, menudrop, sfxbutt, exitbutt, scorebutt, 
            startbutt, resbutt,resbuttfade;
        Texture2D buy; bool addbuy;
        
        Texture2D retro, twodfps,
            uch1, uch2, uch3, uch4, exmode, optionsbgshine, glow, glowV, optionsshade, guard1, guard2;

        Texture2D died, deathtri;
        Texture2D waterfallTexture;

        bool Additive;
        bool HiRange;
        bool flip = false;
        float gifttimer;

        float waspmusic;

        float transtime, ttime;
        int transOn;

        #region Bools
        
        bool waspHit;
        bool antHit;
        bool snakeHit;
        bool flyhit;
        bool babyflyhit;
        bool deucehit;
        bool bossHit;
        bool bosshitHit;
        #endregion

        float distortion; float divisor;

        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;

        SpriteFont sFont;
        SpriteFont mFont;
        SpriteFont menuFont;
        

        float ffRotation = 0f;
        Vector2 oldPosition;
        Vector2 oldPositionSq;
       
        /// <summary>
        /// Keeping both a current and a last state lets a single press be told apart from a held
        /// key or button, by comparing the two.
        /// </summary>
        KeyboardState currentKeyboardState;
        GamePadState currentGamePadState;

        KeyboardState lastKeyboardState;
        GamePadState lastGamePadState;
        GamePadState oldState;

        /// <summary>
        /// Defaults to the first controller.
        /// </summary>
        PlayerIndex CurrentPlayer = PlayerIndex.One;

        double deltaFrame;
        int newlives;
        bool loadon;
        bool goa;

        /// <summary>
        /// These enum fields hold their type's default, zero-valued member until code assigns a
        /// state.
        /// </summary>
        GameState currentGameState;
        InGameState gstate;
        MenuState mstate;
        InMenuState ostate;

        #region Song Declaration
        /// <summary>
        /// Both songs are null until they are loaded from content.
        /// </summary>
        Song title, game;
        bool playingsong=false;
        int mainmusic;
        #endregion
        #region menu

        /// <summary>
        /// Built in Initialize, not here, because its items need textures from the content manager.
        /// </summary>
        menu m;
        bool menuUp, menuDown;
        bool fps = false;
        public bool freeze=false;

        Texture2D arrowu, arrowd, butb;

        #endregion

        #region Highscores
        Texture2D hiclock,hisurv,hitable, demo, force,vegas,b1,b2,b3,bb1;

        /// <summary>
        /// Ten rank labels. letters and letters1 also have exactly ten entries each, padded with
        /// single spaces, so one index can serve all three arrays.
        /// </summary>
        string[] rank = new string[] { "#1", "#2", "#3", "#4", "#5", "#6", "#7", "#8", "#9","#10" };
        string[] letters1 = new string[] { "H", "I", "S", "C", "O", "R", "E", "S", " ", " " };
        string[] letters = new string[] { "Q", "U", "I", "L", "B", "E", "X", " ", " ", " " };
        #endregion
        #region Credits
        /// <summary>
        /// Each string is one line of credits text. The first entry is the heading.
        /// </summary>
        string[] text = new string[] {"THANKS & CREDITS:",
        "GAME ENGINE: Zenvero Application Construction Engine (R.A.C.E.)",
        "MUSIC by Nightloop Audio - Title Track: 'Interstella lovin'.   Game Music: 'FireFly Vegas Theme'.",
        "SOUND EFFECTS - Freesound.org: Creative Commons Attributions",
        "bass-giant-phat-kick.wav by sfxuser01",
        "LowWahDrop.wav by sfxuser02",
        "BD_Dirt.wav by sfxuser03",
        "thumpwave.wav by sfxuser04",
        "Fanfare 1.wav by sfxuser05",
        "60.wav by sfxuser06",
        "Rhino-04.wav by sfxuser07",
        "Blast.wav by sfxuser08",
        "btn107.wav by sfxuser09",
        "CinematicBoomNorm.wav by sfxuser10",
        "zoup.wav by sfxuser11",
        "distorted-reverbed-kick-1.wav by sfxuser12",
        "BassBlast.wav by sfxuser13",
        "sf3-sfx-menu-select.wav by sfxuser14",
        "sf3-sfx-menu-validate.wav by sfxuser14",
        "sf3-sfx-menu-back-L.wav by sfxuser14",
        "6505 granulated.wav by sfxuser15",
        "weapAppear.wav by sfxuser16",
        "Bounce kick 10.wav by sfxuser17",
        "ContinuousSpark.wav by sfxuser18",
        "low whoosh 5.wav by sfxuser19",
        "ExplosionBombBlastAmbient6.wav by sfxuser20",
        "sfxsource-com-free-police-siren-sound-effect.mp3 by sfxsource-com",
        "power-up.wav by sfxuser21",
        "20060308-police-siren.wav by sfxuser22",
        "alarm003.wav by sfxuser23",
        "lasergun.wav by sfxuser24",
        "submachinegun.wav by sfxuser25",
        "KeyPickup.wav by sfxuser26",
        "bitline4A.wav by sfxuser27",
        "jillys sonar.wav by sfxuser28",
        "subbasesoft.wav by sfxuser29",
        "LOGO INTRO - sfxuser30 (Edited from original)",
        "EasyStorage by Sam Porter",
        "This software is for use as-is. The user bears the risk of using it. ZenveRo Ltd provides no express warranties, guarantees or conditions."
        };
        /// <summary>
        /// Ten slots each, starting at 0 and false, one per index in the ten-entry arrays above.
        /// </summary>
        int[] bounce = new int[10];
        bool[] bounceBool = new bool[10];
        /// <summary>
        /// The two scrollers start far off the 1280-pixel-wide screen on opposite sides, at +10000
        /// and −3000.
        /// </summary>
        float scroller = 10000f;
        float scroller2 = -3000f;
        bool forceOn = true;

        #endregion
        #region Info
        Vector2 textPosition = new Vector2(440, 50);
        SoundEffect spawn; bool trumpets = false;
        bool menubool = true;
#endregion 
        #region grav
        bool shake = true;
        public GravitySource m_grav;
        public GravitySource m_grav1;
        Vector2 Sourcepos;
#endregion

       #region 텍스쳐

        #region Image Declarations
        Texture2D Bar;
        Texture2D SquareImage;
        Texture2D BadBulletImage;
        Texture2D BulletImage;
        Texture2D WaspImage;
        Texture2D AntImage;
        Texture2D WormImage;
        Texture2D FlyImage;
        Texture2D babyFlyImage;

        Texture2D GuardImage;
        Texture2D BabyImage;
        Texture2D LightImage;
        Texture2D SnakeImage;
        Texture2D DeuceImage;
        Texture2D WhiteImage;
        Texture2D WhiteImage1;
        Texture2D WhiteImage2;
        Texture2D ShockImage;
        Texture2D TurretImage;
        Texture2D PointImage;
        Texture2D StarImage;
        Texture2D PollenImage;
        Texture2D BossImage;
        Texture2D BosshitImage;
        #endregion
        Texture2D hudclock, hudhiscore, hudscore,
            hudmulti, hudbomb, hudlives;
        Texture2D rain, star;
        Texture2D menubg, optionsbg, opsline, start, firefly, spark;

        #endregion

        #region Effect Declaration
        Effect refractionEffect;

        BloomComponent bloom;
        Effect rippleEffect;
        #endregion
        #region Sound Declaration
        float elapsed1;
        int splash;
        SoundEffect sfxstartit;bool sfxendbool = false;
        SoundEffect sfxendit;
        SoundEffect sfxmenu, sfxmenusel, sfxmenudel;
        SoundEffect sfxshoot;
        SoundEffect sfxnew, sfxthr, sfxbabe, sfxb1, sfxb2, sfxb3, sfxb4, sfxbh, sfxbhon, sfxbhmo, sfxbhcr, sfxexplo, sfxworm, sfxover, sfxpollen, sfxbhhit, sfxwobble, sfxwhoop, sfxpopo,wasphit,die, sfxdeath, sfxreborn, sfxtrump, blast, sfxgiftup, sfxpowerup, sfxguardpo, sfxlightbull;
        SoundEffect sfxspawn, sfxmulti, sfxantin, sfxwaspin, sfxwhitein, sfxdeucein, sfxbossin, sfxguardin, sfxsnakein, sfxflyin;
        #endregion

        #region Particle System
       
        ParticleEngine particleEngine;
        ParticleEngine1 particleEngine1;
        ParticleEngine2 particleEngine2;
        ParticleEngine3 particleEngine3;
        ParticleEngine10 particleEngine10;
        ParticleEngineBull particleEngineBull;
        #endregion

        #region Vids

        /// <summary>
        /// Created by a field initializer, so it exists before any video is loaded into logo.
        /// </summary>
        VideoPlayer videoPlayer = new VideoPlayer();

	    #endregion	

       
        bool resetall = false;

        /// <summary>
        /// The setter swaps in the caller's list reference without copying it. Afterwards, changes
        /// made through either reference show up in both.
        /// </summary>
        public List<Light> Lights
        {
            get { return lights; }
            set { lights = value; }
        }

        Splash splash_screen;
        /// <summary>
        /// Every property from here down reads and writes its backing field directly, with no range
        /// or null checks. For example, a negative Lives or Bombcount value is stored as given.
        /// </summary>
        public bool Freeze
        {
            get { return freeze; }
            set { freeze = value; }
        }

        public int Lives
        {
            get { return lives; }
            set { lives = value; }
        }
        public int Weapon
        {
            get { return weapon; }
            set { weapon = value; }
        }
        public int Bombcount
        {
            get { return bombcount; }
            set { bombcount = value; }
        }

        public bool Localshield
        {
            get { return localshield; }
            set { localshield = value; }
        }

        #endregion

        #region xnb file load
        /// <summary>
        /// The GraphicsDeviceManager must be created in the constructor so that the device exists
        /// by the time Initialize runs. The preferred width and height are set before the device is
        /// made, so they take effect when it is created.
        /// </summary>
        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            // This has to be set before any Content.Load call. Initialize loads the menu button
            // textures through this manager.
            Content.RootDirectory = "Content";

            // The bloom component is built with a reference to this game and registered below.
            // Once in Components, the game drives its update and draw along with its own.
            bloom = new BloomComponent(this);
            
            this.graphics.PreferredBackBufferWidth = 1280;
            this.graphics.PreferredBackBufferHeight = 720;
          

            #region components
            // Components added here are initialized when base.Initialize runs at the end of
            // Initialize.
            Components.Add(bloom);

            // Registering GamerServicesComponent makes the GamerServices APIs usable.
            this.Components.Add(new Microsoft.Xna.Framework.GamerServices.GamerServicesComponent(this));
            #endregion
        }
        #endregion

        /// <summary>
        /// Runs once after the constructor. It loads textures through Content and ends with
        /// base.Initialize, which initializes the registered components and then calls LoadContent.
        /// </summary>
        protected override void Initialize()
        {
            // MediaPlayer.Volume ranges from 0 to 1, so this sets music to full volume.
            MediaPlayer.Volume = 1;

            // Random.Next excludes its upper bound, so splash is 1, 2 or 3.
            splash = random.Next(1, 4);
            
            // Each gravity source is created and then reset to point down. Both fields are public,
            // so code outside this class can read them once this method has run.
            m_grav = new GravitySource();
            m_grav.ResetToDirection(Direction.Down);

            m_grav1 = new GravitySource();
            m_grav1.ResetToDirection(Direction.Down);

            splash_screen = new Splash(graphics);
            // Items are drawn with a translucent white (alpha 150) in one state and opaque white
            // (alpha 255) in the other.
            m = new menu(new Color(255, 255, 255, 150), new Color(255, 255, 255, 255));
            // The five buttons sit on one row at y = 430, spaced 110 pixels apart from x = 370 to
            // x = 810. Their order here sets their index in the menu, with start first and exit
            // last.
            m.addMenuItem(Content.Load<Texture2D>("startbutt"), new Vector2(370,430));
            m.addMenuItem(Content.Load<Texture2D>("scorebutt"), new Vector2(480, 430));
            m.addMenuItem(Content.Load<Texture2D>("musicbutt"), new Vector2(590, 430));
            m.addMenuItem(Content.Load<Texture2D>("sfxbutt"), new Vector2(700, 430));
            m.addMenuItem(Content.Load<Texture2D>("exitbutt"), new Vector2(810, 430));
            // (640, 360) is half of the 1280×720 back buffer, so the camera starts centred on the
            // screen.
            cam.Pos = new Vector2(640, 360);
            cam.Zoom = 0f;
            
            // Called last, so the menu, gravity sources and camera already exist when components
            // initialize and LoadContent runs.
            base.Initialize();
        }
    }
}
