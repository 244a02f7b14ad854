/*
 * Keeps per-plane stat tables, seeds saved progress on first launch, shows the currently selected
 * plane model with its saved stats, and bobs this object up and down. Awake fills the default and
 * maximum tables, then either writes starting PlayerPrefs for planes 1–8 or, on later launches,
 * shows an interstitial ad. Start marks nothing as displayed and loads the saved selection, so the
 * next checkPlane call from Update sees a mismatch and activates that plane. All selection and
 * stat fields are static, so other scripts share them through the class.
 */
using UnityEngine;

[System.Serializable]
public class PlaneSelection : MonoBehaviour{
	public Transform[] planesArray;
    public static int totalPlanes = 0;
	/// <summary>
	/// Plane numbers are 1-based; 0 means no plane is shown, and checkPlane acts only while the two
	/// values differ.
	/// </summary>
	public static int targetDisplayPlane = 0, currentDisplayPlane = 0;
     public static float currentStrength = 0,currentFuel = 0,currentHandling = 0;
    /// <summary>
    /// Tables are indexed by plane number 1–8, so index 0 and 9–10 stay 0.
    /// </summary>
    public static float[] strengthMaximum;
    public static float[] fuelMaximum;
    public static float[] handlingMaximum;
    public static float[] strengthPercent;
    public static float[] fuelPercent;
    public static float[] handlingPercent;
    public static int planeStatus=0;
	public virtual void Awake(){
        strengthPercent = new float[11];
        fuelPercent = new float[11];
        handlingPercent = new float[11];
        // Starting stat percentages; for example, plane 1 begins at strength 35 out of its maximum
        // of 50.
        strengthPercent[1]=35;
        fuelPercent[1]=30;
        handlingPercent[1]=20;
        strengthPercent[2]=40;
        fuelPercent[2]=25;
        handlingPercent[2]=25;
        strengthPercent[3]=35;
        fuelPercent[3]=35;
        handlingPercent[3]=30;
        strengthPercent[4]=45;
        fuelPercent[4]=30;
        handlingPercent[4]=25;
        strengthPercent[5]=40;
        fuelPercent[5]=45;
        handlingPercent[5]=40;
        strengthPercent[6]=55;
        fuelPercent[6]=55;
        handlingPercent[6]=60;
        strengthPercent[7]=65;
        fuelPercent[7]=65;
        handlingPercent[7]=70;
        strengthPercent[8]=75;
        fuelPercent[8]=60;
        handlingPercent[8]=65;

        strengthMaximum = new float[11];
        fuelMaximum = new float[11];
        handlingMaximum = new float[11];
        strengthMaximum[1]=50;
        fuelMaximum[1]=45;
        handlingMaximum[1]=30;
        strengthMaximum[2]=55;
        fuelMaximum[2]=40;
        handlingMaximum[2]=35;
        strengthMaximum[3]=55;
        fuelMaximum[3]=50;
        handlingMaximum[3]=50;
        strengthMaximum[4]=60;
        fuelMaximum[4]=50;
        handlingMaximum[4]=50;
        strengthMaximum[5]=65;
        fuelMaximum[5]=55;
        handlingMaximum[5]=60;
        strengthMaximum[6]=70;
        fuelMaximum[6]=65;
        handlingMaximum[6]=75;
        strengthMaximum[7]=80;
        fuelMaximum[7]=75;
        handlingMaximum[7]=80;
        strengthMaximum[8]=90;
        fuelMaximum[8]=85;
        handlingMaximum[8]=85;


        // GetInt returns 0 for a missing key, so a zero here means first launch; the branch then
        // writes "planeStatus1" as 1 and never runs again.
        if(PlayerPrefs.GetInt("planeStatus"+1)==0){
            for(var i=1; i<=8; i++){
                PlayerPrefs.SetInt("strengthPercent"+i, (int)strengthPercent[i]);
                PlayerPrefs.SetInt("fuelPercent"+i, (int)fuelPercent[i]);
                PlayerPrefs.SetInt("handlingPercent"+i, (int)handlingPercent[i]);
                // ToString("F0") formats an int with no decimals, so these keys read like
                // "selectedColour3".
                PlayerPrefs.SetInt("selectedColour"+i.ToString("F0"), 1);
                PlayerPrefs.SetInt("selectedTyre"+i.ToString("F0"), 1);
                PlayerPrefs.SetInt("vehicleStatus"+i.ToString("F0"), 0);
                                                             
               
                for(var j=1; j<=8; j++){
                
                // Only paint and tyre option 1 start unlocked for each plane, and options 2–8
                // start locked.
                if(j<=1){
                    PlayerPrefs.SetInt("paintStatus"+i.ToString("F0")+"_"+j.ToString("F0") , 1);
                    PlayerPrefs.SetInt("tyreStatus"+i.ToString("F0")+"_"+j.ToString("F0") , 1);
                }
                else{
                    PlayerPrefs.SetInt("paintStatus"+i.ToString("F0")+"_"+ j.ToString("F0") , 0);
                    PlayerPrefs.SetInt("tyreStatus"+i.ToString("F0")+"_"+ j.ToString("F0") , 0);

                }
                }
            }
                        
            // Plane 1 is the only plane unlocked at the start.
            PlayerPrefs.SetInt("vehicleStatus"+1.ToString("F0"), 1);
            PlayerPrefs.SetInt("planeStatus"+1, 1);
            print("writing...");

        }
        
        
        else {
        	
			JCBridge.LaunchAdInterstitial();

        }


        // This runs before Start resets the display fields, so whether it switches planes depends
        // on the static values at this moment.
        checkPlane();

        Monitor.availableCash = PlayerPrefs.GetInt("availableCash");
        Monitor.availableGems = PlayerPrefs.GetInt("availableGems");

        updatePlaneUpgrades();
          // This is set after checkPlane, so it is still its old value during that call.
          totalPlanes = planesArray.Length;

	}

