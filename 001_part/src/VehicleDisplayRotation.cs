/*
 * Runs a vehicle selection and garage screen: it shows one car at a time with its stats bars, and
 * lets the player buy cars, paints, tyres and stat upgrades. All progress is kept in PlayerPrefs
 * under keys suffixed with the car number and, for paints and tyres, the item number, so
 * "paintStatus3_2" is paint 2 on car 3. Other components drive the screen by writing the public
 * static fields (targetDisplayedCar, selectedColour, selectedTyre, selectedUpgrade,
 * buyVehicleFlag, cashBoughtFlag, navigate). Update polls those fields each frame and turns any
 * change into a display refresh, an alert or a purchase. Awake must run first, because Start and
 * Update index the price and stat tables it builds.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class VehicleDisplayRotation : MonoBehaviour {
	
	/// <summary>
	/// Degrees of Y rotation applied by the latest drag event, clamped to the range -5..5 in
	/// OnMouseDrag.
	/// </summary>
	public float speed;
	private Vector3 prevPoint;
	/// <summary>
	/// One-based car number requested by other code; Update compares it with currentlyDisplayedCar
	/// to detect a switch.
	/// </summary>
	public static int targetDisplayedCar;	
	public static int totalVehicles;
	public static int selectedColour;
	public static int selectedTyre;
	public static int selectedUpgrade;
	/// <summary>
	/// Colour and tyre actually applied to the shown car. Update compares them with the static
	/// selectedColour and selectedTyre to detect a new choice, and showAlert(5) and hideAlert(1)
	/// copy them back to cancel one.
	/// </summary>
	public int currentColour;
	public int currentTyre;
	/// <summary>
	/// Which alert was opened last (1 car, 2 paint, 3 tyre, 4 upgrade, 5 refused); it decides what
	/// a confirmed purchase buys.
	/// </summary>
	public int currentPurchase;
	public GUITexture frameRight;
	public GUITexture frameLeft;
	public static int navigate;
	public static int navigateBackUp;
	public AudioClip closeSound;
	public AudioClip cashSound;
	public AudioClip tickSound;
	
	/// <summary>
	/// One-based like targetDisplayedCar, so the car's object sits at
	/// vehiclesArray[currentlyDisplayedCar-1]. The value set in the inspector is shown by Start,
	/// and the first Update switches to the saved car if it differs.
	/// </summary>
	public int currentlyDisplayedCar;
	public Transform[] vehiclesArray;
	/// <summary>
	/// Must be at least as long as vehiclesArray, because both arrays are walked with the same
	/// index.
	/// </summary>
	public Transform[] vehiclesReflectonArray;
	public Font font;
	public Transform labelPrefab;
	public GUITexture speedBar;
	public GUITexture handlingBar;
	public GUITexture breakBar;
	public GUITexture speedMaxLine;
	public GUITexture handlingMaxLine;
	public GUITexture breakMaxLine;
	public GUITexture cashGui;
	public Transform featuresGroup;
	public Transform lockGroup;
	public Transform alertGroup;
	public GUITexture buyButton;
	public GUITexture getcoinsButton;
	public Transform hideBg;
	public static bool featuresVisible;
	
	/// <summary>
	/// Full bar widths, captured in Start before the bars are shrunk to their percentages; every
	/// later bar width is scaled from these.
	/// </summary>
	public float speedWidth;
	public float handlingWidth;
	public float breakWidth;
	/// <summary>
	/// Per-car stat ceilings indexed by car number; reaching one makes that stat's upgrade price
	/// -1.
	/// </summary>
	public float[] speedMaximum;
	public float[] handlingMaximum;
	public float[] breakMaximum;
	
	/// <summary>
	/// Starting stat values per car, used as defaults for the PlayerPrefs reads and as the base of
	/// the upgrade price formula.
	/// </summary>
	private  float[] speedPercent;
	private  float[] handlingPercent;
	private  float[] breakPercent;
	private  int[] vehiclePrice;
	public static int[] paintPrice;
	public static int[] tyrePrice;
	public static int[] upgradePrice;
	
	private float speedSelected;
	private float handlingSelected;
	private float breakSelected;
	
	private int availableCash;
	private AKLabel speedLabel;
	private AKLabel handlingLabel;
	private AKLabel breakLabel;
	private AKLabel cashLabel;
	private AKLabel alertLabel;
	private AKLabel vehiclePriceLabel;
	
	public GUITexture colourBorder;
	public GUITexture tyreBorder;
	public static Vector2 colourBorderPosition = new Vector2(0,0);
	public static Transform currentUpperTransform;
	
	public static int currentSelectedItem;
	/// <summary>
	/// 1 opens the car purchase alert and moves to 2 (waiting); 3 carries out the purchase chosen
	/// by currentPurchase; 4 closes the alert and cancels the selections.
	/// </summary>
	public static int buyVehicleFlag;
	/// <summary>
	/// -1 shows the hideBg cover while a car purchase is pending; 1 unlocks the displayed car; 0
	/// hides the cover.
	/// </summary>
	public static int cashBoughtFlag;
	public static bool showingFeatures=false;
	
	public virtual void Awake(){
		// Tables are sized 11 and filled only for indices 1 to 8, so index 0 is unused and car
		// numbers map straight to indices. Car prices are in hundredths: 99 is shown as "$0.99".
		vehiclePrice=new int[11];
		vehiclePrice[1]=0;
		vehiclePrice[2]=99;
		vehiclePrice[3]=99;
		vehiclePrice[4]=199;
		vehiclePrice[5]=17000;
		vehiclePrice[6]=45000;
		vehiclePrice[7]=55000;
		vehiclePrice[8]=70000;
		
		paintPrice=new int[11];
		paintPrice[1]=0;
		paintPrice[2]=1000;
		paintPrice[3]=1000;
		paintPrice[4]=2000;
		paintPrice[5]=2000;
		paintPrice[6]=2500;
		paintPrice[7]=2500;
		paintPrice[8]=1500;
		
		tyrePrice=new int[11];
		tyrePrice[1]=0;
		tyrePrice[2]=500;
		tyrePrice[3]=500;
		tyrePrice[4]=500;
		tyrePrice[5]=1000;
		tyrePrice[6]=1500;
		tyrePrice[7]=1500;
		tyrePrice[8]=2000;
		
		speedPercent = new float[11]; 
		handlingPercent = new float[11]; 
		breakPercent = new float[11];
		
		speedPercent[1]=35; //default
		handlingPercent[1]=30;
		breakPercent[1]=20;
		
		speedPercent[2]=40; //default
		handlingPercent[2]=25;
		breakPercent[2]=25;
		
		speedPercent[3]=35; //default
		handlingPercent[3]=35;
		breakPercent[3]=30;
		
		speedPercent[4]=45; //default
		handlingPercent[4]=30;
		breakPercent[4]=25;
		
		speedPercent[5]=40; //default
		handlingPercent[5]=45;
		breakPercent[5]=40;
		
		speedPercent[6]=55; //default
		handlingPercent[6]=55;
		breakPercent[6]=60;
		
		speedPercent[7]=65; //default
		handlingPercent[7]=65;
		breakPercent[7]=70;
		
		speedPercent[8]=75; //default
		handlingPercent[8]=60;
		breakPercent[8]=65;
		
		// This second block overwrites the values of cars 1 to 4 set above, so the values written
		// here are the ones in effect; car 1 starts at speed 40, handling 45, brake 40.
		speedPercent[1]=40; //default
		handlingPercent[1]=45;
		breakPercent[1]=40;
		
		speedPercent[2]=55; //default
		handlingPercent[2]=55;
		breakPercent[2]=60;
		
		speedPercent[3]=65; //default
		handlingPercent[3]=65;
		breakPercent[3]=70;
		
		speedPercent[4]=75; //default
		handlingPercent[4]=60;
		breakPercent[4]=65;
		
		speedMaximum = new float[11]; 
		handlingMaximum = new float[11]; 
		breakMaximum = new float[11];
		
		speedMaximum[1]=50; 
		handlingMaximum[1]=45;
		breakMaximum[1]=30;
		
		speedMaximum[2]=55; 
		handlingMaximum[2]=40;
		breakMaximum[2]=35;
		
		speedMaximum[3]=55; 
		handlingMaximum[3]=50;
		breakMaximum[3]=50;
		
		speedMaximum[4]=60; 
		handlingMaximum[4]=50;
		breakMaximum[4]=50;
		
		speedMaximum[5]=65; 
		handlingMaximum[5]=55;
		breakMaximum[5]=60;
		
		speedMaximum[6]=70; 
		handlingMaximum[6]=65;
		breakMaximum[6]=75;
		
		speedMaximum[7]=80; 
		handlingMaximum[7]=75;
		breakMaximum[7]=80;
		
		speedMaximum[8]=90; 
		handlingMaximum[8]=85;
		breakMaximum[8]=85;
		
		// Overwrites the ceilings of cars 1 to 4 in the same way; car 1 ends with speed 65,
		// handling 55, brake 60.
		speedMaximum[1]=65; 
		handlingMaximum[1]=55;
		breakMaximum[1]=60;

		speedMaximum[2]=70; 
		handlingMaximum[2]=65;
		breakMaximum[2]=75;
		
		speedMaximum[3]=80; 
		handlingMaximum[3]=75;
		breakMaximum[3]=80;
		
		speedMaximum[4]=90; 
		handlingMaximum[4]=85;
		breakMaximum[4]=85;
		
		cashBoughtFlag=0;
		// The flag is set to 2 at the end of this block, so the defaults are written only on the
		// first run. Later runs keep bought items and upgraded stats.
		if(PlayerPrefs.GetInt("firstTimeFlag",1)==1){//if its the first time the game has ever been run, write the default vehicle data
			for(int i=1;i<=8;i++){
				// "{0:0}" renders the integer without decimals, so car 3 gives the key
				// "speedPercernt3". Every read and write of this stat uses the same spelling,
				// which must stay identical.
				PlayerPrefs.SetInt("speedPercernt"+String.Format ("{0:0}",i),(int)speedPercent[i]);
				PlayerPrefs.SetInt("handlingPercent"+String.Format ("{0:0}",i),(int)handlingPercent[i]);
				PlayerPrefs.SetInt("breakPercent"+String.Format ("{0:0}",i),(int)breakPercent[i]);
				PlayerPrefs.SetInt("selectedColour"+String.Format ("{0:0}",i),1);
				PlayerPrefs.SetInt("selectedTyre"+String.Format ("{0:0}",i),1);
				PlayerPrefs.SetInt("vehicleStatus"+String.Format ("{0:0}",i),0);
				for(int j=1;j<=8;j++){
					// Colour 1 and tyre 1 start owned on every car; items 2 to 8 start locked.
					if(j<=1){
						PlayerPrefs.SetInt("paintStatus"+String.Format ("{0:0}",i)+"_"+String.Format ("{0:0}",j),1);	
						PlayerPrefs.SetInt("tyreStatus"+String.Format ("{0:0}",i)+"_"+String.Format ("{0:0}",j),1);	
					}else{
						PlayerPrefs.SetInt("paintStatus"+String.Format ("{0:0}",i)+"_"+String.Format ("{0:0}",j),0);	
						PlayerPrefs.SetInt("tyreStatus"+String.Format ("{0:0}",i)+"_"+String.Format ("{0:0}",j),0);
					}
				}
			}
			// Only car 1 starts unlocked; the loop above wrote 0 for all eight.
			PlayerPrefs.SetInt("vehicleStatus"+String.Format ("{0:0}",1),1);
			PlayerPrefs.SetInt("availableCash",0);
			PlayerPrefs.SetInt("themeStatus_1",1);
			PlayerPrefs.SetInt("themeStatus_2",0);
			PlayerPrefs.SetInt("themeStatus_3",0);
			PlayerPrefs.SetInt("themeStatus_4",0);
			PlayerPrefs.SetInt("keysCount",5);
			
			PlayerPrefs.SetInt("firstTimeFlag",2);
			print("writing...");
		}
		
		// The Get calls pass the table values as defaults, so a car whose stats were never saved
		// still shows its base stats.
		targetDisplayedCar=PlayerPrefs.GetInt("selectedCar",1);
		selectedColour=PlayerPrefs.GetInt("selectedColour"+String.Format ("{0:0}",targetDisplayedCar),1);
		selectedTyre=PlayerPrefs.GetInt("selectedTyre"+String.Format ("{0:0}",targetDisplayedCar),1);
		speedSelected=PlayerPrefs.GetInt("speedPercernt"+String.Format ("{0:0}",targetDisplayedCar),(int)speedPercent[targetDisplayedCar]);
		handlingSelected=PlayerPrefs.GetInt("handlingPercent"+String.Format ("{0:0}",targetDisplayedCar),(int)handlingPercent[targetDisplayedCar]);
		breakSelected=PlayerPrefs.GetInt("breakPercent"+String.Format ("{0:0}",targetDisplayedCar),(int)breakPercent[targetDisplayedCar]);
		
		// Indices 1 to 3 are speed, handling and brake, matching selectedUpgrade. The price rises
		// by 500 for each 5 points already bought: car 1 at base speed 40 with saved speed 50
		// gives ((50-40)/5+1)*500 = 1500.
		upgradePrice=new int[5];
		upgradePrice[1]=(int)(((speedSelected-speedPercent[targetDisplayedCar])/5+1)*500);
		upgradePrice[2]=(int)(((handlingSelected-handlingPercent[targetDisplayedCar])/5+1)*500);
		upgradePrice[3]=(int)(((breakSelected-breakPercent[targetDisplayedCar])/5+1)*500);
		// -1 marks a stat already at or above its ceiling; the same block is repeated in Update
		// after a car switch and after an upgrade.
		if(speedSelected>=speedMaximum[targetDisplayedCar])upgradePrice[1]=-1;
		if(handlingSelected>=handlingMaximum[targetDisplayedCar])upgradePrice[2]=-1;
		if(breakSelected>=breakMaximum[targetDisplayedCar])upgradePrice[3]=-1;
		
		MusicPlayingScipt.targetMusicFlag= "menu";
	
	}
	
	public  virtual void Start (){
		
		if(PlayerPrefs.GetInt("option4")==2)audio.volume=0;
		lockGroup.active=false;
		alertGroup.active=false;
		featuresVisible=true;
		hideBg.active=false;
		
		totalVehicles=vehiclesArray.Length;
		
		currentSelectedItem=2;
		buyVehicleFlag=0;
		selectedUpgrade=0;
		
		// Read the full widths before the bars below are narrowed; reading them later would scale
		// already-shrunk widths again.
		speedWidth=speedBar.pixelInset.width;
		handlingWidth=handlingBar.pixelInset.width;
		breakWidth=breakBar.pixelInset.width;
		availableCash=PlayerPrefs.GetInt("availableCash",0);
	
		Rect barInset=speedBar.pixelInset;
		barInset.width=speedWidth*speedSelected/100;
		speedBar.pixelInset=barInset;
		barInset=handlingBar.pixelInset;
		barInset.width=handlingWidth*handlingSelected/100;
		handlingBar.pixelInset=barInset;
		barInset=breakBar.pixelInset;
		barInset.width=breakWidth*breakSelected/100;
		breakBar.pixelInset=barInset;
		
		Rect lineInset=speedMaxLine.pixelInset;
		// The ceiling marker sits at the bar's left edge plus the ceiling share of the full width:
		// with a 200 px bar and a ceiling of 65, it lands 130 px to the right.
		lineInset.x=speedBar.pixelInset.x+speedWidth*speedMaximum[targetDisplayedCar]/100;
		speedMaxLine.pixelInset=lineInset;
		lineInset=handlingMaxLine.pixelInset;
		lineInset.x=handlingBar.pixelInset.x+handlingWidth*handlingMaximum[targetDisplayedCar]/100;
		handlingMaxLine.pixelInset=lineInset;
		lineInset=breakMaxLine.pixelInset;
		lineInset.x=breakBar.pixelInset.x+breakWidth*breakMaximum[targetDisplayedCar]/100;
		breakMaxLine.pixelInset=lineInset;
		
		// Hides every car and reflection, then shows only the displayed one; currentUpperTransform
		// is where later code finds the VehicleTextureLinks for paint and tyres.
		for(int i=0;i<vehiclesArray.Length;i++){
			vehiclesArray[i].gameObject.active=false;
			vehiclesReflectonArray[i].gameObject.active=false;
		}
		vehiclesArray[currentlyDisplayedCar-1].gameObject.active=true;
		vehiclesReflectonArray[currentlyDisplayedCar-1].gameObject.active=true;
		currentUpperTransform=vehiclesArray[currentlyDisplayedCar-1];
		
		// Integer arithmetic scales the font to screen width: a 800 px wide screen gives
		// 20*800/1024 = 15.
		int fontSize=20*Screen.width/1024;
		// Subtracting half the screen size takes a pixel-inset position, measured from the
		// lower-left corner, to one measured from the screen centre. The label starts just right
		// of the bar's full length, 1% of screen width away.
		speedLabel= new AKLabel(labelPrefab,new Vector3(-Screen.width/2f+(speedBar.pixelInset.x+speedWidth)+Screen.width*0.01f,-Screen.height/2f+speedBar.pixelInset.y-Screen.width*0.005f,1),String.Format ("{0:0}", speedSelected),fontSize);
		speedLabel.setAnchor(TextAnchor.LowerLeft);
		speedLabel.setAlignment(TextAlignment.Left);
		
		handlingLabel= new AKLabel(labelPrefab,new Vector3(-Screen.width/2f+(handlingBar.pixelInset.x+handlingWidth)+Screen.width*0.01f,-Screen.height/2f+handlingBar.pixelInset.y-Screen.width*0.005f,1),String.Format ("{0:0}", handlingSelected),fontSize);
		handlingLabel.setAnchor(TextAnchor.LowerLeft);
		handlingLabel.setAlignment(TextAlignment.Left);
		
		breakLabel= new AKLabel(labelPrefab,new Vector3(-Screen.width/2f+(breakBar.pixelInset.x+breakWidth)+Screen.width*0.01f,-Screen.height/2f+breakBar.pixelInset.y-Screen.width*0.005f,1),String.Format ("{0:0}", breakSelected),fontSize);
		breakLabel.setAnchor(TextAnchor.LowerLeft);
		breakLabel.setAlignment(TextAlignment.Left);
		
		cashLabel= new AKLabel(labelPrefab,new Vector3(Screen.width/2f-fontSize*6,Screen.height/2f-fontSize*3f,1),String.Format ("{0:0}", availableCash),fontSize*1.3f);
		cashLabel.setAnchor(TextAnchor.MiddleLeft);
		cashLabel.setAlignment(TextAlignment.Left);
		
		Rect cashInset=cashGui.pixelInset;
		// Adds half the screen back to turn the label position into inset coordinates, then puts
		// the icon 1.2 icon widths left of the label and centres it vertically on it.
		cashInset.x=cashLabel.position.x+Screen.width/2f-cashGui.pixelInset.width*1.2f;
		cashGui.pixelInset=cashInset;
		cashInset=cashGui.pixelInset;
		cashInset.y=cashLabel.position.y+Screen.height/2f-cashGui.pixelInset.height/2;
		cashGui.pixelInset=cashInset;
		
		// The text set here is a placeholder; showAlert replaces it with the price before the
		// label becomes visible.
		alertLabel= new AKLabel(labelPrefab,new Vector3(15*Screen.width/1024,42*Screen.height/768,7),String.Format ("DO YOU WANT TO BUY THIS ITEM FOR \n{0:0} CASH?", availableCash),fontSize*1.3f);
		alertLabel.setAnchor(TextAnchor.MiddleLeft);
		alertLabel.setAlignment(TextAlignment.Center);
		alertLabel.setActive(false);
		
		vehiclePriceLabel= new AKLabel(labelPrefab,new Vector3(Screen.width*0.02f,Screen.height*0.05f,1),String.Format ("${0:F2}", vehiclePrice[2]/100.0F),fontSize*1.3f);
		vehiclePriceLabel.setAnchor(TextAnchor.MiddleRight);
		vehiclePriceLabel.setAlignment(TextAlignment.Center);
		vehiclePriceLabel.setActive(false);
		
		audio.PlayOneShot(closeSound);
		
		// Slides the two frame halves apart to reveal the screen; checkNavigationButtons slides
		// them back to 0 to close it.
		iTween.MoveTo(frameRight.gameObject,iTween.Hash("position",new Vector3(1,frameRight.pixelInset.y,10), "easetype", iTween.EaseType.easeInSine,"time",0.5f));
		iTween.MoveTo(frameLeft.gameObject,iTween.Hash("position",new Vector3(-1,frameRight.pixelInset.y,10), "easetype", iTween.EaseType.easeInSine,"time",0.5f));
		
	}
	
	public virtual void Update  (){
		
		// Both borders copy the shared static position every frame, so other code moves the
		// highlight just by writing colourBorderPosition; currentSelectedItem then picks which
		// border is visible.
		Rect borderInset=colourBorder.pixelInset;
		borderInset.x=colourBorderPosition.x;
		colourBorder.pixelInset=borderInset;
		borderInset=colourBorder.pixelInset;
		borderInset.y=colourBorderPosition.y;
		colourBorder.pixelInset=borderInset;
		borderInset=tyreBorder.pixelInset;
		borderInset.x=colourBorderPosition.x;
		tyreBorder.pixelInset=borderInset;
		borderInset=tyreBorder.pixelInset;
		borderInset.y=colourBorderPosition.y;
		tyreBorder.pixelInset=borderInset;
		
		if(currentSelectedItem==2){
			colourBorder.guiTexture.enabled=true;
			tyreBorder.guiTexture.enabled=false;
		}else if(currentSelectedItem==3){
			colourBorder.guiTexture.enabled=false;
			tyreBorder.guiTexture.enabled=true;
		}else{
			colourBorder.guiTexture.enabled=false;
			tyreBorder.guiTexture.enabled=false;
		}
				
		// Car switch: reloads everything specific to the car from PlayerPrefs and saves the new
		// choice as "selectedCar" for the next Awake.
		if(currentlyDisplayedCar!=targetDisplayedCar){
			currentlyDisplayedCar=targetDisplayedCar;
			
			for(int i=0;i<vehiclesArray.Length;i++){
				vehiclesArray[i].gameObject.active=false;
				vehiclesReflectonArray[i].gameObject.active=false;
			}
			vehiclesArray[currentlyDisplayedCar-1].gameObject.active=true;
			vehiclesReflectonArray[currentlyDisplayedCar-1].gameObject.active=true;
			currentUpperTransform=vehiclesArray[currentlyDisplayedCar-1];
			PlayerPrefs.SetInt("selectedCar",targetDisplayedCar);
			speedSelected=PlayerPrefs.GetInt("speedPercernt"+String.Format ("{0:0}",targetDisplayedCar),(int)speedPercent[targetDisplayedCar]);
			handlingSelected=PlayerPrefs.GetInt("handlingPercent"+String.Format ("{0:0}",targetDisplayedCar),(int)handlingPercent[targetDisplayedCar]);
			breakSelected=PlayerPrefs.GetInt("breakPercent"+String.Format ("{0:0}",targetDisplayedCar),(int)breakPercent[targetDisplayedCar]);
			
			upgradePrice[1]=(int)(((speedSelected-speedPercent[targetDisplayedCar])/5+1)*500);
			upgradePrice[2]=(int)(((handlingSelected-handlingPercent[targetDisplayedCar])/5+1)*500);
			upgradePrice[3]=(int)(((breakSelected-breakPercent[targetDisplayedCar])/5+1)*500);
			if(speedSelected>=speedMaximum[targetDisplayedCar])upgradePrice[1]=-1;
			if(handlingSelected>=handlingMaximum[targetDisplayedCar])upgradePrice[2]=-1;
			if(breakSelected>=breakMaximum[targetDisplayedCar])upgradePrice[3]=-1;
			
			Rect barInset=speedBar.pixelInset;
			barInset.width=speedWidth*speedSelected/100;
			speedBar.pixelInset=barInset;
			barInset=handlingBar.pixelInset;
			barInset.width=handlingWidth*handlingSelected/100;
			handlingBar.pixelInset=barInset;
			barInset=breakBar.pixelInset;
			barInset.width=breakWidth*breakSelected/100;
			breakBar.pixelInset=barInset;
			speedLabel.setString(String.Format ("{0:0}", speedSelected));
			handlingLabel.setString(String.Format ("{0:0}", handlingSelected));
			breakLabel.setString(String.Format ("{0:0}", breakSelected));
			
			Rect lineInset=speedMaxLine.pixelInset;
			lineInset.x=speedBar.pixelInset.x+speedWidth*speedMaximum[targetDisplayedCar]/100;
			speedMaxLine.pixelInset=lineInset;
			lineInset=handlingMaxLine.pixelInset;
			lineInset.x=handlingBar.pixelInset.x+handlingWidth*handlingMaximum[targetDisplayedCar]/100;
			handlingMaxLine.pixelInset=lineInset;
			lineInset=breakMaxLine.pixelInset;
			lineInset.x=breakBar.pixelInset.x+breakWidth*breakMaximum[targetDisplayedCar]/100;
			breakMaxLine.pixelInset=lineInset;
			
			selectedColour=PlayerPrefs.GetInt("selectedColour"+String.Format ("{0:0}",targetDisplayedCar),1);
			selectedTyre=PlayerPrefs.GetInt("selectedTyre"+String.Format ("{0:0}",targetDisplayedCar),1);
			// Syncing current with selected here keeps the colour and tyre checks below from
			// treating the switch as a new pick.
			currentColour=selectedColour;
			currentTyre=selectedTyre;
			

			((VehicleTextureLinks)currentUpperTransform.GetComponent(typeof(VehicleTextureLinks))).targetTexture=selectedColour;
			((VehicleTextureLinks)currentUpperTransform.GetComponent(typeof(VehicleTextureLinks))).targetTyre=selectedTyre;
	
			// A locked car (status 0) moves the features group to y=-1000, off screen, and shows
			// the lock group and the car's price instead.
			if(PlayerPrefs.GetInt("vehicleStatus"+String.Format ("{0:0}",targetDisplayedCar))==0){
				showingFeatures=false;
				Vector3 groupPosition=featuresGroup.position;
				groupPosition.y=-1000;
				featuresGroup.position=groupPosition;
				featuresVisible=false;
				lockGroup.active=true;
				vehiclePriceLabel.setActive(true);
				vehiclePriceLabel.setString(String.Format ("${0:F2}", vehiclePrice[currentlyDisplayedCar]/100.0F));
			}else{
				Vector3 groupPosition=featuresGroup.position;
				groupPosition.y=0;
				featuresGroup.position=groupPosition;
				featuresVisible=true;
				lockGroup.active=false;
				vehiclePriceLabel.setActive(false);
				showingFeatures=true;
			}
			
		}
		// A new colour pick: if it is owned it is applied and saved; if not, a purchase alert
		// opens when cash covers the price, otherwise showAlert(5) reverts the pick. The
		// alertGroup check keeps this from reopening the alert on every frame while it is already
		// up.
		if(currentColour!=selectedColour){
			if(PlayerPrefs.GetInt("paintStatus"+String.Format ("{0:0}",targetDisplayedCar)+"_"+String.Format ("{0:0}",selectedColour))==1){
				if(((VehicleTextureLinks)currentUpperTransform.GetComponent(typeof(VehicleTextureLinks))).targetTexture!=selectedColour){
					((VehicleTextureLinks)currentUpperTransform.GetComponent(typeof(VehicleTextureLinks))).targetTexture=selectedColour;
					PlayerPrefs.SetInt("selectedColour"+String.Format ("{0:0}",targetDisplayedCar),selectedColour);
					currentColour=selectedColour;
				}
			}else if(PlayerPrefs.GetInt("paintStatus"+String.Format ("{0:0}",targetDisplayedCar)+"_"+String.Format ("{0:0}",selectedColour))==0&&alertGroup.active==false){
				if(availableCash>=paintPrice[selectedColour]){
					showAlert(2);
				}else{
					showAlert(5);
				}
			}
		}
		// Same flow as the colour block, for tyres and tyrePrice.
		if(currentTyre!=selectedTyre){
			if(PlayerPrefs.GetInt("tyreStatus"+String.Format ("{0:0}",targetDisplayedCar)+"_"+String.Format ("{0:0}",selectedTyre))==1){
				if(((VehicleTextureLinks)currentUpperTransform.GetComponent(typeof(VehicleTextureLinks))).targetTyre!=selectedTyre){
					((VehicleTextureLinks)currentUpperTransform.GetComponent(typeof(VehicleTextureLinks))).targetTyre=selectedTyre;
					PlayerPrefs.SetInt("selectedTyre"+String.Format ("{0:0}",targetDisplayedCar),selectedTyre);
					currentTyre=selectedTyre;
				}
			}else if(PlayerPrefs.GetInt("tyreStatus"+String.Format ("{0:0}",targetDisplayedCar)+"_"+String.Format ("{0:0}",selectedTyre))==0&&alertGroup.active==false){
				if(availableCash>=tyrePrice[selectedTyre]){
					showAlert(3);
				}else{
					showAlert(5);
				}
			}
		}
		// selectedUpgrade stays nonzero while its alert is open, so the alertGroup check is what
		// stops a repeat each frame.
		if(selectedUpgrade!=0 &&alertGroup.active==false){
			if(availableCash>=upgradePrice[selectedUpgrade]){
				showAlert(4);
			}else{
				showAlert(5);
			}
			
		}
		
		if(buyVehicleFlag ==1){
			showAlert(1);
			buyVehicleFlag=2;
		}else if(buyVehicleFlag==3){//vehicle purchase confirmed
			// A car is not unlocked here; the cover is shown and the unlock waits for
			// cashBoughtFlag to become 1, handled further down.
			if(currentPurchase ==1){//buying a vehicle
				cashBoughtFlag=-1;
				hideAlert(2);
			}
			if(currentPurchase ==2){//buying a paint
				// A bought paint is marked owned on cars 1 to 4 whatever car is displayed.
				// hideAlert(2) keeps selectedColour, so on the next frame the colour block finds
				// it owned and applies and saves it.
				PlayerPrefs.SetInt("paintStatus"+String.Format ("{0:0}",1)+"_"+String.Format ("{0:0}",selectedColour),1);
				PlayerPrefs.SetInt("paintStatus"+String.Format ("{0:0}",2)+"_"+String.Format ("{0:0}",selectedColour),1);
				PlayerPrefs.SetInt("paintStatus"+String.Format ("{0:0}",3)+"_"+String.Format ("{0:0}",selectedColour),1);
				PlayerPrefs.SetInt("paintStatus"+String.Format ("{0:0}",4)+"_"+String.Format ("{0:0}",selectedColour),1);
				
				PlayerPrefs.SetInt("availableCash",PlayerPrefs.GetInt("availableCash")-paintPrice[selectedColour]);
				updateCash();
				hideAlert(2);
			}
			
			if(currentPurchase ==3){//buying a tyre
				
				// Unlike paint, a tyre is recorded only for the displayed car; the next frame
				// applies it through the tyre block.
				PlayerPrefs.SetInt("tyreStatus"+String.Format ("{0:0}",targetDisplayedCar)+"_"+String.Format ("{0:0}",selectedTyre),1);
				PlayerPrefs.SetInt("availableCash",PlayerPrefs.GetInt("availableCash")-tyrePrice[selectedTyre]);
				updateCash();
				hideAlert(2);
			}
			if(currentPurchase ==4){//buying an upgrade
				// Re-reads the saved stats so the 5-point increment builds on the stored value and
				// not on anything left in memory.
				speedSelected=PlayerPrefs.GetInt("speedPercernt"+String.Format ("{0:0}",targetDisplayedCar),(int)speedPercent[targetDisplayedCar]);
				handlingSelected=PlayerPrefs.GetInt("handlingPercent"+String.Format ("{0:0}",targetDisplayedCar),(int)handlingPercent[targetDisplayedCar]);
				breakSelected=PlayerPrefs.GetInt("breakPercent"+String.Format ("{0:0}",targetDisplayedCar),(int)breakPercent[targetDisplayedCar]);
				switch (selectedUpgrade){
				case 1:
					PlayerPrefs.SetInt("speedPercernt"+String.Format ("{0:0}",targetDisplayedCar),(int)(speedSelected+5));
					break;
				case 2:
					PlayerPrefs.SetInt("handlingPercent"+String.Format ("{0:0}",targetDisplayedCar),(int)(handlingSelected+5));
					break;
				case 3:
				 	PlayerPrefs.SetInt("breakPercent"+String.Format ("{0:0}",targetDisplayedCar),(int)(breakSelected+5));
					break;
				}
				
				// Charges the price computed before the increment: at base speed 40, going from 40
				// to 45 costs 500, and the next step is then priced at 1000.
				PlayerPrefs.SetInt("availableCash",PlayerPrefs.GetInt("availableCash")-upgradePrice[selectedUpgrade]);
				speedSelected=PlayerPrefs.GetInt("speedPercernt"+String.Format ("{0:0}",targetDisplayedCar),(int)speedPercent[targetDisplayedCar]);
				handlingSelected=PlayerPrefs.GetInt("handlingPercent"+String.Format ("{0:0}",targetDisplayedCar),(int)handlingPercent[targetDisplayedCar]);
				breakSelected=PlayerPrefs.GetInt("breakPercent"+String.Format ("{0:0}",targetDisplayedCar),(int)breakPercent[targetDisplayedCar]);
				upgradePrice[1]=(int)(((speedSelected-speedPercent[targetDisplayedCar])/5+1)*500);
				upgradePrice[2]=(int)(((handlingSelected-handlingPercent[targetDisplayedCar])/5+1)*500);
				upgradePrice[3]=(int)(((breakSelected-breakPercent[targetDisplayedCar])/5+1)*500);
				if(speedSelected>=speedMaximum[targetDisplayedCar])upgradePrice[1]=-1;
				if(handlingSelected>=handlingMaximum[targetDisplayedCar])upgradePrice[2]=-1;
				if(breakSelected>=breakMaximum[targetDisplayedCar])upgradePrice[3]=-1;
				
				
				
				Rect barInset=speedBar.pixelInset;
				barInset.width=speedWidth*speedSelected/100;
				speedBar.pixelInset=barInset;
				barInset=handlingBar.pixelInset;
				barInset.width=handlingWidth*handlingSelected/100;
				handlingBar.pixelInset=barInset;
				barInset=breakBar.pixelInset;
				barInset.width=breakWidth*breakSelected/100;
				breakBar.pixelInset=barInset;
				speedLabel.setString(String.Format ("{0:0}", speedSelected));
				handlingLabel.setString(String.Format ("{0:0}", handlingSelected));
				breakLabel.setString(String.Format ("{0:0}", breakSelected));
				 
				updateCash();
				// Clearing selectedUpgrade before hiding the alert stops the upgrade block above
				// from opening a new alert on the next frame.
				selectedUpgrade=0;
				hideAlert(2);
				
				
			}
			buyVehicleFlag=0;
		}else if(buyVehicleFlag==4){
			hideAlert(1);
			buyVehicleFlag=0;
		}
		
		// Unlocks the displayed car, saves it, then sets buyVehicleFlag to 4 so the next frame
		// closes the alert with hideAlert(1), which also cancels any pending selections.
		if(cashBoughtFlag==1){
			
			buyVehicleFlag=4;
			lockGroup.active=false;
			Vector3 groupPosition=featuresGroup.position;
			groupPosition.y=0;
			featuresGroup.position=groupPosition;
			featuresVisible=true;
			vehiclePriceLabel.setActive(false);
			PlayerPrefs.SetInt("vehicleStatus"+String.Format ("{0:0}",currentlyDisplayedCar),1);
			updateCash();
			hideBg.active=false;
			cashBoughtFlag=0;
		}
		if(cashBoughtFlag==-1){
			hideBg.active=true;
		}
		if(cashBoughtFlag==0){
			hideBg.active=false;
		}
		// Runs last, so a navigation request set this frame begins its closing animation only
		// after the purchase logic.
		checkNavigationButtons();
		
	}
	/// <summary>
	/// Called by iTween when the closing frame animation ends; loads the scene chosen by
	/// navigateBackUp (1 Menu, 2 ThemeSelection, 3 Shop) and clears the value.
	/// </summary>
	public virtual void navigatenow(){
		
		if(navigateBackUp==1){
			Application.LoadLevel("Menu");	
			navigateBackUp=0;
		}
		if(navigateBackUp==2){
			Application.LoadLevel("ThemeSelection");	
			navigateBackUp=0;
		}
		if(navigateBackUp==3){
			Application.LoadLevel("Shop");	
			navigateBackUp=0;
		}
	
	}
	
	
	
	
	public virtual void checkNavigationButtons(){
		if(navigate!=0){
			// The request moves into navigateBackUp and navigate is cleared at once, so the close
			// animation starts only once per request; navigatenow reads the copied value when the
			// animation finishes.
			navigateBackUp=navigate;
			navigate=0;
			audio.PlayOneShot(closeSound);
			iTween.MoveTo(frameRight.gameObject,iTween.Hash("position",new Vector3(0,frameRight.pixelInset.y,10), "easetype", iTween.EaseType.easeInSine,"time",0.3f,"oncompletetarget",gameObject,"oncomplete","navigatenow"));
			iTween.MoveTo(frameLeft.gameObject,iTween.Hash("position",new Vector3(0,frameRight.pixelInset.y,10), "easetype", iTween.EaseType.easeInSine,"time",0.3f));
		}
	}
	
	
	
	/// <summary>
	/// Reloads cash from PlayerPrefs instead of adjusting the field, so the label always matches
	/// the value just saved.
	/// </summary>
	public virtual void updateCash(){
		audio.PlayOneShot(cashSound);
		availableCash=PlayerPrefs.GetInt("availableCash",0);
		cashLabel.setString(String.Format ("{0:0}", availableCash));
	}
	
	/// <summary>
	/// Records the purchase kind in currentPurchase and opens the shared alert with the matching
	/// price. StaticAlertGUI.currentAlert is set for kinds 1 to 3 and, for kind 4, to 4, 5 or 6 for
	/// speed, handling or brake. Kind 5 opens nothing: it reverts the pending colour, tyre and
	/// upgrade choices and plays a tick.
	/// </summary>
	public virtual void showAlert(int number){
		currentPurchase=number;
		
		if(number==1){
			alertLabel.setString(String.Format ("${0:F2}", vehiclePrice[currentlyDisplayedCar]/100.0F));
			alertLabel.setActive(true);
			alertGroup.active=true;
			buyButton.enabled=true;
			getcoinsButton.enabled=false;
			StaticAlertGUI.currentAlert=1;
		}
		if(number==2){
			alertLabel.setString(String.Format("{0:0}", paintPrice[selectedColour]));
			alertLabel.setActive(true);
			alertGroup.active=true;
			buyButton.enabled=true;
			getcoinsButton.enabled=false;
			StaticAlertGUI.currentAlert=2;
		}
		if(number==3){
			alertLabel.setString(String.Format("{0:0}", tyrePrice[selectedTyre]));
			alertLabel.setActive(true);
			alertGroup.active=true;
			buyButton.enabled=true;
			getcoinsButton.enabled=false;
			StaticAlertGUI.currentAlert=3;
		}
		// If selectedUpgrade is not 1 to 3, the label keeps its earlier text and currentAlert is
		// not changed.
		if(number==4){
			alertGroup.active=true;
			buyButton.enabled=true;
			getcoinsButton.enabled=false;
			switch (selectedUpgrade){
				case 1:
					alertLabel.setString(String.Format("{0:0}", upgradePrice[selectedUpgrade]));
					StaticAlertGUI.currentAlert=4;
					break;
				case 2:
					alertLabel.setString(String.Format("{0:0}", upgradePrice[selectedUpgrade]));
					StaticAlertGUI.currentAlert=5;
					break;
				case 3:
					alertLabel.setString(String.Format("{0:0}", upgradePrice[selectedUpgrade]));
					StaticAlertGUI.currentAlert=6;
					break;
			}
			alertLabel.setActive(true);
		}
		if(number==5){
			selectedColour=currentColour;
			selectedTyre=currentTyre;
			selectedUpgrade=0;	
			audio.PlayOneShot(tickSound);
		}
	}
	
	/// <summary>
	/// Kind 1 closes the alert and cancels the pending choices; kind 2 only closes it, leaving the
	/// choices for Update to apply now that they are owned.
	/// </summary>
	public virtual void hideAlert(int number){
		if(number==1){
			alertGroup.active=false;
			alertLabel.setActive(false);
			selectedColour=currentColour;
			selectedTyre=currentTyre;
			selectedUpgrade=0;
		}
		if(number==2){
			alertGroup.active=false;
			alertLabel.setActive(false);
		}
	}
	
	/// <summary>
	/// Coroutine that eases a GUITexture toward endpos. The time is halved, and each frame the
	/// duration grows by orgSeconds/29.5, so t advances more slowly as the move goes on. Every step
	/// lerps from the current inset position, not the starting one, which adds more easing.
	/// </summary>
	public virtual IEnumerator SmoothMoveImage(GUITexture image, Vector2 endpos, float seconds){
		float t = 0;
		seconds=seconds/2;
		float orgSeconds=seconds;
		float diff =Time.time;
		
		Vector2 newpos= new Vector2();
		while(t <= 1.0){
			t += Time.deltaTime * (1.0f / seconds);
			seconds+=orgSeconds/29.5f;
			newpos = Vector2.Lerp(new Vector2(image.guiTexture.pixelInset.x,image.guiTexture.pixelInset.y),endpos, Mathf.SmoothStep(0f, 1f, t));
			Rect imageInset=image.guiTexture.pixelInset;
			imageInset.x=newpos.x;
			image.guiTexture.pixelInset=imageInset;
			imageInset=image.guiTexture.pixelInset;
			imageInset.y=newpos.y;
			image.guiTexture.pixelInset=imageInset;
			yield return null;
		}
	}
	
	
	
	
	public void OnMouseDown  (){
		// Assigning a Vector2 to a Vector3 leaves z at 0; only x and y of the mouse are used.
		Vector3 currPoint = new Vector2(Input.mousePosition.x,Input.mousePosition.y);
		prevPoint = currPoint;
	}
	
   	public void OnMouseDrag (){
		Vector3 currPoint = new Vector2(Input.mousePosition.x,Input.mousePosition.y);
		// A horizontal move of 40 px gives 40/5 = 8, clamped to 5 degrees for this event. A
		// leftward drag gives a positive value.
		speed = (prevPoint.x-currPoint.x)/5;
		if(speed>5){
			speed=5;
		}
		if(speed<-5){
			speed=-5;
		}
		transform.Rotate(0,speed ,0);
		// The vertical part of the drag is passed on through the shared static zCor, scaled by
		// 1/20, instead of moving this object.
		SmoothFollowCopy.zCor-=(prevPoint.y-currPoint.y)/20;
		prevPoint = currPoint;
	}	
	

	
	
}
