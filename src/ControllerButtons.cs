/*
 * A plain data holder for one controller-button icon: its position, texture, button type number,
 * tint, draw scale and a flag that is set once its hit or miss sound has played. Game1 creates
 * these and changes the public fields in place each frame.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace GameTraining360
{
    public class ControllerButtons
    {
        public Vector2 Pos;
        public Texture2D Image;
        public float Speed;
        public int Type;
        public Color Color;
        public bool SoundPlayed;
        public int Num;
        public float zoom;
        public ControllerButtons(Vector2 Pos, Texture2D Image, int Type, Color Color, float zoom)
        {
            this.Pos = Pos;
            this.Image = Image;
            this.Type = Type;
            this.Color = Color;
            SoundPlayed = false;
            this.zoom = zoom;
        }
        //Button Layout here
        //LeftTrigger Type 0
        //LeftBumper Type 1
        //LeftStick Type 2

        public bool CheckColors()
        {
            // True only when no texture is set; neither Color nor Type is looked at.
            return (Image == null);
        }
    }
    
}