	public virtual void Start (){
		// Resetting to 0 forces the first Update's checkPlane to treat the saved selection as a
		// change and show it.
		currentDisplayPlane = 0;
        // Defaults to plane 1 when no selection has been saved.
        targetDisplayPlane = PlayerPrefs.GetInt("selectedPlane", 1);
	   moveUp(transform);
	}
        
    /// <summary>
    /// Hides every plane, then shows entry target-1 (target 3 shows planesArray[2]). It saves the
    /// selection and loads that plane's saved stats into the static fields. Because it only acts on
    /// a mismatch, calling it every frame costs one comparison.
    /// </summary>
    public virtual void checkPlane(){
           if(PlaneSelection.currentDisplayPlane!=PlaneSelection.targetDisplayPlane){
              for(var j=0; j<planesArray.Length; j++){
                planesArray[j].gameObject.active=false;
              }           
           planesArray[PlaneSelection.targetDisplayPlane-1].gameObject.active=true;
          PlaneSelection.currentDisplayPlane = PlaneSelection.targetDisplayPlane; 
            PlayerPrefs.SetInt("selectedPlane", PlaneSelection.currentDisplayPlane);

            currentStrength = PlayerPrefs.GetInt("strengthPercent"+ currentDisplayPlane);      
            currentFuel = PlayerPrefs.GetInt("fuelPercent"+ currentDisplayPlane);
            currentHandling = PlayerPrefs.GetInt("handlingPercent"+ currentDisplayPlane);
                           
                           
            // The displayed plane's status comes from "planeStatus"+n, and plane 1 is set to 1 on
            // first launch.
            planeStatus = PlayerPrefs.GetInt("planeStatus"+ currentDisplayPlane);

            // The bar and price updaters are called only after the static stats above are set.
            AkBarUpdater.@delegate.updateAll();
            AkPriceUpdater.@delegate.updateAll();

         }
    }
    /// <summary>
    /// Polls every frame, so a change to targetDisplayPlane from anywhere takes effect on the next
    /// frame.
    /// </summary>
    public virtual void Update(){
        checkPlane();
    }

    public virtual void updatePlaneUpgrades(){

        for(var i=1; i<= 8; i++){
           
        }
    }

 
    /// <summary>
    /// moveUp and moveDown call each other on completion with the same transform, so the object
    /// keeps rising and falling 0.5 units, taking 2 seconds each way.
    /// </summary>
    public virtual void moveUp (Transform tr){
        iTween.MoveTo(tr.gameObject, iTween.Hash("position", new Vector3(tr.position.x,tr.position.y+0.5f,tr.position.z), "time", 2f, "easetype", iTween.EaseType.easeInOutSine, "oncomplete", "moveDown", "oncompletetarget", gameObject, "oncompleteparams", tr));
    }
    public virtual void moveDown (Transform tr){
        iTween.MoveTo(tr.gameObject, iTween.Hash("position", new Vector3(tr.position.x,tr.position.y-0.5f,tr.position.z), "time", 2f, "easetype", iTween.EaseType.easeInOutSine, "oncomplete", "moveUp", "oncompletetarget", gameObject, "oncompleteparams", tr));
    }
}
