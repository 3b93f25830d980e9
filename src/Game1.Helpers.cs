/*
 * Reads the keyboard and gamepads on each call and picks which controller to follow. Also provides
 * small geometry helpers: a time-driven point on a 65-unit circle, a random point on a 300-unit
 * circle, and a rectangle overlap test.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using EasyStorage;
using System.Xml.Serialization;
using Microsoft.Xna.Framework.Input.Touch;
using System.Linq;


namespace Torvora
{
    public partial class Game1 : Game
    {
        void HandleInput()
        {

            // Shift the current states into the last states before polling, so callers can spot a
            // fresh press by comparing the two.
            lastKeyboardState = currentKeyboardState;
            lastGamePadState = currentGamePadState;

            currentKeyboardState = Keyboard.GetState();
            // This reads the pad of the CurrentPlayer chosen on earlier calls, so a controller
            // switch made by the loop below takes effect from the next call.
            currentGamePadState = GamePad.GetState(CurrentPlayer, GamePadDeadZone.Circular);

            // check that we have the right controller
            for (int i = 0; i < 4; i++)
            {
                PlayerIndex player = (PlayerIndex)i;
                GamePadState controllerState = GamePad.GetState(player, GamePadDeadZone.Circular);

                // make sure we're looking at an active controller
                if (controllerState.IsButtonDown(Buttons.Start) ||
                    controllerState.IsButtonDown(Buttons.B) ||
                    controllerState.IsButtonDown(Buttons.A))
                {
                    // Any pad holding Start, A or B takes over; if several do, the highest index
                    // wins because the loop does not stop early.
                    CurrentPlayer = player;
                }
            }
        }

		private static Vector2 MoveInCircle(GameTime gameTime, float speed)
        {
            // The angle is total seconds times speed, in radians; with speed 1 at about 1.57 s the
            // offset is roughly (0, 65).
            double time = gameTime.TotalGameTime.TotalSeconds * speed;

            float cos = (float)Math.Cos(time);
            float sin = (float)Math.Sin(time);

            const float radius = 65.0f;

            return new Vector2(cos * radius, sin * radius);
        }


        public static bool IntersectRectangles(Rectangle rectangleA, Rectangle rectangleB)
        {
            if (rectangleA.Intersects(rectangleB))
            {
                return true;
            }
            return false;
        }


        Vector2 RandomPointOnCircle()
        {
            // angle in radian from 0 to 2*PI
            double angle = random.NextDouble() * Math.PI*2.0;

            float X = (float)Math.Cos(angle);
            float Y = (float)Math.Sin(angle);

            Vector2 point = new Vector2(X * 300, Y * 300);

            return point;
        }
    }
}
