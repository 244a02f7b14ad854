/*
 * Builds a vertically scrolling list of pallets and scrolls it with touch or mouse drags; each
 * pallet is a GUITexture with a photo and a text label as children. Update builds the list on the
 * first frame the object is active. After that, Update applies inertia, springs the list back past
 * either end and hides off-screen pallets. OnMouseDown shrinks the pressed pallet and stops any
 * spring-back tween, OnMouseDrag moves the shared parent and sets speed, and OnMouseUp restores
 * every pallet and hands speed back to Update. All pallets move together through the parent's
 * transform y, which is kept in screen-height units.
 */
using UnityEngine;

public class ScrollTest : MonoBehaviour 
{
	public Texture palletTexture;
	public Texture photoTexture;
	public GUITexture background;
	public Font labelFont;
	/// <summary>
	/// These layout fields, along with totalPallets and contentHeight below, are overwritten by
	/// CreateScrollview, so Inspector values are replaced once the list is built.
	/// </summary>
	public float palletWidth;
	public float palletHeight;
	public float photoSide;
	public float photoGapX;
	public float photoGapY;
	public int labelSize;
	public int totalPallets;
	public float contentHeight;
	/// <summary>
	/// Index i holds pallet number i+1. Each pallet's child 0 is its photo and child 1 is its
	/// label, an order the input handlers rely on through GetChild.
	/// </summary>
	GameObject[] palletsArray;
	/// <summary>
	/// Parent of every pallet; its transform y is the scroll offset in screen heights, converted to
	/// pixels in parentPositionInPixels each Update.
	/// </summary>
	GameObject parent;
	Vector2 scrollPosition;
	Vector2 prevPoint;
	Vector2 parentPositionInPixels;
	/// <summary>
	/// Scroll velocity in pixels per frame; a positive value lowers the parent's y.
	/// </summary>
	float speed;
	float palletGap;
	/// <summary>
	/// Largest allowed parent y, in screen heights; it is 0 when all pallets fit on screen.
	/// </summary>
	float lowerEnd;
	/// <summary>
	/// Set to 1 while a press is held, so that Update leaves the position to OnMouseDrag.
	/// </summary>
	int isTouched;
	/// <summary>
	/// Stays 0 until CreateScrollview has run; every handler does nothing before then.
	/// </summary>
	int isInitialized;
	/// <summary>
	/// Scale applied to a pressed pallet, its photo and its label.
	/// </summary>
	float buttonPressFraction;

	void Awake()
	{
	}

	// Use this for initialization
	void Start ()
	{

	}

