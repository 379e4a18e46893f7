// Stand-in for the commercial Aspose.Flash library: only what the sample programs call.
using System.Collections.Generic;
using Aspose.Flash.Basic;

namespace Aspose.Flash.DisplayList
{
    // Whether a placement puts a new character at its depth or changes the one already there
    public enum PlaceType
    {
        New = 0,
        Modify = 1
    }

    // PlaceObject2, tag 26
    public class PlaceObject2 : Tag
    {
        private readonly int characterId, depth;

        public PlaceObject2(int characterId, int depth)
        {
            this.characterId = characterId;
            this.depth = depth;
        }

        public PlaceType CharacterType { get; set; }

        public Matrix TransformMatrix { get; set; }

        public CXForm ColorTransform { get; set; }

        internal override int Code => 26;

        internal override void WriteBody(BitWriter writer)
        {
            bool placesNew = CharacterType == PlaceType.New;
            writer.UI8((ColorTransform != null ? 0x08 : 0) | (TransformMatrix != null ? 0x04 : 0)
                | (placesNew ? 0x02 : 0x01));
            writer.UI16(depth);
            if (placesNew)
            {
                writer.UI16(characterId);
            }
            TransformMatrix?.Write(writer);
            ColorTransform?.Write(writer);
        }
    }

    // DefineSprite, tag 39: a movie clip with a timeline of its own
    public class DefineSprite : Tag
    {
        private readonly List<Tag> tags = new List<Tag>();

        public DefineSprite(int id)
        {
            SpriteId = id;
        }

        public int SpriteId { get; }

        public void Add(Tag tag)
        {
            tags.Add(tag);
        }

        internal override int Code => 39;

        internal override void WriteBody(BitWriter writer)
        {
            writer.UI16(SpriteId);
            BitWriter.WriteTags(writer, tags);
        }
    }
}
