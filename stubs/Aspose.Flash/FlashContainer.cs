// Stand-in for the commercial Aspose.Flash library: only what the sample programs call.
using System;
using System.Collections.Generic;
using System.IO;
using Aspose.Flash.Basic;

namespace Aspose.Flash
{
    // A SWF tag: its code and the body that follows its header
    public abstract class Tag
    {
        internal abstract int Code { get; }

        internal abstract void WriteBody(BitWriter writer);

        internal byte[] Body()
        {
            BitWriter writer = new BitWriter();
            WriteBody(writer);
            return writer.ToArray();
        }
    }

    // A tag read from a file, kept as its bytes
    internal class RawTag : Tag
    {
        private readonly int code;
        private readonly byte[] body;

        internal RawTag(int code, byte[] body)
        {
            this.code = code;
            this.body = body;
        }

        internal override int Code => code;

        internal override void WriteBody(BitWriter writer) => writer.Bytes(body);
    }

    // A SWF movie: frame size, frame rate and its tags
    public class FlashContainer
    {
        private const int Version = 6;
        private readonly List<Tag> tags = new List<Tag>();
        private int lastIdentifier;

        public float FrameRate { get; set; }

        public Rect FrameSize { get; set; }

        public void Add(Tag tag)
        {
            tags.Add(tag);
        }

        public int NewIdentifier()
        {
            return ++lastIdentifier;
        }

        public void WriteToFile(string path)
        {
            BitWriter movie = new BitWriter();
            FrameSize.Write(movie);
            movie.UI16((int)Math.Round(FrameRate * 256));
            BitWriter.WriteTags(movie, tags);
            byte[] body = movie.ToArray();

            BitWriter file = new BitWriter();
            file.Bytes(new byte[] { (byte)'F', (byte)'W', (byte)'S', Version });
            file.UI32(8 + body.Length);
            file.Bytes(body);
            File.WriteAllBytes(path, file.ToArray());
        }

        // Appends the movie of an uncompressed SWF file, its characters renumbered
        public void AddFlashFile(string path)
        {
            byte[] data = File.ReadAllBytes(path);
            int n = data[8] >> 3;
            int at = 8 + (5 + 4 * n + 7) / 8;
            if (FrameSize == null)
            {
                // RECT holds Xmin, Xmax, Ymin, Ymax
                FrameSize = new Rect(BitWriter.Signed(data, 69, n), BitWriter.Signed(data, 69 + 2 * n, n),
                    BitWriter.Signed(data, 69 + n, n), BitWriter.Signed(data, 69 + 3 * n, n));
            }
            if (FrameRate == 0)
            {
                FrameRate = BitConverter.ToUInt16(data, at) / 256f;
            }
            at += 4;

            // each added movie starts on an empty stage
            if (tags.Exists(tag => tag.Code == 1))
            {
                foreach (int depth in StageDepths())
                {
                    tags.Add(new RawTag(28, new byte[] { (byte)depth, (byte)(depth >> 8) }));
                }
            }

            Dictionary<int, int> ids = new Dictionary<int, int>();
            while (true)
            {
                int code = BitWriter.ReadHeader(data, ref at, out int length);
                if (code == 0)
                {
                    break;
                }
                byte[] body = data[at..(at + length)];
                at += length;
                Renumber(body, 0, length, code, ids);
                tags.Add(new RawTag(code, body));
            }
        }

        // Gives each character that a tag defines a new id, and points its placements at it
        private void Renumber(byte[] body, int at, int length, int code, Dictionary<int, int> ids)
        {
            if (code == 2 || code == 39)
            {
                int id = NewIdentifier();
                ids[BitConverter.ToUInt16(body, at)] = id;
                SetUI16(body, at, id);
            }
            if (code == 26 && (body[at] & 0x02) != 0)
            {
                SetUI16(body, at + 3, ids[BitConverter.ToUInt16(body, at + 3)]);
            }
            if (code == 39)
            {
                int end = at + length;
                at += 4;
                while (at < end)
                {
                    int inner = BitWriter.ReadHeader(body, ref at, out int innerLength);
                    Renumber(body, at, innerLength, inner, ids);
                    at += innerLength;
                }
            }
        }

