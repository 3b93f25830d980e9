/*
 * Keeps a 2D camera's position, rotation and zoom and turns them into a matrix that a SpriteBatch
 * can use to draw the world around the camera. Move and Pos change the position, and
 * get_transformation must be called again after any change, since it rebuilds the matrix and
 * stores it in _transform.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Torvora {
    /// <summary>
    /// A 2d camera class.
    /// </summary>
    public class Camera2d {
        protected float _zoom; // Camera Zoom
        public Matrix _transform; // Matrix Transform
        public Vector2 _pos; // Camera Position
        protected float _rotation; // Camera Rotation

        /// <summary>
        /// Constructs a new Camera2d object.
        /// </summary>
        public Camera2d() {
            _zoom = 1.0f;
            _rotation = 0.0f;
            _pos = Vector2.Zero;
        }

        // Sets and gets zoom
        public float Zoom {
            get { return _zoom; }
            set {
                _zoom = value;
                // Any value below 0.1, including zero or a negative number, is stored as 0.1, so
                // the zoom always stays positive.
                if (_zoom < 0.1f)
                    _zoom = 0.1f;
            } // Negative zoom will flip image
        }

        public float Rotation {
            get { return _rotation; }
            set { _rotation = value; }
        }

        /// <summary>
        /// Moves the camera in the specified direction by the specified amount.
        /// </summary>
        /// <param name="amount">The amount to move the camera by.</param>
        public void Move(Vector2 amount) {
            _pos += amount;
        }

        /// <summary>
        /// Gets or sets the position of the camera.
        /// </summary>
        public Vector2 Pos {
            get { return _pos; }
            set { _pos = value; }
        }

        /// <summary>
        /// Gets the matrix transform for the camera.
        /// </summary>
        /// <param name="graphicsDevice">The graphics device.</param>
        public Matrix get_transformation(GraphicsDevice graphicsDevice) {
            // Steps apply left to right: shift so _pos is at the origin, rotate about it, scale,
            // then move the origin to the viewport centre. With _pos (100,50), zoom 2 and an
            // 800x600 viewport, world point (110,50) becomes (10,0), then (20,0), then (420,300).
            _transform =
              Matrix.CreateTranslation(new Vector3(-_pos.X, -_pos.Y, 0)) *
                Matrix.CreateRotationZ(_rotation) *
                Matrix.CreateScale(new Vector3(Zoom, Zoom, 0)) *
                Matrix.CreateTranslation(new Vector3(graphicsDevice.Viewport.Width * 0.5f, graphicsDevice.Viewport.Height * 0.5f, 0));
            return _transform;
        }
    }
}
