/*
 * Builds two animated SWF movies in memory, writes each to disk, then reads both files back into a
 * third container and writes that out as one combined movie. Each builder follows the same
 * pattern: define a filled square shape, wrap it in a one-frame sprite, place the sprite at depth
 * 1, then append frames that modify that depth with a new matrix and colour transform. The shape
 * id and the sprite id both come from the container's own NewIdentifier, so they are only unique
 * within that container.
 */
using Aspose.Flash;
using Aspose.Flash.Basic;
using Aspose.Flash.Control;
using Aspose.Flash.DisplayList;
using Aspose.Flash.Shapes;
using System;
using System.Collections;

namespace VBSample4.Aspose.Flash.Demos
{
    class Sample4
    {
        [STAThread]
        public static void Main(string[] args)
        {
            FlashContainer file;
            Sample4 sampleObject = new Sample4();
            // The first two files must be written before the combining step, because the combining
            // step loads them from disk by name rather than from these objects.
            file = sampleObject.Sample1();
            file.WriteToFile("sample1.swf");
            file = sampleObject.Sample2();
            file.WriteToFile("sample2.swf");
            // A fresh container is used for the combined output, so nothing from the two generated
            // movies is carried over in memory; their content only arrives through AddFlashFile.
            file = new FlashContainer();
            file.AddFlashFile("sample1.swf");
            file.AddFlashFile("sample2.swf");
            file.WriteToFile("combine_sample.swf");
        }

        /// <summary>
        /// Returns a container with one placement frame plus three 49-frame loops, 148 frames in
        /// all, at 12 frames per second.
        /// </summary>
        private FlashContainer Sample1()
        {
            // create new file
            FlashContainer file = new FlashContainer();
            
            // add background color object
            SetBackgroundColor backgroundColor;
            backgroundColor = new SetBackgroundColor(new RGB(255, 255, 255, 255));
            file.Add(backgroundColor);

            // create shape
            ArrayList fillStyles, lineStyles;
            fillStyles = new ArrayList();
            fillStyles.Add(new SolidFill(new RGB(255, 0, 0, 255)));
            lineStyles = new ArrayList();
            Shape shape = new Shape();
            StyleChangeRecord styleChangeRecord;
            // The style change record moves the pen to the corner (-1000,-1000). The four edges
            // then go 2000 across, 2000 down, and back by the same amounts, so they close on that
            // corner. This forms the square that the bounds Rect below encloses.
            styleChangeRecord = new StyleChangeRecord(-1000, -1000);
            // This points at the first entry of fillStyles, the solid fill added above. Adding or
            // reordering fills would change which fill this index selects.
            styleChangeRecord.AltFillStyle = 1;
            shape.Add(styleChangeRecord);
            shape.Add(new StraightEdgeRecord(2000, 0));
            shape.Add(new StraightEdgeRecord(0, 2000));
            shape.Add(new StraightEdgeRecord(-2000, 0));
            shape.Add(new StraightEdgeRecord(0, -2000));
            DefineShape defineShape;
            defineShape = new DefineShape(file.NewIdentifier(),
                new Rect(-1000, -1000, 1000, 1000),
                fillStyles, lineStyles, shape);
            file.Add(defineShape);

            // add sprite
            DefineSprite defineSprite = new DefineSprite(file.NewIdentifier());
            PlaceObject2 placeObject2;
            // The shape goes into the sprite's own display list at depth 1 with an identity
            // matrix. The sprite therefore wraps the square unchanged.
            placeObject2 = new PlaceObject2(defineShape.ShapeId, 1);
            placeObject2.CharacterType = PlaceType.New;
            placeObject2.TransformMatrix = new Matrix();
            defineSprite.Add(placeObject2);
            defineSprite.Add(new ShowFrame());
            file.Add(defineSprite);

            // add sprite object
            placeObject2 = new PlaceObject2(defineSprite.SpriteId, 1);
            placeObject2.CharacterType = PlaceType.New;
            Matrix matrix;
            // The sprite is placed on the main timeline at depth 1. Every later Modify tag targets
            // this depth.
            matrix = new Matrix(2000, 2000);
            placeObject2.TransformMatrix = matrix;
            file.Add(placeObject2);
            file.Add(new ShowFrame());

            // modify object
            int index;
            for (index = 2; index <= 50; index++)
            {
                // Character id 0 together with PlaceType.Modify changes the object already at
                // depth 1 rather than placing a new character.
                placeObject2 = new PlaceObject2(0, 1);
                placeObject2.CharacterType = PlaceType.Modify;
                // The two computed terms move in opposite directions across the loop. At index 2
                // they are 245 and 10 (244.8 and 10.2 rounded); at index 50 they are 0 and 255.
                placeObject2.ColorTransform = new CXForm(0.5F, 0.5F,
                    0.5F, 1, (int)Math.Round(255 - 5.1 * index), 0,
                    (int)Math.Round(index * 5.1F), 0);
                matrix = new Matrix(2000, 2000);
                // The rotation is 7.2 degrees per step, so index 50 reaches 360 and each loop ends
                // on a full turn. The matrix is rebuilt each frame, so the angle is absolute
                // rather than accumulated.
                matrix.Rotate(7.2 * index);
                placeObject2.TransformMatrix = matrix;
                file.Add(placeObject2);
                file.Add(new ShowFrame());
            }
            // This loop uses the same rotation sweep as the first, but the rising and falling
            // terms sit in different argument positions.
            for (index = 2; index <= 50; index++)
            {
                placeObject2 = new PlaceObject2(0, 1);
                placeObject2.CharacterType = PlaceType.Modify;
                placeObject2.ColorTransform = new CXForm(0.5F, 0.5F,
                    0.5F, 1, 0, (int)Math.Round(index * 5.1F),
                    (int)Math.Round(255 - 5.1 * index), 0);
                matrix = new Matrix(2000, 2000);
                matrix.Rotate(7.2 * index);
                placeObject2.TransformMatrix = matrix;
                file.Add(placeObject2);
                file.Add(new ShowFrame());
            }
            // The third sweep shifts the rising and falling terms again, this time into the fifth
            // and sixth positions.
            for (index = 2; index <= 50; index++)
            {
                placeObject2 = new PlaceObject2(0, 1);
                placeObject2.CharacterType = PlaceType.Modify;
                placeObject2.ColorTransform = new CXForm(0.5F, 0.5F,
                    0.5F, 1, (int)Math.Round(index * 5.1F), (int)Math.Round(255 - 5.1 * index),
                    0, 0);
                matrix = new Matrix(2000, 2000);
                matrix.Rotate(7.2 * index);
                placeObject2.TransformMatrix = matrix;
                file.Add(placeObject2);
                file.Add(new ShowFrame());
            }

            // frame rate
            file.FrameRate = 12;

            // frame size
            file.FrameSize = new Rect(0, 0, 4000, 4000);

            return file;
        }