	void CreateScrollview()
	{
		Application.targetFrameRate = 60;
		totalPallets = 31;
		isTouched = 0;
		buttonPressFraction = 0.95f;
		//background shit
		guiTexture.pixelInset = new Rect(guiTexture.pixelInset.x*(Screen.width/480.0f),guiTexture.pixelInset.y*(Screen.height/320.0f),guiTexture.pixelInset.width*(Screen.width/480.0f),guiTexture.pixelInset.height*(Screen.height/320.0f));
		// Like this object's own inset above, the background is scaled from a 480x320 layout: on a
		// 960x640 screen every inset value doubles.
		background.guiTexture.pixelInset = new Rect(background.guiTexture.pixelInset.x*(Screen.width/480.0f),background.guiTexture.pixelInset.y*(Screen.height/320.0f),background.guiTexture.pixelInset.width*(Screen.width/480.0f),background.guiTexture.pixelInset.height*(Screen.height/320.0f));
		// The gap scales with width only: 2.5 px at 480 wide, 5 px at 960.
		palletGap = (Screen.width/480.0f)*2.5f;//the space between pallets (vertical)
		palletWidth = guiTexture.pixelInset.width - palletGap*2f;	//horizontal side of a pallet
		// Pallet height is 0.3 of this object's scaled width; the photo size, photo margins and
		// font size below are all fractions of it.
		palletHeight = guiTexture.pixelInset.width*45.0f/150.0f; //tweaked according to the negative space in the image file
		photoSide = palletHeight*0.72f;
		photoGapX = 0.055f*palletWidth;
		photoGapY = 0.145f*palletHeight;
		// The cast truncates: a 48 px pallet gives a font size of 15.
		labelSize = (int)(palletHeight*0.3125);
		print(palletHeight);

		palletsArray = new GameObject[totalPallets];
		parent = new GameObject("Pallets");
		
		// The loop is 1-based, so the first pallet sits one pallet-plus-gap below the top edge.
		// For example, at height 320 with pallet height 48 and gap 2.5, pallet 1 gets y = 269.5
		// and pallet 2 gets y = 219.
		for(int i = 1; i <= totalPallets; i++)
		{
			Vector2 position = new Vector2(palletGap,(Screen.height - (palletHeight+palletGap)*(i)));
			// After the loop this holds the last pallet's y, which is used below for the scroll
			// limit.
			contentHeight = position.y;
			
			//create pallet
			GameObject pallet = new GameObject();
			pallet.transform.position = new Vector3(0,0,5);
			pallet.AddComponent<GUITexture>();
			pallet.guiTexture.texture = palletTexture;
			// The half screen added to x and y and the full screen subtracted from width and
			// height are undone by the hit-test rectangles in the mouse handlers. The effective
			// rectangle is therefore position by palletWidth by palletHeight.
			pallet.guiTexture.pixelInset = new Rect(Screen.width/2f + position.x, Screen.height/2f + position.y , palletWidth-Screen.width,palletHeight-Screen.height);
			pallet.transform.parent = parent.transform;

			//create photo
			GameObject photo = new GameObject();
			// A z of 11, versus the pallet's 5, layers the photo above the pallet.
			photo.transform.position = new Vector3(0,0,11);
			photo.AddComponent<GUITexture>();
			photo.guiTexture.texture = photoTexture;
			photo.guiTexture.pixelInset = new Rect(Screen.width/2f + position.x + photoGapX, Screen.height/2f + position.y + photoGapY, photoSide-Screen.width,photoSide - Screen.height);
			// Parented before the label, so it becomes child 0.
			photo.transform.parent= pallet.transform;

			GameObject label = new GameObject();
			label.transform.position = new Vector3(0,0,11);
			label.AddComponent<GUIText>();	
			label.guiText.text = string.Empty + i + ". Zensalio\n28";
			label.guiText.alignment = TextAlignment.Center;
			label.guiText.font = labelFont;
			label.guiText.fontSize = labelSize;
			label.guiText.anchor = TextAnchor.MiddleLeft;
			label.guiText.fontStyle = FontStyle.Bold;
			label.guiText.material.color = Color.white;
			// The label sits 35% across the pallet and at its vertical centre, using the same
			// unshifted position as the effective rectangle.
			label.guiText.pixelOffset = new Vector2(position.x  + palletWidth*0.35f, position.y +  palletHeight*0.5f);

			label.transform.parent = pallet.transform;

			palletsArray[i-1] = pallet;
		}
		// Example: a last y of -1245.5 with gap 2.5 at height 320 gives lowerEnd (1245.5 + 2.5) /
		// 320 = 3.9. The parent may then rise 3.9 screen heights, leaving the last pallet one gap
		// above the bottom.
		if(contentHeight < 0)
		{
			lowerEnd = (-contentHeight + palletGap)/Screen.height;
		}
		else
		{
			lowerEnd = 0f;
		}
		// Set last, so that Update and the handlers only run on a complete list.
		isInitialized = 1;
	}

	// Update is called once per frame
	void Update ()
	{
		if(isInitialized == 1)
		{

			// Inertia applies only while no press is held.
			if(isTouched == 0)
			{
				if(speed>0)
				{
					// Speed shrinks by a factor of 1.05 per frame in either direction. For
					// example, a speed of 10 drops below 0.3 after about 72 frames, and the next
					// check then zeroes it.
					speed /=1.05f;
				}
				if(speed<0)
				{
					speed/=1.05f;
				}
				if(speed> -0.3 && speed<0.3)
				{
					speed = 0;
				}

				// Pixel speed is divided by screen height because the parent's y is in screen
				// heights.
				parent.transform.position = new Vector3((parent.transform.position.x),(parent.transform.position.y - speed/Screen.height),parent.transform.position.z);
				// Past the top (y below 0) or past lowerEnd, a 0.3 s easing tween pulls the parent
				// back. This is issued every frame while the parent is out of range, and
				// OnMouseDown stops it.
				if(parent.transform.position.y < 0)
				{
				iTween.MoveTo(parent,iTween.Hash("position",new Vector3(parent.transform.position.x,0 , parent.transform.position.z),"time",0.3f,"easetype",iTween.EaseType.easeOutExpo));
				}
				if(parent.transform.position.y > lowerEnd)
				{
					iTween.MoveTo(parent,iTween.Hash("position",new Vector3(parent.transform.position.x,lowerEnd , parent.transform.position.z),"time",0.3f,"easetype",iTween.EaseType.easeOutExpo));
				}
			}

			// Kept for the hit tests in the mouse handlers, which subtract it from the pointer y
			// instead of moving the rectangles.
			parentPositionInPixels.y = parent.transform.position.y*(Screen.height);

			for(int i= 0;i<palletsArray.Length;i++)
			{
				
				// Turns off a pallet's own texture when its scrolled y is more than one pallet
				// height above the screen top or more than two heights below the bottom edge.
				if( ((palletsArray[i].guiTexture.pixelInset.y -Screen.height/2f)+parentPositionInPixels.y) > Screen.height+ palletHeight || ((palletsArray[i].guiTexture.pixelInset.y -Screen.height/2f)+parentPositionInPixels.y) < -palletHeight*2)
				{
					palletsArray[i].guiTexture.active = false;
				}
				else
				{
					palletsArray[i].guiTexture.active = true;
				}
			}
		}
		// Building happens here, after the scrolling block, so the first active frame only
		// constructs the list and scrolling starts on the next frame.
		if(transform.active && isInitialized == 0)
		{
			CreateScrollview();
		}
	}

