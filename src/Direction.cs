/*
 * Fly is 0; Up through DownRight number 1 to 8.
 */
namespace Torvora
{
     public enum Direction : int
    {
        Fly = 0,
        Up = 1,
        Down,
        Left,
        Right,
        UpLeft,
        UpRight,
        DownLeft,
        DownRight,

    }
}
