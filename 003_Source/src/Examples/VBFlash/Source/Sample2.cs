/*
 * Builds a short animation and saves it as sample2.swf. A red square shape is defined and wrapped
 * in a one-frame sprite, and the sprite is placed once. Four loops then move the sprite around a
 * square path, one frame per step, while its color transform shifts. Sample adds every record to
 * File in the order it should play, and Main only writes the result to disk.
 */
namespace VBSample2.Aspose.Flash.Demos
{
    #region

    using System;

    using global::Aspose.Flash;
    using global::Aspose.Flash.Basic;
    using global::Aspose.Flash.Control;
    using global::Aspose.Flash.DisplayList;
    using global::Aspose.Flash.Shapes;

    #endregion

    internal class Sample2
    {
        #region Constructors

        public Sample2()
        {
        }

        #endregion

        #region Methods

        [STAThread]
        public static void Main(string[] args)
        {
            Sample2 s = new Sample2();
            FlashContainer fileout = s.Sample();
            // A relative file name, so the file lands in the current working directory.
            fileout.WriteToFile("sample2.swf");
        }

        private FlashContainer Sample()
        {
            FlashContainer File = new FlashContainer();
            File.Add(new SetBackgroundColor(new RGB(0, 255, 255, 255)));

            SolidFill sf = new SolidFill(new RGB(255, 0, 0, 255));
            System.Collections.ArrayList FillStyles = new System.Collections.ArrayList();
            FillStyles.Add(sf);

            System.Collections.ArrayList lineStyles = new System.Collections.ArrayList();
            Shape shp = new Shape();
            StyleChangeRecord scr = new StyleChangeRecord(500, -500);
            // FillStyles holds only the red SolidFill sf, so 1 can only select that fill.
            scr.AltFillStyle = 1;
            shp.Add(scr);
            // The four edge deltas sum to zero, so the path closes. Starting at (500,-500), it
            // passes (500,500), (-500,500) and (-500,-500), which fits the Rect(-500,-500,500,500)
            // given to DefineShape.
            shp.Add(new StraightEdgeRecord(0, 1000));
            shp.Add(new StraightEdgeRecord(-1000, 0));
            shp.Add(new StraightEdgeRecord(0, -1000));
            shp.Add(new StraightEdgeRecord(1000, 0));
            DefineShape ds = new DefineShape(File.NewIdentifier(), new Rect(-500, -500, 500, 500), FillStyles, lineStyles, shp);
            // ds is added to File before the sprite that places it.
            File.Add(ds);

            DefineSprite squareSprite = new DefineSprite(File.NewIdentifier());
            PlaceObject2 po = new PlaceObject2(ds.ShapeId, 1);
            po.CharacterType = PlaceType.New;
            po.TransformMatrix = new Matrix();
            squareSprite.Add(po);
            squareSprite.Add(new ShowFrame());
            File.Add(squareSprite);

            // The PlaceObject2 value is reused here to place the sprite itself at depth 1. The
            // ShowFrame that follows closes the first frame.
            po = new PlaceObject2(squareSprite.SpriteId, 1);
            po.CharacterType = PlaceType.New;

            Matrix m = new Matrix(500, 500);

            po.TransformMatrix = m;
            File.Add(po);

            File.Add(new ShowFrame());
            // Each loop takes 25 steps of 120, and 120*25 = 3000. The four loops move the sprite
            // 500→3500 in x, then 500→3500 in y, then back in x, then back in y, ending at
            // (500,500). That gives 100 frames after the first.
            for (int j = 1; j <= 25; j++)
            {
                po = new PlaceObject2(0, 1);
                // Modify updates the object already at depth 1 rather than adding a new one.
                po.CharacterType = PlaceType.Modify;
                m = new Matrix(500 + 120 * j, 500);
                po.TransformMatrix = m;
                // Math.Round(j*10.2) runs from 10 at j=1 to 255 at j=25.
                po.ColorTransform = new CXForm(0.5f, 0.5f, 0.5f, 1f, 255, 0, (int)Math.Round(j * 10.2), 0);
                File.Add(po);
                File.Add(new ShowFrame());
            }

            for (int j = 1; j <= 25; j++)
            {
                po = new PlaceObject2(0, 1);
                po.CharacterType = PlaceType.Modify;
                m = new Matrix(3500, 500 + 120 * j);
                po.TransformMatrix = m;
                po.ColorTransform = new CXForm(0.5f, 0.5f, 0.5f, 1f, 255, (int)System.Math.Round(j * 10.2), 255, 0);
                File.Add(po);
                File.Add(new ShowFrame());
            }

            for (int j = 1; j <= 25; j++)
            {
                po = new PlaceObject2(0, 1);
                po.CharacterType = PlaceType.Modify;
                m = new Matrix(3500 - 120 * j, 3500);
                po.TransformMatrix = m;
                // 255 - j*10.2 counts down to 0 at j=25.
                po.ColorTransform = new CXForm(0.5f, 0.5f, 0.5f, 1f, 255, 255, (int)Math.Round(255 - j * 10.2), 0);
                File.Add(po);
                File.Add(new ShowFrame());
            }

            for (int j = 1; j <= 25; j++)
            {
                po = new PlaceObject2(0, 1);
                po.CharacterType = PlaceType.Modify;
                m = new Matrix(500, 3500 - 120 * j);
                po.TransformMatrix = m;
                po.ColorTransform = new CXForm(0.5f, 0.5f, 0.5f, 1f, 255, (int)System.Math.Round(255 - j * 10.2), 0, 0);
                File.Add(po);
                File.Add(new ShowFrame());
            }

            File.FrameRate = 12.0f;
            // The largest offset, 3500, plus the square's half-width of 500 reaches exactly 4000.
            File.FrameSize=new Rect(0,0,4000,4000);
            return File;
        }
        #endregion
    }
}