        /// <summary>
        /// Returns a container with one placement frame plus four 25-frame loops, 101 frames in
        /// all, using a smaller square.
        /// </summary>
        private FlashContainer Sample2()
        {
            // create new file
            FlashContainer file = new FlashContainer();
            
            // add background color object
            SetBackgroundColor backgroundColor;
            backgroundColor = new SetBackgroundColor(new RGB(0, 255, 255, 255));
            file.Add(backgroundColor);

            // create shape
            ArrayList fillStyles, lineStyles;
            fillStyles = new ArrayList();
            fillStyles.Add(new SolidFill(new RGB(255, 0, 0, 255)));
            lineStyles = new ArrayList();
            Shape shape = new Shape();
            StyleChangeRecord styleChangeRecord;
            // Starting at (500,-500), the edges go up 1000, left 1000, down 1000 and right 1000.
            // They end back at the start, inside Rect(-500,-500,500,500).
            styleChangeRecord = new StyleChangeRecord(500, -500);
            styleChangeRecord.AltFillStyle = 1;
            shape.Add(styleChangeRecord);
            shape.Add(new StraightEdgeRecord(0, 1000));
            shape.Add(new StraightEdgeRecord(-1000, 0));
            shape.Add(new StraightEdgeRecord(0, -1000));
            shape.Add(new StraightEdgeRecord(1000, 0));
            DefineShape defineShape;
            defineShape = new DefineShape(file.NewIdentifier(),
                new Rect(-500, -500, 500, 500), fillStyles,
                lineStyles, shape);
            file.Add(defineShape);

            // add sprite
            DefineSprite defineSprite = new DefineSprite(file.NewIdentifier());
            PlaceObject2 placeObject2;
            placeObject2 = new PlaceObject2(defineShape.ShapeId, 1);
            placeObject2.CharacterType = PlaceType.New;
            placeObject2.TransformMatrix = new Matrix();
            defineSprite.Add(placeObject2);
            defineSprite.Add(new ShowFrame());

            // add place object
            file.Add(defineSprite);
            // The sprite is added to the file before this placement so that its id is defined
            // before anything refers to it.
            placeObject2 = new PlaceObject2(defineSprite.SpriteId, 1);
            placeObject2.CharacterType = PlaceType.New;
            Matrix matrix;
            matrix = new Matrix(500, 500);
            placeObject2.TransformMatrix = matrix;
            file.Add(placeObject2);
            file.Add(new ShowFrame());

            // modify object
            int index;
            // Each loop steps one matrix value by 120 per frame over 25 frames, which covers 3000
            // units. The four loops run from 500 to 3500 and back along alternating values,
            // tracing the four sides of a square with corners at 500 and 3500.
            for (index = 1; index <= 25; index++)
            {
                placeObject2 = new PlaceObject2(0, 1);
                placeObject2.CharacterType = PlaceType.Modify;
                // At index 1 this gives 620, and at index 25 it gives 3500, which is the fixed
                // value the next loop starts from.
                matrix = new Matrix(500 + 120 * index, 500);
                placeObject2.TransformMatrix = matrix;
                // index * 10.2 rises to 255 at index 25. In the first and second loops a term
                // climbs from 10 to 255; in the third and fourth loops 255 - index * 10.2 falls
                // back from 245 to 0.
                placeObject2.ColorTransform = new CXForm(0.5F,
                    0.5F, 0.5F, 1, 255, 0, (int)Math.Round(index * 10.2), 0);
                file.Add(placeObject2);
                file.Add(new ShowFrame());
            }
            for (index = 1; index <= 25; index++)
            {
                placeObject2 = new PlaceObject2(0, 1);
                placeObject2.CharacterType = PlaceType.Modify;
                // The first value is held at 3500, where the previous loop ended, while the second
                // climbs from 620 to 3500.
                matrix = new Matrix(3500, 500 + 120 * index);
                placeObject2.TransformMatrix = matrix;
                placeObject2.ColorTransform = new CXForm(0.5F,
                    0.5F, 0.5F, 1, 255, (int)Math.Round(index * 10.2), 255, 0);
                file.Add(placeObject2);
                file.Add(new ShowFrame());
            }
            for (index = 1; index <= 25; index++)
            {
                placeObject2 = new PlaceObject2(0, 1);
                placeObject2.CharacterType = PlaceType.Modify;
                // The first value falls from 3380 at index 1 to 500 at index 25, with the second
                // held at 3500.
                matrix = new Matrix(3500 - 120 * index, 3500);
                placeObject2.TransformMatrix = matrix;
                placeObject2.ColorTransform = new CXForm(0.5F,
                    0.5F, 0.5F, 1, 255, 255, (int)Math.Round(255 - index * 10.2), 0);
                file.Add(placeObject2);
                file.Add(new ShowFrame());
            }
            for (index = 1; index <= 25; index++)
            {
                placeObject2 = new PlaceObject2(0, 1);
                placeObject2.CharacterType = PlaceType.Modify;
                // The second value falls from 3380 to 500, which returns the matrix to the
                // (500,500) it was placed with before the loops.
                matrix = new Matrix(500, 3500 - 120 * index);
                placeObject2.TransformMatrix = matrix;
                placeObject2.ColorTransform = new CXForm(0.5F,
                    0.5F, 0.5F, 1, 255, (int)Math.Round(255 - index * 10.2), 0, 0);
                file.Add(placeObject2);
                file.Add(new ShowFrame());
            }

            // frame rate
            file.FrameRate = 12;

            // frame size
            file.FrameSize = new Rect(0, 0, 4000, 4000);

            // The frame rate and frame size are set after all tags have been added. They are
            // properties of the container, not tags in the frame sequence.
            return file;
        }
    }
}
