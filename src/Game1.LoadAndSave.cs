/*
 * Loads every texture, sound, font, effect and song into Game1 fields at startup, builds the
 * particle engines, and keeps the high-score tables on a storage device. PromptMe registers a
 * shared save device; once one is selected and ready, CreateScores writes default tables for any
 * table file that is missing. SaveHighScore and SaveHighScore1 each load one table, insert the
 * player's result and write it back through SaveHighScores. The static save and load methods reach
 * storage only through Global.SaveDevice, so they do nothing useful until a device has been
 * selected.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;
using System.Timers;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Content;
using EasyStorage;
using System.IO;
using System.Xml.Serialization;


namespace Torvora
{
    // This is the main type for your game
    public partial class Game1 : Game
     
    {		
        #region Called when the Game Loads contents

        /// <summary>
        /// Runs once the graphics device exists, which is why the SpriteBatch and render target are
        /// created here. Each Content.Load needs a compiled asset of that name and type, or it
        /// throws. ContentManager caches by asset name, so fields loaded from the same name share
        /// one instance.
        /// </summary>
        protected override void LoadContent()
        {
            swipe = this.Content.Load<SoundEffect>("swipe");




            m_texture = Content.Load<Texture2D>("Arm");
            // This is the centre of the 1280x720 area used by the screenshot render target below.
            m_position = new Vector2(640, 360);
             spriteBatch = new SpriteBatch(GraphicsDevice);

             // The splash screen loads its own assets through the same graphics manager and
             // ContentManager.
             splash_screen.LoadGraphicsContent(graphics, Content);

             logo = Content.Load<Video>("zenverologo");

            // Create a new RenderTarget2D object.
            screenshot = new RenderTarget2D(GraphicsDevice,
                                                      1280,
                                                      720,
                                                      false, SurfaceFormat.Color, DepthFormat.None);
       
            // High-score screen artwork, followed by menu, HUD, button and transition textures.
            hitable = Content.Load<Texture2D>("hitable");
             hiclock = Content.Load<Texture2D>("hiclock");
           hisurv = Content.Load<Texture2D>("hisurv");

            arrowu = Content.Load<Texture2D>("arrowu");
              arrowd = Content.Load<Texture2D>("arrowd");
              butb = Content.Load<Texture2D>("butb");
              thrust = Content.Load<Texture2D>("thrust");
              overlay = Content.Load<Texture2D>("overlay");
              vegas = Content.Load<Texture2D>("vegas");
              b1 = Content.Load<Texture2D>("b1");
              b2 = Content.Load<Texture2D>("b2");
              b3 = Content.Load<Texture2D>("b3");
              bb1 = Content.Load<Texture2D>("bb1");
              force = Content.Load<Texture2D>("force");
              howto = Content.Load<Texture2D>("tip1");
              info = Content.Load<Texture2D>("info");
              optionsbgshine = Content.Load<Texture2D>("optionsbgshine");
        		
              shieldtex = Content.Load<Texture2D>("shield");
              guardlight = Content.Load<Texture2D>("guardlight");
 
              glow = Content.Load<Texture2D>("glow");
              glowV = Content.Load<Texture2D>("glowV");
   

              demo = Content.Load<Texture2D>("demo");
        		
              hudclock = Content.Load<Texture2D>("hudclock");
              hudhiscore = Content.Load<Texture2D>("hudhiscore");
              hudscore = Content.Load<Texture2D>("hudscore");
              hudmulti = Content.Load<Texture2D>("hudmulti");
              hudbomb = Content.Load<Texture2D>("hudbombs");
              hudlives = Content.Load<Texture2D>("hudlives");
              
              Bar = Content.Load<Texture2D>("bar");
        		
              retro = Content.Load<Texture2D>("retro");
        		
              twodfps = Content.Load<Texture2D>("2d3ps");
              buttglow = Content.Load<Texture2D>("buttglow");
              optionsshade = Content.Load<Texture2D>("optionsshade");
              guard1 = Content.Load<Texture2D>("guard1");
              guard2 = Content.Load<Texture2D>("guard2");
              theend = Content.Load<Texture2D>("theend");
              bgscroll = Content.Load<Texture2D>("bgscroll");
              
             
              musicbutt = Content.Load<Texture2D>("musicbutt");
              exitbutt = Content.Load<Texture2D>("exitbutt");
              startbutt = Content.Load<Texture2D>("startbutt");
              resbutt = Content.Load<Texture2D>("resbutt");
              resbuttfade = Content.Load<Texture2D>("resbuttfade");
              scorebutt = Content.Load<Texture2D>("scorebutt");
              exmode = Content.Load<Texture2D>("exmode");
              buy = Content.Load<Texture2D>("buy");
              uch1 = Content.Load<Texture2D>("uch2");
              uch2 = Content.Load<Texture2D>("uch1");
              uch3 = Content.Load<Texture2D>("uch2");
              uch4 = Content.Load<Texture2D>("uch1");
              menudrop = Content.Load<Texture2D>("menudrop");

              sfxbutt = Content.Load<Texture2D>("sfxbutt");

              TransA = Content.Load<Texture2D>("transA");
              TransB = Content.Load<Texture2D>("transB");
              TransDot = Content.Load<Texture2D>("transDot");

              Dot = Content.Load<Texture2D>("Dot");
              gameover = Content.Load<Texture2D>("gameover");
              gameover1 = Content.Load<Texture2D>("gameover1");
              firefly = Content.Load<Texture2D>("firefly");

              rain = Content.Load<Texture2D>("rain");
              star = Content.Load<Texture2D>("star");

              spark = Content.Load<Texture2D>("spark");

              // The background
              menubg = Content.Load<Texture2D>("firefly");
              optionsbg = Content.Load<Texture2D>("optionsbg");
              opsline = Content.Load<Texture2D>("opsline");
              start = Content.Load<Texture2D>("start");

              // Several sound fields load the same asset (for example sfxshoot and sfxnew, or
              // spawn and sfxspawn). Because of the cache they refer to one SoundEffect, so
              // playing either plays the same sound.
              sfxstartit = Content.Load<SoundEffect>("A_SL3");
              sfxendit = Content.Load<SoundEffect>("X_SL3");
              sfxwhoop = Content.Load<SoundEffect>("94194woop-woop-pull-up-natural");
              sfxmenu = Content.Load<SoundEffect>("50561sf3-sfx-menu-select");
              sfxmenusel = Content.Load<SoundEffect>("50565sf3-sfx-menu-validate");
              sfxmenudel = Content.Load<SoundEffect>("50555sf3-sfx-menu-back-l");
              sfxshoot = Content.Load<SoundEffect>("37986distorted-reverbed-kick-1");

              sfxnew = Content.Load<SoundEffect>("37986distorted-reverbed-kick-1");
              sfxthr = Content.Load<SoundEffect>("121651low-whoosh-5");
              sfxbabe = Content.Load<SoundEffect>("32987alarm003");
              sfxb1 = Content.Load<SoundEffect>("93017__sfxartist1__60");
              sfxb2 = Content.Load<SoundEffect>("menu_select");
              sfxb3 = Content.Load<SoundEffect>("28917__sfxartist2__btn107");
              sfxb4 = Content.Load<SoundEffect>("tx0_fire3");
              sfxbh = Content.Load<SoundEffect>("33637cinematicboomnorm");
              sfxbhon = Content.Load<SoundEffect>("9514bass-giant-phat-kick");
              sfxbhmo = Content.Load<SoundEffect>("94128continuousspark");
              sfxbhcr = Content.Load<SoundEffect>("12715bd-dirt");
              sfxworm = Content.Load<SoundEffect>("34205zoup");
              sfxexplo = Content.Load<SoundEffect>("73005__sfxartist3__blast");
              sfxover = Content.Load<SoundEffect>("17242thumpwave");
              sfxpollen = Content.Load<SoundEffect>("87043weapappear");
              sfxbhhit = Content.Load<SoundEffect>("89187bounce-kick-10");
              sfxwobble = Content.Load<SoundEffect>("11104lowwahdrop");
              wasphit = Content.Load<SoundEffect>("47252__sfxartist4__rocketexpl");
              spawn = Content.Load<SoundEffect>("spawn");

              sfxpowerup = Content.Load<SoundEffect>("77245power-up");

              blast = Content.Load<SoundEffect>("45533bassblast");
              sfxpopo = Content.Load<SoundEffect>("113160free-police-siren");
              sfxguardpo = Content.Load<SoundEffect>("16772police-siren");
              sfxlightbull = Content.Load<SoundEffect>("tx0_fire3");

              sfxspawn = Content.Load<SoundEffect>("spawn");
              sfxmulti = Content.Load<SoundEffect>("ring");

              die = Content.Load<SoundEffect>("die");
              sfxdeath = Content.Load<SoundEffect>("120573_sfxartist5");
              sfxreborn = Content.Load<SoundEffect>("3379_sfxartist6");
              sfxtrump = Content.Load<SoundEffect>("78822_sfxartist7");

              sfxgiftup = Content.Load<SoundEffect>("hit");

              sfxantin = Content.Load<SoundEffect>("6164__sfxartist8__sonar");
sfxwaspin = Content.Load<SoundEffect>("67019__sfxartist9__submachinegun");
sfxwhitein = Content.Load<SoundEffect>("flatfly");
sfxdeucein = Content.Load<SoundEffect>("subbasesoft");
sfxbossin = Content.Load<SoundEffect>("69219__sfxartist10__bitline4a");
sfxguardin = Content.Load<SoundEffect>("shots");
sfxsnakein = Content.Load<SoundEffect>("39026__sfxartist11__keypickup");
sfxflyin= Content.Load<SoundEffect>("sfxartist12__lasergun");



              // Three fonts of different sizes, used for text drawing elsewhere.
              sFont = Content.Load<SpriteFont>("sFont");
              mFont = Content.Load<SpriteFont>("Font");
              menuFont = Content.Load<SpriteFont>("Fontmenu");
            
              // BadBulletImage uses the same asset as bb1 above and so is the same cached texture.
              BadBulletImage = Content.Load<Texture2D>("bb1");
 
              BulletImage = Content.Load<Texture2D>("b0");
              
              SquareImage = Content.Load<Texture2D>("square");
            
              WaspImage = Content.Load<Texture2D>("wasp");
           
              AntImage = Content.Load<Texture2D>("ant");
            
              FlyImage = Content.Load<Texture2D>("fly");
            
              babyFlyImage = Content.Load<Texture2D>("flysmall");
            
              WormImage = Content.Load<Texture2D>("whirl");
            
              GuardImage = Content.Load<Texture2D>("guard");
             
              LightImage = Content.Load<Texture2D>("light");
            
              BabyImage = Content.Load<Texture2D>("Baby");
            
              SnakeImage = Content.Load<Texture2D>("snake");
            
              DeuceImage = Content.Load<Texture2D>("duece");
            
              WhiteImage1 = Content.Load<Texture2D>("white1");
              WhiteImage2 = Content.Load<Texture2D>("white2");
              WhiteImage = Content.Load<Texture2D>("white");
              ShockImage = Content.Load<Texture2D>("shockwave");
            
              TurretImage = Content.Load<Texture2D>("turret");
              
              StarImage = Content.Load<Texture2D>("minispark");
              
              BosshitImage = Content.Load<Texture2D>("bosshit");
              
              BossImage = Content.Load<Texture2D>("Boss");

              // The refraction and ripple shaders and the waterfall texture. The ripple effect's
              // parameters are looked up once further down.
              refractionEffect = Content.Load<Effect>("refraction");
              waterfallTexture = Content.Load<Texture2D>("waterfall");
              rippleEffect = Content.Load<Effect>("ripple");

            // Each texture list is filled before the engine that receives it is built. The same
            // smallspark texture goes into two lists, and most engines are also handed the shared
            // lights collection; ParticleEngine2 is the only one built without it.
            textures.Add(Content.Load<Texture2D>("smallspark"));
            textures2.Add(Content.Load<Texture2D>("smallspark"));
            textures20.Add(Content.Load<Texture2D>("circle"));
            texturesbull.Add(Content.Load<Texture2D>("linespark"));   
            // The bullet engine starts its emitter at (400, 300), like the main engine; the
            // numbered engines start at the origin and are expected to be moved before use.
            particleEngineBull = new ParticleEngineBull(texturesbull, new Vector2(400, 300), lights);
            particleEngine = new ParticleEngine(textures2, new Vector2(400, 300), lights);
            particleEngine1 = new ParticleEngine1(textures2, new Vector2(0, 0), lights);
            particleEngine2 = new ParticleEngine2(textures2, new Vector2(0, 0));
            particleEngine3 = new ParticleEngine3(textures2, new Vector2(0, 0), lights);


            // ParticleEngine10 is the only engine here given two textures, the line spark and the
            // circle.
            textures10.Add(Content.Load<Texture2D>("linespark"));
            textures10.Add(Content.Load<Texture2D>("circle"));
            particleEngine10 = new ParticleEngine10(textures10, new Vector2(0, 0), lights);
            
            // These two lists are filled here but no engine in this method is built from them.
            textures3.Add(Content.Load<Texture2D>("smoke"));
            texturesEnd.Add(Content.Load<Texture2D>("explosion"));

            // The ripple parameters are cached as EffectParameter handles so per-frame code can
            // set them without a name lookup. The ripple shader must declare wave, distortion and
            // centerCoord for these handles to be usable.
            waveParam = rippleEffect.Parameters["wave"];
            distortionParam = rippleEffect.Parameters["distortion"];
            centerCoordParam = rippleEffect.Parameters["centerCoord"];

              PollenImage = Content.Load<Texture2D>("pollen");
            
              died = Content.Load<Texture2D>("died");
            
              deathtri = Content.Load<Texture2D>("deathtri");
            
              bomb = Content.Load<Texture2D>("bomb");
            
              bombImage = Content.Load<Texture2D>("bomb");
            
            //Music
              title = Content.Load<Song>("title");
              // Two songs are loaded here, one for the title and one for gameplay.
              game = Content.Load<Song>("game");
              // the full version tex
              fvon = Content.Load<Texture2D>("fvon");
              fvhud = Content.Load<Texture2D>("fvhud");
              fvhudsemi = Content.Load<Texture2D>("fvhudsemi");
              fvhudquar = Content.Load<Texture2D>("fvhudquar");
              //full power up textures
              upshine = Content.Load<Texture2D>("upshine");    
              // The base power-up image and six variants loaded in numbered order; PointImage then
              // reuses the pollen texture already loaded above.
              PowerupImage = Content.Load<Texture2D>("powerup");
              PowerupImage1 = Content.Load<Texture2D>("powerup1");
              PowerupImage2 = Content.Load<Texture2D>("powerup2");
              PowerupImage3 = Content.Load<Texture2D>("powerup3");
              PowerupImage4 = Content.Load<Texture2D>("powerup4");
              PowerupImage5 = Content.Load<Texture2D>("powerup5");
              PowerupImage6 = Content.Load<Texture2D>("powerup6");

              PointImage = Content.Load<Texture2D>("pollen");

                            
    }
        #endregion
        #region Called when the Game unLoads contents

        /// <summary>
        /// Only the render target is disposed here because it was created with new rather than
        /// through Content; assets loaded by the ContentManager are released by the manager.
        /// </summary>
        protected override void UnloadContent()
        {
            // Unload any non ContentManager content here

            screenshot.Dispose();

        }
        #endregion

                    //for changing the bat's color
        Color batColor = Color.White;
        
        /// <summary>
        /// Only shifts the pad state, the same step HandleInput takes first. A press seen this
        /// frame therefore counts as already held on the next comparison.
        /// </summary>
        void CheckMenu(KeyboardState theKeyboard)
        {
            lastGamePadState = currentGamePadState;
        }

        /// <summary>
        /// Interpolates an angle along the shorter way round. WrapAngle maps the difference into
        /// [-π, π] before scaling. Example: from 6.109 (350°) to 0.175 (10°), the raw difference is
        /// -5.934 and wraps to 0.349. With step 0.5 the result is 6.283 (360°), which is not
        /// wrapped again.
        /// </summary>
        public static float Clerp(float from, float to, float step)
        {
            float delta = MathHelper.WrapAngle(to - from) * step;
            return (from + delta);
        }

        /// <summary>
        /// Sets the supported language before the save device is created, then adds the device to
        /// Components so it is updated each frame. Cancelling the selector or disconnecting the
        /// device answers Force, which makes the selector come back rather than letting play
        /// continue without storage.
        /// </summary>
        void PromptMe()
        {
            // turn on supported language here
            EasyStorage.EasyStorageSettings.SetSupportedLanguages(EasyStorage.Language.English);
            // Add to components 
            SharedSaveDevice ssd = new SharedSaveDevice();
            Components.Add(ssd);
            saveDevice = ssd;

            // hook events
            ssd.DeviceSelectorCanceled += (s, e) => { e.Response = SaveDeviceEventResponse.Force; };
            ssd.DeviceDisconnected += (s, e) => { e.Response = SaveDeviceEventResponse.Force; };

            // prompt for device
            ssd.PromptForDevice();

            // wait till we finish up.
            ssd.DeviceSelected += (s, e) =>
            {
                // The sender is published through Global so the static save and load methods can
                // use it. Default tables are only written once the device reports ready.
                Global.SaveDevice = (SaveDevice)s;
                if (Global.SaveDevice.IsReady)
                {
                   
                    CreateScores();
                }

            };
        }







        /// <summary>
        /// Writes a ten-entry default table for each of two high-score files that is missing. Both
        /// tables are in strictly descending Score order, which SaveHighScore and SaveHighScore1
        /// rely on when they scan for the insertion slot. The existence test uses
        /// Global.containerName with Global.fileName_options, while the write goes to
        /// HighScoresContainer and HighScoresFilename.
        /// </summary>
        public void CreateScores()
        {

if (!Global.SaveDevice.FileExists(Global.containerName, Global.fileName_options))
{

    // Slots 0 through 9 are all filled below; Level and Bullet hold the kill and bullet counts
    // that SaveHighScore stores alongside each score.
    Game1.HighScoreData fileScores = new Game1.HighScoreData(10);


    fileScores.PlayerName[0] = "ZenveRo#1";
    fileScores.Level[0] = 10000;
    fileScores.Score[0] = 500000;
    fileScores.Bullet[0] = 100000;


    fileScores.PlayerName[1] = "ZenveRo#2";
    fileScores.Level[1] =  7500;
    fileScores.Score[1] = 400000;
    fileScores.Bullet[1] = 75000;


    fileScores.PlayerName[2] = "ZenveRo#3";
    fileScores.Level[2] = 5000;
    fileScores.Score[2] = 300000;
    fileScores.Bullet[2] = 50000;

    fileScores.PlayerName[3] = "ZenveRo#4";
    fileScores.Level[3] = 2500;
    fileScores.Score[3] = 200000;
    fileScores.Bullet[3] = 25000;

    fileScores.PlayerName[4] = "ZenveRo#5";
    fileScores.Level[4] = 2000;
    fileScores.Score[4] = 100000;
    fileScores.Bullet[4] = 20000;

    fileScores.PlayerName[5] = "ZenveRo#6";
    fileScores.Level[5] = 7500;
    fileScores.Score[5] = 75000;
    fileScores.Bullet[5] = 7500;

    fileScores.PlayerName[6] = "ZenveRo#7";
    fileScores.Level[6] = 400;
    fileScores.Score[6] = 50000;
    fileScores.Bullet[6] = 4000;

    fileScores.PlayerName[7] = "ZenveRo#8";
    fileScores.Level[7] =300;
    fileScores.Score[7] = 20000;
    fileScores.Bullet[7] = 3000;

    fileScores.PlayerName[8] = "ZenveRo#9";
    fileScores.Level[8] = 200;
    fileScores.Score[8] = 10000;
    fileScores.Bullet[8] = 1000;

    fileScores.PlayerName[9] = "ZenveRo#10";
    fileScores.Level[9] = 100;
    fileScores.Score[9] = 1000;
    fileScores.Bullet[9] = 1000;

    // The write is queued and returns at once, and nothing is written unless the device is ready.
    SaveHighScores(fileScores, HighScoresContainer, HighScoresFilename); 
}   

// The second table is tested with fileName_options1 and written to HighScoresFilename1, with the
// same layout and descending scores.
if (!Global.SaveDevice.FileExists(Global.containerName, Global.fileName_options1))
{

    Game1.HighScoreData fileScores = new Game1.HighScoreData(10);

    fileScores.PlayerName[0] = "FireFly#1";
    fileScores.Level[0] = 10000;
    fileScores.Score[0] = 500000;
    fileScores.Bullet[0] = 100000;


    fileScores.PlayerName[1] = "FireFly#2";
    fileScores.Level[1] = 7500;
    fileScores.Score[1] = 475000;
    fileScores.Bullet[1] = 75000;


    fileScores.PlayerName[2] = "FireFly#3";
    fileScores.Level[2] = 5000;
    fileScores.Score[2] = 350000;
    fileScores.Bullet[2] = 50000;

    fileScores.PlayerName[3] = "FireFly#4";
    fileScores.Level[3] = 2500;
    fileScores.Score[3] = 250000;
    fileScores.Bullet[3] = 25000;

    fileScores.PlayerName[4] = "FireFly#5";
    fileScores.Level[4] =  2000;
    fileScores.Score[4] = 100000;
    fileScores.Bullet[4] = 20000;

    fileScores.PlayerName[5] = "FireFly#6";
    fileScores.Level[5] = 7500;
    fileScores.Score[5] = 75000;
    fileScores.Bullet[5] = 7500;

    fileScores.PlayerName[6] = "FireFly#7";
    fileScores.Level[6] = 400;
    fileScores.Score[6] =50000;
    fileScores.Bullet[6] = 4000;

    fileScores.PlayerName[7] = "FireFly#8";
    fileScores.Level[7] =  300;
    fileScores.Score[7] = 20000;
    fileScores.Bullet[7] = 3000;

    fileScores.PlayerName[8] = "FireFly#9";
    fileScores.Level[8] = 200;
    fileScores.Score[8] = 10000;
    fileScores.Bullet[8] = 1000;

    fileScores.PlayerName[9] = "FireFly#10";
    fileScores.Level[9] = 100;
    fileScores.Score[9] = 1000;
    fileScores.Bullet[9] = 1000;

    SaveHighScores(fileScores, HighScoresContainer, HighScoresFilename1);
    
}
       }



        /// <summary>
        /// Does nothing when the device is not ready, with no error raised. Otherwise it queues an
        /// asynchronous write that serializes the whole table as XML straight onto the storage
        /// stream. Closing the writer in the finally block also closes that stream, even if
        /// serialization throws.
        /// </summary>
        public static void SaveHighScores(Game1.HighScoreData data, string container, string filename)
        {

            if (Global.SaveDevice.IsReady)
            {

                Global.SaveDevice.SaveAsync(container, filename, stream =>
                {
                    using (StreamWriter writer = new StreamWriter(stream))
                    {
                        try
                        {
                            XmlSerializer serializer = new XmlSerializer(typeof(HighScoreData));
                            serializer.Serialize(stream, data);
                        }
                        finally
                        {
                            //Close the writer once we are done
                            writer.Close();
                        }
                    }
                });
            }

        }

        /// <summary>
        /// Starts from a default-constructed table and replaces it only when the device is ready,
        /// the file exists and deserialization succeeds. In every other case the caller gets the
        /// default instance, so callers should be prepared for a table with no entries.
        /// </summary>
        public static Game1.HighScoreData LoadHighScores(string container, string filename)
        {
            Game1.HighScoreData data = new HighScoreData();

            // Check to see whether the save exists.
            if (Global.SaveDevice.IsReady)
            {

                if (Global.SaveDevice.FileExists(container, filename))
                {
                    // Load the data from the save device
                    Global.SaveDevice.Load(container, filename, stream =>
                    {
                        using (StreamReader reader = new StreamReader(stream))
                        {
                            try
                            {
                                XmlSerializer serializer = new XmlSerializer(typeof(HighScoreData));
                                // On success the deserialized table replaces the default one
                                // captured by the callback; the finally block closes the stream
                                // either way.
                                data = (HighScoreData)serializer.Deserialize(stream);
                            }
                            finally
                            {
                                //Close the reader once we are done
                                stream.Close();
                            }
                        }
                    });
                }
            }

            return data;
        }

        /// <summary>
        /// Inserts the finished game into the first table. The name is the gamertag of whoever is
        /// signed in on CurrentPlayer, or "Guest". playerScore, killz and bulletz must already hold
        /// the final values.
        /// </summary>
        private void SaveHighScore()
        {
            SignedInGamer gamer = Gamer.SignedInGamers[CurrentPlayer];
            if (gamer != null)
            {
                playerName = gamer.Gamertag;
            }
            else
            {
                playerName = "Guest";
            }

       
            HighScoreData data = LoadHighScores(HighScoresContainer, HighScoresFilename);

	
            // The scan picks the first slot whose score is strictly lower, so a tie ranks below
            // the existing entry. If no slot qualifies, the index stays -1 and nothing is saved.
            int scoreIndex = -1;
            for (int i = 0; i < data.Count; i++)
            {
                if (playerScore > data.Score[i])
                {
                    scoreIndex = i;
                    break;
                }
            }
	
            if (scoreIndex > -1)
            {
              
                // Moves entries down from the bottom up so none is overwritten before it is
                // copied; the old last entry is dropped. Example: a score of 350000 against the
                // defaults gives index 2, entries 2 to 8 move to 3 to 9, and slot 2 receives the
                // player.
                for (int i = data.Count - 1; i > scoreIndex; i--)
                {
                    data.PlayerName[i] = data.PlayerName[i - 1];
                    data.Score[i] = data.Score[i - 1];
                    data.Level[i] = data.Level[i - 1];
                    data.Bullet[i] = data.Bullet[i - 1];
                   
                }

                data.PlayerName[scoreIndex] = playerName;
                data.Score[scoreIndex] = playerScore;
                data.Level[scoreIndex] = killz;
                data.Bullet[scoreIndex] = bulletz;
	
                SaveHighScores(data, HighScoresContainer, HighScoresFilename);
            }
        }


        /// <summary>
        /// Same insertion as SaveHighScore, for the second table stored under HighScoresFilename1.
        /// It relies on that table also being kept in descending score order.
        /// </summary>
        private void SaveHighScore1()
        {
            SignedInGamer gamer = Gamer.SignedInGamers[CurrentPlayer];
            if (gamer != null)
            {
                playerName = gamer.Gamertag;
            }
            else
            {
                playerName = "Guest";
            }




            HighScoreData data = LoadHighScores(HighScoresContainer, HighScoresFilename1);


            // As in SaveHighScore, a strictly greater score is needed, so an equal score is never
            // inserted above an existing one.
            int scoreIndex = -1;
            for (int i = 0; i < data.Count; i++)
            {
                if (playerScore > data.Score[i])
                {
                    scoreIndex = i;
                    break;
                }
            }

            if (scoreIndex > -1)
            {

                for (int i = data.Count - 1; i > scoreIndex; i--)
                {
                    data.PlayerName[i] = data.PlayerName[i - 1];
                    data.Score[i] = data.Score[i - 1];
                    data.Level[i] = data.Level[i - 1];
                    data.Bullet[i] = data.Bullet[i - 1];

                }

                data.PlayerName[scoreIndex] = playerName;
                data.Score[scoreIndex] = playerScore;
                data.Level[scoreIndex] = killz;
                data.Bullet[scoreIndex] = bulletz;

                SaveHighScores(data, HighScoresContainer, HighScoresFilename1);
            }
        }
 
    }
}
