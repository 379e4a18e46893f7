/*
 * Runs each sample program's Main in a fresh temporary folder, then reads back the SWF files it
 * wrote there. Read checks the movie header and splits the body into tags with Tags, while Bits
 * and Signed pull big-endian bit fields out of the bytes. Check, CheckStart and CheckTurn test the
 * tag order, the placements and a rotation matrix, and CheckJoined compares the combined movie
 * against the two movies it was built from.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Xunit;

// One class, so that xunit runs these one at a time: each changes the current folder
public class SampleTests
{
    [Fact]
    public void Sample001WritesBothMoviesAndJoinsThem()
    {
        CheckJoined(Run("001_Sample"));
    }

    [Fact]
    public void Sample002WritesSpinningSquare()
    {
        List<Tag> tags = Read(Run("002_DemosCS"), "sample1.swf");
        Check(tags, 148);
        // tags[7] is the third PlaceObject2, after those at 3 and 5, so three steps of 7.2 degrees
        // are expected.
        CheckTurn(tags[7], 7.2 * 3);
    }

    [Fact]
    public void Sample003WritesTravellingSquare()
    {
        Check(Read(Run("003_Source"), "sample2.swf"), 101);
    }

    [Fact]
    public void Sample004WritesBothMoviesAndJoinsThem()
    {
        CheckJoined(Run("004_part"));
    }

    // Runs a program's Main in an empty temporary folder and returns that folder
    private static string Run(string program)
    {
        string folder = Directory.CreateTempSubdirectory().FullName, old = Environment.CurrentDirectory;
        Environment.CurrentDirectory = folder;
        try
        {
            // The program writes its files by relative path, so they land in the temporary folder
            // that was just made current.
            Assembly.Load(program).EntryPoint.Invoke(null, new object[] { new string[0] });
        }
        finally
        {
            // The folder is restored even if Main throws, so later tests do not start inside a
            // leftover folder.
            Environment.CurrentDirectory = old;
        }
        return folder;
    }

    /// <summary>
    /// UI16 reads a little-endian 16-bit value from Body at the given byte offset.
    /// </summary>
    private record Tag(int Code, byte[] Body)
    {
        public int UI16(int at) => BitConverter.ToUInt16(Body, at);
    }

    // Checks the header of a movie and returns its top-level tags, End included
    private static List<Tag> Read(string folder, string file)
    {
        byte[] data = File.ReadAllBytes(Path.Combine(folder, file));
        Assert.Equal("FWS", Encoding.ASCII.GetString(data, 0, 3));
        Assert.Equal(data.Length, BitConverter.ToInt32(data, 4));
        // The top five bits of byte 8 give the width of each RECT field, and the fields start at
        // bit 69, which is 8 bytes times 8 bits plus those 5 bits.
        int n = data[8] >> 3;
        int[] rect = Enumerable.Range(0, 4).Select(i => Signed(data, 69 + i * n, n)).ToArray();
        Assert.Equal(new[] { 0, 4000, 0, 4000 }, rect);
        // The RECT takes 5+4n bits, rounded up to whole bytes. For example, n=13 gives 57 bits,
        // which is 8 bytes, so at is 16.
        int at = 8 + (5 + 4 * n + 7) / 8;
        // The frame rate is 8.8 fixed point, so 0x0C00 is 12 frames a second. The frame count
        // follows at at+2, and the first tag header at at+4.
        Assert.Equal(0x0C00, BitConverter.ToUInt16(data, at));
        List<Tag> tags = Tags(data, at + 4, data.Length);
        Assert.Equal(BitConverter.ToUInt16(data, at + 2), tags.Count(tag => tag.Code == 1));
        return tags;
    }

    private static List<Tag> Tags(byte[] data, int at, int end)
    {
        List<Tag> tags = new List<Tag>();
        while (at < end)
        {
            // The low 6 bits of the header hold the length and the high 10 bits the code. A length
            // of 63 means a 32-bit length follows.
            int header = BitConverter.ToUInt16(data, at), length = header & 63;
            at += 2;
            if (length == 63)
            {
                length = BitConverter.ToInt32(data, at);
                at += 4;
            }
            tags.Add(new Tag(header >> 6, data[at..(at + length)]));
            at += length;
        }
        return tags;
    }

    private static int Bits(byte[] data, ref int position, int n)
    {
        int value = 0;
        for (int end = position + n; position < end; position++)
        {
            // Bits are read high bit first, and position moves past them through the ref.
            value = value << 1 | data[position / 8] >> (7 - position % 8) & 1;
        }
        return value;
    }

    private static int Signed(byte[] data, int position, int n)
    {
        // Shifting left and then arithmetically right sign-extends the field. For example, 5 bits
        // of 11111 give -1.
        return Bits(data, ref position, n) << (32 - n) >> (32 - n);
    }

    // The placement's matrix turns the square by degrees, clockwise on screen, about 2000, 2000
    private static void CheckTurn(Tag place, double degrees)
    {
        // Skips the flags byte and the 16-bit depth. A modify placement has no character id, so
        // the matrix starts at bit 24.
        int position = 24;
        List<int> fields = new List<int>();
        for (int part = 0; part < 3; part++)
        {
            // The scale and rotate parts each begin with a flag that must be set. The translate
            // part has no flag.
            Assert.True(part == 2 || Bits(place.Body, ref position, 1) == 1);
            int n = Bits(place.Body, ref position, 5);
            fields.Add(Signed(place.Body, position, n));
            fields.Add(Signed(place.Body, position + n, n));
            position += 2 * n;
        }
        int cos = (int)Math.Round(Math.Cos(degrees * Math.PI / 180) * 65536);
        int sin = (int)Math.Round(Math.Sin(degrees * Math.PI / 180) * 65536);
        Assert.Equal(new[] { cos, cos, sin, -sin, 2000, 2000 }, fields);
    }

    // Background, shape, sprite holding the shape, its placement, then a move a frame
    private static void Check(List<Tag> tags, int frames)
    {
        List<int> codes = new List<int> { 9, 2, 39, 26, 1 };
        for (int i = 1; i < frames; i++)
        {
            codes.AddRange(new[] { 26, 1 });
        }
        codes.Add(0);
        Assert.Equal(codes, tags.Select(tag => tag.Code));
        CheckStart(tags);
        // Every placement after the first must have flags 0x0D: a colour transform, a matrix, and
        // a change to the object already at its depth.
        Assert.All(tags.Skip(5).Where(tag => tag.Code == 26), tag => Assert.Equal(0x0D, tag.Body[0]));
    }

    // The sprite places the shape, and the movie places the sprite at depth 1
    private static void CheckStart(List<Tag> tags)
    {
        // A sprite body holds its id and its frame count before its own tags, so those tags start
        // at byte 4.
        Tag sprite = tags[2], inner = Tags(sprite.Body, 4, sprite.Body.Length)[0];
        // 0x06 in the low bits means a new character placed with a matrix. Its character id
        // follows the flags byte and the depth, at offset 3.
        Assert.Equal(0x06, inner.Body[0] & 0x07);
        Assert.Equal(tags[1].UI16(0), inner.UI16(3));
        Assert.Equal(0x06, tags[3].Body[0] & 0x07);
        Assert.Equal(1, tags[3].UI16(1));
        Assert.Equal(sprite.UI16(0), tags[3].UI16(3));
    }

    // sample1.swf, then sample2.swf after the removal of depth 1, the characters renumbered
    private static void CheckJoined(string folder)
    {
        List<Tag> first = Read(folder, "sample1.swf"), second = Read(folder, "sample2.swf");
        Check(first, 148);
        Check(second, 101);
        List<Tag> joined = Read(folder, "combine_sample.swf");
        Assert.Equal(249, joined.Count(tag => tag.Code == 1));
        // Index seam is the first movie's End tag. In the joined movie, a RemoveObject2 for depth
        // 1 takes its place.
        int seam = first.Count - 1;
        Assert.Equal(first.Take(seam).Select(tag => tag.Code), joined.Take(seam).Select(tag => tag.Code));
        Assert.Equal(28, joined[seam].Code);
        Assert.Equal(1, joined[seam].UI16(0));
        List<Tag> after = joined.Skip(seam + 1).ToList();
        Assert.Equal(second.Select(tag => tag.Code), after.Select(tag => tag.Code));
        CheckStart(after);
        // Two shapes and two sprites must end up with four different ids after renumbering.
        int[] ids = joined.Where(tag => tag.Code == 2 || tag.Code == 39).Select(tag => tag.UI16(0)).ToArray();
        Assert.Equal(4, ids.Distinct().Count());
    }
}
