// Stand-in for the commercial Aspose.Flash library: only what the sample programs call.
using Aspose.Flash.Basic;

namespace Aspose.Flash.Control
{
    // SetBackgroundColor, tag 9
    public class SetBackgroundColor : Tag
    {
        private readonly RGB color;

        public SetBackgroundColor(RGB color)
        {
            this.color = color;
        }

        internal override int Code => 9;

        internal override void WriteBody(BitWriter writer) => color.Write(writer);
    }

    // ShowFrame, tag 1: ends a frame
    public class ShowFrame : Tag
    {
        internal override int Code => 1;

        internal override void WriteBody(BitWriter writer)
        {
        }
    }
}
