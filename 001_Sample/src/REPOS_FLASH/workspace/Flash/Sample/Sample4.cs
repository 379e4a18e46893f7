using System;
using System.Collections;
using Aspose.Flash;
using Aspose.Flash.Basic;
using Aspose.Flash.Control;
using Aspose.Flash.DisplayList;
using Aspose.Flash.Shapes;

namespace Sample4
{
	/// <summary>
	/// Builds two movies, writes each to a file, then joins the two files into a third.
	/// </summary>
	class Sample4
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			Sample4 TestSample = new Sample4();
			
			// sample1.swf and sample2.swf must be written before AddFlashFile reads them back by
			// path. Both paths are relative to the current folder.
			FlashContainer Flash1 = TestSample.Sample1();
			Flash1.WriteToFile("sample1.swf");

			FlashContainer Flash2 = TestSample.Sample2();
			Flash2.WriteToFile("sample2.swf");

			// The files are added in this order, so the joined movie plays sample1 first.
			FlashContainer Flash = new FlashContainer();
			Flash.AddFlashFile("sample1.swf");
			Flash.AddFlashFile("sample2.swf");
			Flash.WriteToFile("combine_sample.swf");
		}
		/// <summary>
		/// A red square, 2000 twips a side and centred on the origin, turned frame by frame. One
		/// placement plus 49 frames from each of three loops gives 148 frames.
		/// </summary>
		private FlashContainer Sample1()
		{
			FlashContainer container = new FlashContainer();

			SetBackgroundColor background = new SetBackgroundColor(new RGB(255, 255, 255, 255));
			container.Add(background);
	
			ArrayList fillstyles = new ArrayList();
			fillstyles.Add(new SolidFill(new RGB(255, 0, 0, 255)));

			ArrayList linestyles = new ArrayList();

			Shape shape = new Shape();
			
			// The pen starts at the top-left corner, and the four edges below bring it back there
			// to close the outline. The outline must stay inside the bounds Rect given to
			// DefineShape.
			StyleChangeRecord style = new StyleChangeRecord(-1000, -1000);
			// 1-based index into fillstyles, so 1 is the red solid fill and 0 would mean no fill.
			style.AltFillStyle = 1;

			shape.Add(style);
			
			shape.Add(new StraightEdgeRecord(2000, 0));
			shape.Add(new StraightEdgeRecord(0, 2000));
			shape.Add(new StraightEdgeRecord(-2000, 0));
			shape.Add(new StraightEdgeRecord(0, -2000));

			// The bounds match the outline's corners at ±1000.
			DefineShape defineShape = new DefineShape(container.NewIdentifier(), new Rect(-1000, -1000, 1000, 1000), 
				fillstyles, linestyles, shape);
			
			container.Add(defineShape);

			//Create DefineSprite (not sprite and not MovieClip)
			DefineSprite defineSprite = new DefineSprite(container.NewIdentifier());
			
			//Add shape to DefineSprite (not sprite and not MovieClip)
			PlaceObject2 placeObject2 = new PlaceObject2(defineShape.ShapeId, 1);
			placeObject2.CharacterType = PlaceType.New;
			// An identity matrix keeps the shape at the sprite's origin, so the sprite's placement
			// alone decides where the square lands.
			placeObject2.TransformMatrix = new Aspose.Flash.Basic.Matrix();
			defineSprite.Add(placeObject2);
			defineSprite.Add(new ShowFrame());
			
			container.Add(defineSprite);

			//Add DefineSprite (not sprite and not MovieClip) to a FlashContainer
			//We add 1 Clip to the FlashContainer
			placeObject2 = new PlaceObject2(defineSprite.SpriteId, 1);
			placeObject2.CharacterType = PlaceType.New;
			// Puts the sprite's origin, and so the square's centre, in the middle of the 4000 by
			// 4000 frame.
			placeObject2.TransformMatrix = new Aspose.Flash.Basic.Matrix(2000, 2000);
			container.Add(placeObject2);
			container.Add(new ShowFrame());
			
			//copy the same instance of clip (clip that we added - DefineSprite (not sprite and not MovieClip)) 
			//to appropriate position  
			for(int i = 2; i<=50; i++)
			{
				//refer to DisplayList.PlaceObject2 + suppose CharacterId for index = 0
				placeObject2 = new PlaceObject2(0, 1);
				
				//This is not new instance, but reference to old 
				placeObject2.CharacterType = PlaceType.Modify;
				// Halves each channel, then adds, so red falls and blue rises with i. The (int)
				// casts truncate: i = 2 gives a red add of 244 (from 244.8) and a blue add of 10
				// (from 10.2).
				placeObject2.ColorTransform = new CXForm(0.5f, 0.5f, 0.5f, 1f, 
					(int)(255 - 255d/50 * i), 0, (int)(255f/50 * i), 0);

				// Built afresh each frame because the placement sets the whole matrix. The angle
				// is absolute, 7.2 degrees times i (14.4 at i = 2, 360 at i = 50), not added to
				// the last frame's turn. The move to 2000, 2000 is repeated so the centre stays
				// put.
				Aspose.Flash.Basic.Matrix matrix = new Aspose.Flash.Basic.Matrix(2000, 2000);
				matrix.Rotate(360d / 50 * i);
				placeObject2.TransformMatrix = matrix;
				
				//Add reference to clip 
				container.Add(placeObject2);

				//add Frame
				container.Add(new ShowFrame());
			}
			// The same turn again, with green rising and blue falling. Because i starts at 2, each
			// loop adds 49 frames.
			for(int i = 2; i<=50; i++)
			{
				//refer to DisplayList.PlaceObject2 + suppose CharacterId for index = 0
				placeObject2 = new PlaceObject2(0, 1);
				
				//This is not new instance, but reference to old 
				placeObject2.CharacterType = PlaceType.Modify;
				placeObject2.ColorTransform = new CXForm(0.5f, 0.5f, 0.5f, 1f, 
					0, (int)(255f/50 * i), (int)(255 - 255d/50 * i), 0);

				Aspose.Flash.Basic.Matrix matrix = new Aspose.Flash.Basic.Matrix(2000, 2000);
				matrix.Rotate(360d / 50 * i);
				placeObject2.TransformMatrix = matrix;
				
				//Add reference to clip 
				container.Add(placeObject2);

				//add Frame
				container.Add(new ShowFrame());
			}
			// A third turn, with red rising and green falling.
			for(int i = 2; i<=50; i++)
			{
				//refer to DisplayList.PlaceObject2 + suppose CharacterId for index = 0
				placeObject2 = new PlaceObject2(0, 1);
				
				//This is not new instance, but reference to old 
				placeObject2.CharacterType = PlaceType.Modify;
				placeObject2.ColorTransform = new CXForm(0.5f, 0.5f, 0.5f, 1f, 
					(int)(255f/50 * i), (int)(255 - 255d/50 * i), 0, 0);

				Aspose.Flash.Basic.Matrix matrix = new Aspose.Flash.Basic.Matrix(2000, 2000);
				matrix.Rotate(360d / 50 * i);
				placeObject2.TransformMatrix = matrix;
				
				//Add reference to clip 
				container.Add(placeObject2);

				//add Frame
				container.Add(new ShowFrame());
			}

			// 4000 twips is 200 pixels at 20 twips a pixel.
			container.FrameRate = 12;
			container.FrameSize = new Rect(0, 0, 4000, 4000);

			return container;
		}

		/// <summary>
		/// A 1000-twip square that travels clockwise round the frame's edge, 120 twips a frame. One
		/// placement plus four loops of 25 gives 101 frames.
		/// </summary>
		private FlashContainer Sample2()
		{
			FlashContainer container = new FlashContainer();

			SetBackgroundColor background = new SetBackgroundColor(new RGB(0, 255, 255, 255));
			container.Add(background);
	
			ArrayList fillstyles = new ArrayList();
			fillstyles.Add(new SolidFill(new RGB(255, 0, 0, 255)));

			ArrayList linestyles = new ArrayList();

			Shape shape = new Shape();
			
			// Starts at the top-right corner (500, -500). The edges go down, left, up and right,
			// back to the start, inside the ±500 bounds.
			StyleChangeRecord style = new StyleChangeRecord(500, -500);
			style.AltFillStyle = 1;

			shape.Add(style);
			
			shape.Add(new StraightEdgeRecord(0, 1000));
			shape.Add(new StraightEdgeRecord(-1000, 0));
			shape.Add(new StraightEdgeRecord(0, -1000));
			shape.Add(new StraightEdgeRecord(1000, 0));
			
			DefineShape defineShape = new DefineShape(container.NewIdentifier(), new Rect(-500, -500, 
				500, 500), fillstyles, linestyles, shape);
			
			container.Add(defineShape);

			//Create DefineSprite (not sprite and not MovieClip)
			DefineSprite defineSprite = new DefineSprite(container.NewIdentifier());
			
			//Add shape to DefineSprite (not sprite and not MovieClip)
			PlaceObject2 placeObject2 = new PlaceObject2(defineShape.ShapeId, 1);
			
			placeObject2.CharacterType = PlaceType.New;
			placeObject2.TransformMatrix = new Aspose.Flash.Basic.Matrix();
			defineSprite.Add(placeObject2);
			defineSprite.Add(new ShowFrame());
			
			container.Add(defineSprite);

			//Add DefineSprite (not sprite and not MovieClip) to a FlashContainer
			//We add 1 Clip to the FlashContainer
			placeObject2 = new PlaceObject2(defineSprite.SpriteId, 1);
			placeObject2.CharacterType = PlaceType.New;
			// The square is centred on its origin, so a move to 500, 500 puts its top-left corner
			// at the frame's corner.
			placeObject2.TransformMatrix = new Aspose.Flash.Basic.Matrix(500, 500);
			container.Add(placeObject2);
			container.Add(new ShowFrame());
			
			//copy the same instance of clip (clip that we added - DefineSprite (not sprite and not MovieClip)) 
			//to appropriate position  
			for(int i = 1; i<=25; i++)
			{
				//refer to DisplayList.PlaceObject2 + suppose CharacterId for index = 0
				placeObject2 = new PlaceObject2(0, 1);
				// Depth 1 must match the New placement above, since a Modify placement changes
				// whatever sits at that depth.
				placeObject2.CharacterType = PlaceType.Modify;

				// x runs from 620 to 3500 (500 + 120 × 25) along the top.
				placeObject2.TransformMatrix = new Aspose.Flash.Basic.Matrix(500 + 120 * i, 500);
				
				// With a red add of 255, red stays full whatever the halving. The blue add rises
				// from 10 at i = 1.
				placeObject2.ColorTransform = new CXForm(0.5f, 0.5f, 0.5f, 1f, 
					255, 0, (int)(255d/25 * i), 0);

				//Add reference to clip 
				container.Add(placeObject2);

				//add Frame
				container.Add(new ShowFrame());
			}
			for(int i = 1; i<=25; i++)
			{
				//refer to DisplayList.PlaceObject2 + suppose CharacterId for index = 0
				placeObject2 = new PlaceObject2(0, 1);
				placeObject2.CharacterType = PlaceType.Modify;

				// Down the right side at x 3500.
				placeObject2.TransformMatrix = new Aspose.Flash.Basic.Matrix(3500, 500 + 120 * i);
				
				placeObject2.ColorTransform = new CXForm(0.5f, 0.5f, 0.5f, 1f, 
					255, (int)(255d/25 * i), 255, 0);

				//Add reference to clip 
				container.Add(placeObject2);

				//add Frame
				container.Add(new ShowFrame());
			}
			for(int i = 1; i<=25; i++)
			{
				//refer to DisplayList.PlaceObject2 + suppose CharacterId for index = 0
				placeObject2 = new PlaceObject2(0, 1);
				placeObject2.CharacterType = PlaceType.Modify;

				// Back along the bottom, x from 3380 down to 500.
				placeObject2.TransformMatrix = new Aspose.Flash.Basic.Matrix(3500 - 120 * i, 3500);
				
				placeObject2.ColorTransform = new CXForm(0.5f, 0.5f, 0.5f, 1f, 
					255, 255, 255 - (int)(255d/25 * i), 0);

				//Add reference to clip 
				container.Add(placeObject2);

				//add Frame
				container.Add(new ShowFrame());
			}
			for(int i = 1; i<=25; i++)
			{
				//refer to DisplayList.PlaceObject2 + suppose CharacterId for index = 0
				placeObject2 = new PlaceObject2(0, 1);
				placeObject2.CharacterType = PlaceType.Modify;
		
				// Up the left side, ending at 500, 500 where the square started.
				placeObject2.TransformMatrix = new Aspose.Flash.Basic.Matrix(500, 3500 - 120 * i);
				
				placeObject2.ColorTransform = new CXForm(0.5f, 0.5f, 0.5f, 1f, 
					255, 255 - (int)(255d/25 * i), 0, 0);
				
				//Add reference to clip 
				container.Add(placeObject2);

				//add Frame
				container.Add(new ShowFrame());
			}

			container.FrameRate = 12;
			container.FrameSize = new Rect(0, 0, 4000, 4000);
			return container;
		}
	}
}
