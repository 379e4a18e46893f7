/*
 * Builds a SWF movie in memory and writes it to sample1.swf. Sample adds a white background, a red
 * square shape, a sprite holding that shape and one placement of the sprite. Three loops of 49
 * frames then each modify that placement with a new colour transform and rotation. Identifiers
 * from NewIdentifier link shape to sprite and sprite to placement, so each definition is added
 * before anything that refers to it.
 */
using System;

using Aspose.Flash;
using Aspose.Flash.Basic;
using Aspose.Flash.Control;
using Aspose.Flash.Shapes;
using Aspose.Flash.DisplayList;

namespace VBSample1.Aspose.Flash.Demos
{
	class Sample1
	{

		public Sample1()
		{
		}

		[STAThread]
		public static void Main(String[] args)
		{
			Sample1 demo = new Sample1();
			FlashContainer flash = demo.Sample();
			flash.WriteToFile("sample1.swf");
		}

		private FlashContainer Sample()
		{
			FlashContainer flash = new FlashContainer();

			// Set background to white
			SetBackgroundColor backgroundControl;
			backgroundControl = new SetBackgroundColor(new RGB(255, 255, 255, 255));
			flash.Add(backgroundControl);

			System.Collections.ArrayList fillStyles;
			System.Collections.ArrayList lineStyles;

			// red square from (-1000, -1000) to (1000, 1000)
			fillStyles = new System.Collections.ArrayList();
			fillStyles.Add(new SolidFill(new RGB(255, 0, 0, 255)));
			lineStyles = new System.Collections.ArrayList();
			Shape shape = new Shape();
			StyleChangeRecord styleChangeRecord;
			// Change fill style
			styleChangeRecord = new StyleChangeRecord(-1000, -1000);
			// Fill style indices count from 1, so 1 selects the red SolidFill, the only entry in
			// fillStyles.
			styleChangeRecord.AltFillStyle = 1;
			shape.Add(styleChangeRecord);
			// Edges are relative moves of +2000 x, +2000 y, -2000 x and -2000 y, which return to
			// (-1000, -1000) and close the square inside the Rect bounds.
			shape.Add(new StraightEdgeRecord(2000, 0));
			shape.Add(new StraightEdgeRecord(0, 2000));
			shape.Add(new StraightEdgeRecord(-2000, 0));
			shape.Add(new StraightEdgeRecord(0, -2000));
			DefineShape squareShape = new DefineShape(flash.NewIdentifier(),
				new Rect(-1000, -1000, 1000, 1000), fillStyles, lineStyles, shape);
			flash.Add(squareShape);

			// create a sprite with a square inside
			DefineSprite squareSprite = new DefineSprite(flash.NewIdentifier());
			PlaceObject2 placeObject = new PlaceObject2(squareShape.ShapeId, 1);
			placeObject.CharacterType = PlaceType.New;
			placeObject.TransformMatrix = new Matrix();
			squareSprite.Add(placeObject);
			squareSprite.Add(new ShowFrame());
			flash.Add(squareSprite);

			// place the sprite
			placeObject = new PlaceObject2(squareSprite.SpriteId, 1);
			placeObject.CharacterType = PlaceType.New;

			Matrix matrix;
			matrix = new Matrix(2000, 2000);
			placeObject.TransformMatrix = matrix;
			flash.Add(placeObject);
			flash.Add(new ShowFrame());

			// create some moving squares of different colors
			for (int i = 2; i <= 50; i += 1)
			{
				// Modify with the same second argument, 1, used when the sprite was placed updates
				// that one placement, so no new object is added.
				placeObject = new PlaceObject2(0, 1);
				placeObject.CharacterType = PlaceType.Modify;
				// Colour channels are halved, then offset. As i runs from 2 to 50, the first
				// offset falls from 245 to 0 and the third rises from 10 to 255, since 5.1 * 50 =
				// 255.
				CXForm colorTransform = new CXForm(0.5f, 0.5f, 0.5f, 1.0f,
					(int)Math.Round(255d - 5.1 * i),
					0,
					(int)Math.Round(i * 5.1f),
					0);
				placeObject.ColorTransform = colorTransform;

				matrix = new Matrix(2000, 2000);
				// The angle grows by 7.2 per frame, from 14.4 at i = 2 to 360 at i = 50.
				matrix.Rotate(7.2 * i);
				placeObject.TransformMatrix = matrix;

				flash.Add(placeObject);
				flash.Add(new ShowFrame());
			}

			for (int i = 2; i <= 50; i += 1)
			{
				placeObject = new PlaceObject2(0, 1);
				placeObject.CharacterType = PlaceType.Modify;
				// This is the same sweep with the falling offset moved to third place and the
				// rising one to second.
				CXForm colorTransform = new CXForm(0.5f, 0.5f, 0.5f, 1.0f,
					0,
					(int)Math.Round(i * 5.1f),
					(int)Math.Round(255d - 5.1 * i),
					0);
				placeObject.ColorTransform = colorTransform;

				matrix = new Matrix(2000, 2000);
				matrix.Rotate(7.2 * i);
				placeObject.TransformMatrix = matrix;

				flash.Add(placeObject);
				flash.Add(new ShowFrame());
			}

			for (int i = 2; i <= 50; i += 1)
			{
				placeObject = new PlaceObject2(0, 1);
				placeObject.CharacterType = PlaceType.Modify;
				CXForm colorTransform = new CXForm(0.5f, 0.5f, 0.5f, 1.0f,
					(int)Math.Round(i * 5.1f),
					(int)Math.Round(255d - 5.1 * i),
					0,
					0);
				placeObject.ColorTransform = colorTransform;

				matrix = new Matrix(2000, 2000);
				matrix.Rotate(7.2 * i);
				placeObject.TransformMatrix = matrix;

				flash.Add(placeObject);
				flash.Add(new ShowFrame());
			}

			// The top level holds 148 frames, one after the sprite placement and 49 per loop, so
			// at 12 frames per second the movie lasts about 12.3 seconds.
			flash.FrameRate = 12;
			flash.FrameSize = new Rect(0, 0, 4000, 4000);

			return flash;
		}
	}
}