        private static void SetUI16(byte[] data, int at, int value)
        {
            data[at] = (byte)value;
            data[at + 1] = (byte)(value >> 8);
        }

        // The depths that hold an object after the container's last tag
        private SortedSet<int> StageDepths()
        {
            SortedSet<int> depths = new SortedSet<int>();
            foreach (Tag tag in tags)
            {
                if (tag.Code == 26 || tag.Code == 28)
                {
                    byte[] body = tag.Body();
                    if (tag.Code == 28)
                    {
                        depths.Remove(BitConverter.ToUInt16(body, 0));
                    }
                    else if ((body[0] & 0x02) != 0)
                    {
                        depths.Add(BitConverter.ToUInt16(body, 1));
                    }
                }
            }
            return depths;
        }
    }

    // Writes the bytes and bit fields of a SWF file, high bit first
    internal class BitWriter
    {
        private readonly MemoryStream stream = new MemoryStream();
        private int bits;
        private int count;

        internal void Bits(long value, int n)
        {
            for (int i = n - 1; i >= 0; i--)
            {
                bits = (bits << 1) | (int)((value >> i) & 1);
                if (++count == 8)
                {
                    stream.WriteByte((byte)bits);
                    bits = count = 0;
                }
            }
        }

        // Writes the bits that each value needs, in a field of countBits, then each value in that many bits
        internal void SignedFields(int countBits, params int[] values)
        {
            int n = SignedBits(values);
            Bits(n, countBits);
            foreach (int value in values)
            {
                Bits(value, n);
            }
        }

        internal void Align()
        {
            if (count > 0)
            {
                Bits(0, 8 - count);
            }
        }

        internal void UI8(int value)
        {
            Align();
            stream.WriteByte((byte)value);
        }

        internal void UI16(int value)
        {
            UI8(value);
            UI8(value >> 8);
        }

        internal void UI32(int value)
        {
            UI16(value);
            UI16(value >> 16);
        }

        internal void Bytes(byte[] data)
        {
            Align();
            stream.Write(data, 0, data.Length);
        }

        internal byte[] ToArray()
        {
            Align();
            return stream.ToArray();
        }

        // Writes the frame count, each tag's header and body, then End
        internal static void WriteTags(BitWriter writer, List<Tag> tags)
        {
            writer.UI16(tags.FindAll(tag => tag.Code == 1).Count);
            foreach (Tag tag in tags)
            {
                byte[] body = tag.Body();
                if (body.Length < 63)
                {
                    writer.UI16(tag.Code << 6 | body.Length);
                }
                else
                {
                    writer.UI16(tag.Code << 6 | 63);
                    writer.UI32(body.Length);
                }
                writer.Bytes(body);
            }
            writer.UI16(0);
        }

        // Reads a tag header: returns its code, gives its length and moves past it
        internal static int ReadHeader(byte[] data, ref int at, out int length)
        {
            int header = BitConverter.ToUInt16(data, at);
            at += 2;
            length = header & 63;
            if (length == 63)
            {
                length = BitConverter.ToInt32(data, at);
                at += 4;
            }
            return header >> 6;
        }

        // Reads the signed bit field of n bits that starts at bit position
        internal static int Signed(byte[] data, int position, int n)
        {
            int value = 0;
            for (int i = 0; i < n; i++, position++)
            {
                value = (value << 1) | (data[position / 8] >> (7 - position % 8) & 1);
            }
            return value << (32 - n) >> (32 - n);
        }

        // The fewest bits that hold each value as a signed field
        internal static int SignedBits(params int[] values)
        {
            int n = 1;
            foreach (int value in values)
            {
                while (value < -(1L << (n - 1)) || value >= 1L << (n - 1))
                {
                    n++;
                }
            }
            return n;
        }
    }
}