	void OnMouseDown()
	{
		if(isInitialized == 1)
		{
			Vector2 thisPoint = new Vector2(Input.mousePosition.x,Input.mousePosition.y);
		
			for(int i= 0;i<palletsArray.Length;i++)
			{
				Rect palletRect = new Rect(palletsArray[i].guiTexture.pixelInset.x-Screen.width/2f,palletsArray[i].guiTexture.pixelInset.y- Screen.height/2f,palletsArray[i].guiTexture.pixelInset.width+Screen.width,palletsArray[i].guiTexture.pixelInset.height+Screen.height);
				
				// The pointer y minus the scroll offset is compared with the unscrolled rectangle,
				// which tests the pallet where it is drawn.
				if(palletRect.Contains(new Vector2(thisPoint.x,thisPoint.y-parentPositionInPixels.y)))
				{
					
					float xTranslate,yTranslate;

					float newWidth = palletsArray[i].guiTexture.pixelInset.width+Screen.width; //pallet width including screen subtraction
					// Shrinks the pressed pallet about its centre. A 400 px wide pallet moves
					// right by 400 × 0.05 / 2 = 10 and becomes 380 wide; the screen width is then
					// subtracted again to match the stored form.
					xTranslate = newWidth*(1-buttonPressFraction)/2;//amount to translate x
					newWidth = newWidth*buttonPressFraction-Screen.width;

					float newHeight = palletsArray[i].guiTexture.pixelInset.height+Screen.height;
					yTranslate = newHeight*(1-buttonPressFraction)/2;
					newHeight = newHeight*buttonPressFraction-Screen.height;

					palletsArray[i].guiTexture.pixelInset = new Rect(palletsArray[i].guiTexture.pixelInset.x +xTranslate, palletsArray[i].guiTexture.pixelInset.y + yTranslate,newWidth,newHeight);

					//photos shit
					float newPhotoSide = (newHeight+Screen.height)*0.72f;
					// The photo's size and gaps use the same fractions as CreateScrollview,
					// applied to the shrunken pallet, so the photo shrinks with it.
					float newPhotoGapX = 0.055f*(newWidth + Screen.width);
					float newPhotoGapY = 0.145f*(newHeight+Screen.height);
					(palletsArray[i].transform.GetChild(0)).guiTexture.pixelInset = new Rect (palletsArray[i].guiTexture.pixelInset.x + newPhotoGapX, palletsArray[i].guiTexture.pixelInset.y +  newPhotoGapY, newPhotoSide-Screen.width, newPhotoSide-Screen.height);
					//labels
					(palletsArray[i].transform.GetChild(1)).guiText.fontSize = (int)(labelSize*buttonPressFraction);	
				}
			}
			// Stops any spring-back tween so that the drag controls the position.
			iTween.Stop(parent);
			isTouched = 1;
			// Start point for the first OnMouseDrag delta.
			prevPoint = thisPoint;
		}
	}

