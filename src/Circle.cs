/*
 * Holds one circle's drawing and motion state, with randomised direction, switch delay and speed
 * set once at construction by a caller-supplied Random.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace GameTraining360
{
    class Circle
    {
        public Vector2 Pos;
        public Texture2D Image, SelectedImage;
        public bool PositiveDirection;
        public Color Color;
        public Vector2 Origin;
        public float Rotation = 0, Scale = 1;
        public int TimeToSwitch = 0, timeElapsed = 0;

        public float Speed = 0;

        public Circle(Vector2 pos, Texture2D image, Texture2D selectedImage, Color color, Random rand)
        {
			Color = color;
            Pos = pos;
            SelectedImage = selectedImage;
            Image = image;
            // Integer division, so a 65-pixel-wide image gives an origin x of 32.
            Origin = new Vector2(image.Width/2, image.Height/2);
            if (rand.Next(2) == 0)
                PositiveDirection = true;
            else PositiveDirection = false;
            // Ranges from 50 to 349.
            TimeToSwitch = 50 + rand.Next(300);
            while (Speed == 0) {
                // Yields a speed from 0.01 up to just under about 0.0267.
                Speed = (float) rand.NextDouble() / 60 + 0.01f;
            }
        }
    }
}
