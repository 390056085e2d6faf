using System.Linq;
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
    /// Class which displays a movie effect, takes in a sprite sheet with width and height in number of frames from pulling from that sheet
    /// </summary>
    public class MovieInstance
    {
        public Texture2D Sprite;
        public Vector2 Pos; //Position of the display box
        public bool done = true;
        float timer = 0f;
        /// <summary>
        /// Integer division: 1000 / 15 gives 66 ms per frame.
        /// </summary>
        float interval = 1000 / 15;
        public int spriteHeight = 150; //height of each sprite to pull from sheet
        public int spriteWidth = 150; //width of each sprite to pull from sheet
        public Rectangle sourceRect;
        public Rectangle destinationRect;
        public int currentFrameW;
        public int currentFrameH;
        public int frameCountH;
        public int frameCountW;
        public bool loop = false;
        /// <summary>
        /// Note the order: rows first, then columns. The frame size is the sheet size divided by
        /// these counts, so the sheet has to divide evenly.
        /// </summary>
        public MovieInstance(int frameCountHeight, int frameCountWidth, Texture2D Sprite, bool done)
        { //frameCountX is the number of frames in width and height of sheet
            this.Sprite = Sprite;
            this.done = done;
            spriteHeight = Sprite.Height / frameCountHeight; //if 9 * 4 spriteSheet with 400 px width by 300px height, get 100 px width and 100 px height
            spriteWidth = Sprite.Width / frameCountWidth;
            this.frameCountH = frameCountHeight;
            this.frameCountW = frameCountWidth;
        }
        /// <summary>
        /// This constructor leaves the frame size at the 150x150 default. The sheet frames need to
        /// be that size, or the size fields have to be set afterwards.
        /// </summary>
        public MovieInstance(int frameCountHeight, int frameCountWidth, Rectangle dest, Texture2D Sprite, bool done)
        {
            this.Sprite = Sprite;
            this.done = done;
            destinationRect = dest;
            this.frameCountH = frameCountHeight;
            this.frameCountW = frameCountWidth;
        }

        /// <summary>
        /// updates the values that need updated for display (used the most times)
        /// </summary>
        /// <param name="gameTime"></param>
        public void Update(GameTime gameTime)
        {            
            float elapsed = (float)gameTime.ElapsedGameTime.TotalMilliseconds;
            timer += elapsed;
            if (timer > interval)
            {
                currentFrameW++;
                if (currentFrameW > frameCountW - 1)
                {
                    currentFrameW = 0;
                    currentFrameH++;
                    if (currentFrameH > frameCountH - 1)
                    {
                        currentFrameH = 0;
                        // With loop set the animation wraps to the first frame and never reports
                        // done.
                        if (!loop)
                            done = true; //done with animation, ending screen
                    }
                }
                timer = 0f;
            }
            sourceRect = new Rectangle(currentFrameW * spriteWidth, currentFrameH * spriteHeight, spriteWidth, spriteHeight);
        }
        public void Activate(Vector2 NewPos, float zoom)
        {
            Pos = NewPos;
            this.done = false; //turns animations back on
            // Only the box on screen is scaled; the frame size on the sheet stays as it is.
            int zoomedHeight = (int)(spriteHeight*zoom) ;
            int zoomedWidth = (int)(spriteWidth*zoom);
            destinationRect = new Rectangle((int)NewPos.X, (int)NewPos.Y, zoomedWidth, zoomedHeight);
            currentFrameW = 0;
            currentFrameH = 0;
            timer = 0f;
        }

        public void Activate(Rectangle NewPos)
        {
            destinationRect = NewPos;
            this.done = false; //turns animations back on
            currentFrameW = 0;
            currentFrameH = 0;
            timer = 0f;
        }
        /// <summary>
        /// Restarts from the first frame and keeps the current destination and timer.
        /// </summary>
        public void Activate()
        {
            done = false; //turns animations on
            currentFrameH = 0;
            currentFrameW = 0;
        }
    }
}
