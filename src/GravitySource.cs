/*
 * Keeps a current gravity vector. ResetToDirection picks it from a Direction value, and
 * ApplyGravity copies it into a caller's speed vector by reference, so a caller first picks a
 * direction and then applies it whenever it needs the speed.
 */
#region Using Statements
using Microsoft.Xna.Framework;

#endregion // Using Statements
namespace Torvora
{
    public class GravitySource
    {
        #region Properties

        public Vector2 m_gravitySpeed;

        public const float GRAVITY = 0f;

        #endregion // Properties

        /// <summary>
        /// Overwrites both components instead of adding to them, so any earlier speed is discarded.
        /// </summary>
        public void ApplyGravity(ref Vector2 currentSpeed)
        {
            currentSpeed.Y = m_gravitySpeed.Y;
            currentSpeed.X = m_gravitySpeed.X;
        }

        /// <summary>
        /// Each straight direction gets magnitude 500, with Y positive downward. Diagonals set both
        /// components to ±500, so their length is about 707. Fly zeroes the vector, and any
        /// Direction not listed leaves it unchanged.
        /// </summary>
        public void ResetToDirection(Direction target)
        {
            switch (target)
            {
                case Direction.Fly:
                    m_gravitySpeed.X = 0;
                    m_gravitySpeed.Y = 0; 
                    break;

                case Direction.Up:
                    m_gravitySpeed = new Vector2(0, -500);
                    break;

                case Direction.Left:
                    m_gravitySpeed = new Vector2(-500, 0);
                    break;

                case Direction.Right:
                    m_gravitySpeed = new Vector2(500, 0);
                    break;

                case Direction.Down:
                    m_gravitySpeed = new Vector2(0, 500);
                    break;

                case Direction.DownLeft:
                    m_gravitySpeed = new Vector2(-500, 500);
                    break;

                case Direction.DownRight:
                    m_gravitySpeed = new Vector2(500, 500);
                    break;

                case Direction.UpLeft:
                    m_gravitySpeed = new Vector2(-500, -500);
                    break;

                case Direction.UpRight:
                    m_gravitySpeed = new Vector2(500, -500);
                    break;
            }
        }
    }
}
