// Stand-in for the commercial Aspose.Flash library: only what the sample programs call.
using System;

namespace Aspose.Flash.Basic
{
    // A colour; SWF's RGB records hold no alpha, so it is not kept
    public class RGB
    {
        private readonly int red, green, blue;

        public RGB(int red, int green, int blue, int alpha)
        {
            this.red = red;
            this.green = green;
            this.blue = blue;
        }

        internal void Write(BitWriter writer)
        {
            writer.UI8(red);
            writer.UI8(green);
            writer.UI8(blue);
        }
    }

    // A rectangle in twips from its corner (xMin, yMin) to (xMax, yMax)
    public class Rect
    {
        private readonly int xMin, yMin, xMax, yMax;

        public Rect(int xMin, int yMin, int xMax, int yMax)
        {
            this.xMin = xMin;
            this.xMax = xMax;
            this.yMin = yMin;
            this.yMax = yMax;
        }

        internal void Write(BitWriter writer)
        {
            writer.SignedFields(5, xMin, xMax, yMin, yMax);
            writer.Align();
        }
    }

    // A transform that maps a point to (px*scaleX + py*skew1 + x, px*skew0 + py*scaleY + y), in twips
    public class Matrix
    {
        private double scaleX = 1, skew0, skew1, scaleY = 1;
        private readonly int x, y;

        public Matrix()
        {
        }

        public Matrix(int x, int y)
        {
            this.x = x;
            this.y = y;
        }

        // Turns the object by degrees, clockwise on screen, before its move
        public void Rotate(double degrees)
        {
            double cos = Math.Cos(degrees * Math.PI / 180), sin = Math.Sin(degrees * Math.PI / 180);
            double newScaleX = scaleX * cos + skew1 * sin, newSkew0 = skew0 * cos + scaleY * sin;
            skew1 = skew1 * cos - scaleX * sin;
            scaleY = scaleY * cos - skew0 * sin;
            scaleX = newScaleX;
            skew0 = newSkew0;
        }

        internal void Write(BitWriter writer)
        {
            int[] scale = { Fixed(scaleX), Fixed(scaleY) }, skew = { Fixed(skew0), Fixed(skew1) };
            bool hasScale = scale[0] != 65536 || scale[1] != 65536, hasRotate = skew[0] != 0 || skew[1] != 0;
            writer.Bits(hasScale ? 1 : 0, 1);
            if (hasScale)
            {
                writer.SignedFields(5, scale);
            }
            writer.Bits(hasRotate ? 1 : 0, 1);
            if (hasRotate)
            {
                writer.SignedFields(5, skew);
            }
            writer.SignedFields(5, x, y);
            writer.Align();
        }

        private static int Fixed(double value)
        {
            return (int)Math.Round(value * 65536);
        }
    }

    // A colour transform with alpha: the multipliers, then the add terms
    public class CXForm
    {
        private readonly int[] terms;

        public CXForm(float redMult, float greenMult, float blueMult, float alphaMult,
            int redAdd, int greenAdd, int blueAdd, int alphaAdd)
        {
            terms = new int[] { Multiplier(redMult), Multiplier(greenMult), Multiplier(blueMult),
                Multiplier(alphaMult), redAdd, greenAdd, blueAdd, alphaAdd };
        }

        internal void Write(BitWriter writer)
        {
            // HasAddTerms and HasMultTerms
            writer.Bits(3, 2);
            writer.SignedFields(4, terms);
            writer.Align();
        }

        private static int Multiplier(float value)
        {
            return (int)Math.Round(value * 256);
        }
    }
}