	void OnMouseDrag()
	{
		if(isInitialized == 1)
		{
			Vector2 thisPoint = new Vector2(Input.mousePosition.x,Input.mousePosition.y);
			// Vertical pointer movement since the last call, scaled by deltaTime × 60 so that a
			// frame at 60 fps counts as 1. At 30 fps, a 10 px move gives 20.
			speed = ((prevPoint.y - thisPoint.y))*Time.deltaTime*60;
			// Beyond either end the drag moves the list a quarter as far, giving resistance before
			// Update springs it back.
			if(parent.transform.position.y < 0)
			{
				speed /= 4;
			}
			if(parent.transform.position.y > lowerEnd)//lower end represents the point at which the scrollview will stop scrolling
			{
				speed /= 4;
			}
			parent.transform.position = new Vector3((parent.transform.position.x),(parent.transform.position.y - speed/Screen.height),parent.transform.position.z);
			
			// Once the pointer moves, every pallet, pressed or not, is reset to its base layout,
			// photo and font size, so a press that turns into a drag loses its shrink.
			if(speed != 0)
			{
				for(int i= 0;i<palletsArray.Length;i++)
				{
					Rect palletRect = new Rect(palletsArray[i].guiTexture.pixelInset.x-Screen.width/2f,palletsArray[i].guiTexture.pixelInset.y- Screen.height/2f,palletsArray[i].guiTexture.pixelInset.width+Screen.width,palletsArray[i].guiTexture.pixelInset.height+Screen.height);
					
					if(palletRect.Contains(new Vector2(thisPoint.x,thisPoint.y-parentPositionInPixels.y)))
					{		
						// Base layout is recomputed from the index with the same formula as
						// CreateScrollview, using i+1 for the 1-based number.
						Vector2 position = new Vector2(palletGap,(Screen.height - (palletHeight+palletGap)*(i+1)));
						palletsArray[i].guiTexture.pixelInset = new Rect(Screen.width/2f + position.x,Screen.height/2f + position.y,palletWidth-Screen.width,palletHeight-Screen.height);

						//photos shit
						(palletsArray[i].transform.GetChild(0)).guiTexture.pixelInset= new Rect (Screen.width/2f + position.x + photoGapX ,Screen.height/2f + position.y + photoGapY, photoSide-Screen.width,photoSide-Screen.height);
						(palletsArray[i].transform.GetChild(1)).guiText.fontSize = labelSize;	
					}
					else
					{
						Vector2 position = new Vector2(palletGap,(Screen.height - (palletHeight+palletGap)*(i+1)));
						palletsArray[i].guiTexture.pixelInset = new Rect(Screen.width/2f + position.x,Screen.height/2f + position.y,palletWidth-Screen.width,palletHeight-Screen.height);
						
						//photos shit
						(palletsArray[i].transform.GetChild(0)).guiTexture.pixelInset= new Rect (Screen.width/2f + position.x + photoGapX ,Screen.height/2f + position.y + photoGapY, photoSide-Screen.width,photoSide-Screen.height);
						(palletsArray[i].transform.GetChild(1)).guiText.fontSize = labelSize;	
					}
				}
			}
			// Keeps the next delta relative to this call.
			prevPoint = thisPoint;
		}
	}

	void OnMouseUp()
	{
		if(isInitialized == 1)
		{
			Vector2 thisPoint = new Vector2(Input.mousePosition.x,Input.mousePosition.y);

			// Restores every pallet to its base size, as OnMouseDrag does, whether or not the
			// release is over it.
			for(int i= 0;i<palletsArray.Length;i++)
			{
				
				Rect palletRect = new Rect(palletsArray[i].guiTexture.pixelInset.x-Screen.width/2f,palletsArray[i].guiTexture.pixelInset.y- Screen.height/2f,palletsArray[i].guiTexture.pixelInset.width+Screen.width,palletsArray[i].guiTexture.pixelInset.height+Screen.height);
				if(palletRect.Contains(new Vector2(thisPoint.x,thisPoint.y-parentPositionInPixels.y)))
				{
					Vector2 position = new Vector2(palletGap,(Screen.height - (palletHeight+palletGap)*(i+1)));
					palletsArray[i].guiTexture.pixelInset = new Rect(Screen.width/2f + position.x,Screen.height/2f + position.y,palletWidth-Screen.width,palletHeight-Screen.height);
				
					(palletsArray[i].transform.GetChild(0)).guiTexture.pixelInset = new Rect (Screen.width/2f + position.x + photoGapX,Screen.height/2f + position.y + photoGapY, photoSide-Screen.width,photoSide-Screen.height);
					(palletsArray[i].transform.GetChild(1)).guiText.fontSize = labelSize;	
				}
				else
				{
					Vector2 position = new Vector2(palletGap,(Screen.height - (palletHeight+palletGap)*(i+1)));
					palletsArray[i].guiTexture.pixelInset = new Rect(Screen.width/2f + position.x,Screen.height/2f + position.y,palletWidth-Screen.width,palletHeight-Screen.height);
					
					//photos shit
					(palletsArray[i].transform.GetChild(0)).guiTexture.pixelInset = new Rect (Screen.width/2f + position.x + photoGapX,Screen.height/2f + position.y + photoGapY, photoSide-Screen.width,photoSide-Screen.height);
					(palletsArray[i].transform.GetChild(1)).guiText.fontSize = labelSize;	
				}
			}
			// Clearing the flag hands the last drag speed to Update, which continues the motion as
			// inertia.
			isTouched = 0;
		}
	}
}
