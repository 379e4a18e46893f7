// Stand-in for the commercial Aspose.Flash library: only what the sample programs call.
using System.Collections;
using System.Collections.Generic;
using Aspose.Flash.Basic;

namespace Aspose.Flash.Shapes
{
    // A solid fill style
    public class SolidFill
    {
        private readonly RGB color;

        public SolidFill(RGB color)
        {
            this.color = color;
        }

        internal void Write(BitWriter writer)
        {
            writer.UI8(0x00);
            color.Write(writer);
        }
    }

    // One record of a shape's outline
    public abstract class ShapeRecord
    {
        internal abstract void Write(BitWriter writer, int fillBits);
    }

    // Moves the pen to x, y and picks the fill on the right of the edges that follow
    public class StyleChangeRecord : ShapeRecord
    {
        private readonly int x, y;

        public StyleChangeRecord(int x, int y)
        {
            this.x = x;
            this.y = y;
        }

        // 1-based index of the fill in the shape's fill styles, 0 for none
        public int AltFillStyle { get; set; }

        internal override void Write(BitWriter writer, int fillBits)
        {
            // type 0, no new styles, no line style, FillStyle1, no FillStyle0, MoveTo
            writer.Bits(AltFillStyle != 0 ? 0b000101 : 0b000001, 6);
            writer.SignedFields(5, x, y);
            if (AltFillStyle != 0)
            {
                writer.Bits(AltFillStyle, fillBits);
            }
        }
    }

    // A straight edge from the pen by dx, dy
    public class StraightEdgeRecord : ShapeRecord
    {
        private readonly int dx, dy;

        public StraightEdgeRecord(int dx, int dy)
        {
            this.dx = dx;
            this.dy = dy;
        }

        internal override void Write(BitWriter writer, int fillBits)
        {
            int n = System.Math.Max(2, BitWriter.SignedBits(dx, dy));
            writer.Bits(0b11, 2);
            writer.Bits(n - 2, 4);
            writer.Bits(1, 1);
            writer.Bits(dx, n);
            writer.Bits(dy, n);
        }
    }

    // The outline of a shape
    public class Shape
    {
        internal readonly List<ShapeRecord> Records = new List<ShapeRecord>();

        public void Add(ShapeRecord record)
        {
            Records.Add(record);
        }
    }

    // DefineShape, tag 2
    public class DefineShape : Tag
    {
        private readonly Rect bounds;
        private readonly ArrayList fillStyles;
        private readonly Shape shape;

        // No line style type is called, so the line styles are not written
        public DefineShape(int id, Rect bounds, ArrayList fillStyles, ArrayList lineStyles, Shape shape)
        {
            ShapeId = id;
            this.bounds = bounds;
            this.fillStyles = fillStyles;
            this.shape = shape;
        }

        public int ShapeId { get; }

        internal override int Code => 2;

        internal override void WriteBody(BitWriter writer)
        {
            writer.UI16(ShapeId);
            bounds.Write(writer);
            writer.UI8(fillStyles.Count);
            foreach (SolidFill fill in fillStyles)
            {
                fill.Write(writer);
            }
            writer.UI8(0);
            int fillBits = BitWriter.SignedBits(fillStyles.Count) - 1;
            writer.Bits(fillBits, 4);
            writer.Bits(0, 4);
            foreach (ShapeRecord record in shape.Records)
            {
                record.Write(writer, fillBits);
            }
            writer.Bits(0, 6);
            writer.Align();
        }
    }
}
