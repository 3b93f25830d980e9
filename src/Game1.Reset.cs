/*
 * Restores the round's state to its starting values and runs the lose-a-gift sequence. Reset
 * zeroes scores, counters and flags, reloads the default shot texture and empties the enemy, shot
 * and pickup lists before a round. GiftReset is called on each playing frame. Once a touch has
 * raised newlives above lives while gifts remain, it steps a frame counter through a set of
 * events: sounds at frame 1, a player freeze at 5, a white burst at 50, and at 200 a restart that
 * spends one gift.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Torvora
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Reset sets fps to false, so the caller must choose leveltype, fps and totaltime after
        /// calling it, as StartRound does.
        /// </summary>
        private void Reset()
        {
            wavesOn = true;
            playerScore = 0;
            scoreadd = 0;
            playerOn = true;
            pfreeze = false;
            freeze = false;
            xScore = 1;
            pollencount = 0;
            babe = false;
            shield = 0;
            // Puts the player at the centre of the 1280x720 screen, which is also the centre of
            // the arena bounds.
            m_position = new Vector2(640, 360);
            scoresaved = false;
            scoreloaded = false;
            mainmusic = 0;
            weapon = 1;
            bullbounce = false;
            fps = false;
            newAngle = 0f;
            cam.Rotation = 0f;
            borders = true;
            bulletz = 0;
            killz = 0;
            // newlives equal to lives means no gift is pending; GiftReset only acts once a touch
            // makes newlives exceed lives.
            lives = 1;
            newlives = lives;
            bombcount = 5;
            a8 = false;
            a8clock = 0;
            // Gives three gifts. Each unshielded touch spends one through GiftReset, and the round
            // ends when playerOn is false and gift is 0.
            gift = 3;
            // b0 is the single-shot texture. TakePowerup's upgrade chain moves from any other
            // image to b1, then b2, then b3.
            BulletImage = Content.Load<Texture2D>("b0");
            textmove = 2000;

            // Points, babys, particle engines and stars are not cleared here.
            worms.Clear();
            whites.Clear();
            lights.Clear();
            turrets.Clear();
            guards.Clear();
            deuces.Clear();
            snakes.Clear();
            flys.Clear();
            babyflys.Clear();
            wasps.Clear();
            ants.Clear();
            bullets.Clear();
            shocks.Clear();
            badbullets.Clear();
            pollens.Clear();
            powerups.Clear();
            bosss.Clear();
            bosshits.Clear();
            // Lets UpdateRoundOver play its end sound once in the coming round.
            sfxendbool = true;

            blockRotation = 0f;
            spacemove = 0f;
            gifttimer = 0;
            death = false;
            ffRotation = 0f;
        }

        /// <summary>
        /// gifttimer goes up once per call while newlives &gt; lives, so frame counts rather than
        /// seconds mark each step. Example: a touch with 3 gifts plays sounds at frame 1, stops the
        /// player at 5, bursts and clears the field at 50, and at 200 brings the player back with 2
        /// gifts, a 2-second shield and the basic weapon.
        /// </summary>
        private void GiftReset()
        {
            if (newlives > lives && gift > 0)
            {
                // While freeze is set, waves, enemies, pickups, pollen and Touched all stand
                // still. Setting jump on each frame swells the player's jscaleUp in UpdatePlayer.
                freeze = true;
                jump = true;
                gifttimer++;
                if (gifttimer == 1)
                {
                    die.Play(0.5f, 0f, 0f);
                    wasphit.Play(0.5f, 0f, 0f);
                    sfxreborn.Play(0.5f, 0f, 0f);
                }

                if (gifttimer == 5)
                {
                    pfreeze = true;
                }
                if (gifttimer == 50)
                {
                    playerOn = false;
                    // With more than one gift left the player will return, so a bomb goes off and
                    // resetall has UpdateRound clear the field. On the last gift the field stays
                    // as it is and the burst is made big.
                    if (gift > 1)
                    {
                        bombOn = true;
                        resetall = true;
                    }
                    ParticleEngine10 fawk = new ParticleEngine10(texturesEnd, m_position, lights);
                    particleEngine10s.Add(fawk);
                    playerOn = false;
                    fawk.Red = 255f;
                    fawk.Green = 255f;
                    fawk.Blue = 255f;
                    fawk.isAlive = true;


                    sfxdeath.Play(0.5f, 0f, 0f);
                    if (gift == 1)
                    {
                        fawk.Big = true;
                    }
                }

                // playerOn returns only if a gift is left after this one. At gift 1 it drops to 0
                // with playerOn false, which UpdateRound treats as round over.
                if (gifttimer >= 200)
                {
                    if (gift > 1)
                    {
                        playerOn = true;
                    }
                    gifttimer = 0;
                    gift--;
                    lives = 1;
                    newlives = 1;
                    freeze = false;
                    // Gives two seconds of shield after the restart, counted down in UpdatePlayer.
                    shield = 1;
                    shieldtime = 2;
                    weapon = 1;
                    BulletImage = Content.Load<Texture2D>("b0");
                    bullbounce = false;
                    babe = false;
                    pfreeze = false;
                    ffRotation = 0f;
                    xScore = 1;
                }
            }
        }
    }

}
