/*
 * Drives one boss enemy: a launch flight toward the player, an endless chain of random 2 s iTween
 * moves, a rocket loop for variant 1, and a defeat sequence after enough type 7 hits. Each motion
 * and timer is an iTween whose oncomplete names the next method here, so launch leads to
 * keepMoving, keepMoving to itself and shoot, and defeat to hideMe. The static strength and
 * isLaunched values are shared with FireStraight turrets, which aim and fire only as these allow.
 * Update pauses and resumes the tweens from GamePlay.isPaused.
 */
using UnityEngine;

[System.Serializable]
public class BossManager : MonoBehaviour 
{
	public Transform rocketPrefab;
	public Transform fireEffect;
	public Transform blastEffect;
	public Transform bulletHitEffect;
	
	AudioSource source;
	/// <summary>
	/// Empty object whose scale tween serves only as the 0.35 s timer between rockets.
	/// </summary>
	GameObject tempObject;
	
	/// <summary>
	/// 0 until keepMoving has set up strength, then 1; defeat resets it to 0 so a relaunch restores
	/// full strength.
	/// </summary>
	int status;
	[System.NonSerialized]
	public static float totalStrength;
	
	/// <summary>
	/// Remaining hits, shared with FireStraight; -1 marks a defeated boss so turrets stop
	/// restarting their shots.
	/// </summary>
	[System.NonSerialized]
	public static float strength;
	
	/// <summary>
	/// Used as a 0/1 flag: 1 from launch until defeat, while music fades and bosses and turrets
	/// face the player.
	/// </summary>
	[System.NonSerialized]
	public static float isLaunched;
	
	/// <summary>
	/// Set to 1 so the next unpaused Update calls launch once and clears it.
	/// </summary>
	public int shouldLaunch;
	
	/// <summary>
	/// Selects the variant: 1 and 3 fly and fall when beaten, 2 and 4 stay at ground level; only 1
	/// fires rockets, only 3 faces the player.
	/// </summary>
	public int number;
	
	string[] words;
	
	public AudioClip bulletHit;
	public AudioClip sparkHit;
	
	
	public AudioClip shootSound;
	public AudioClip blastSound;
	public AudioClip splashSound;
 	
	void Start () 
	{
		status = 0;
		totalStrength = 35;
		strength = 0;
		isLaunched = 0;
		fireEffect.active = false;
		
		source = (AudioSource) GamePlay.@delegate.GetComponent(typeof(AudioSource));
		
		tempObject = new GameObject();
		
		// Twenty slots but only 0 to 15 are filled; the defeat code clamps its index to 15.
		words = new string[20];
		
		words[0] = "Excellent..!";
		words[1] = "Wonderful..!";
		words[2] = "Awesome..!";
		words[3] = "Fantastic..!";
		words[4] = "Incredible..!";
		words[5] = "Magnificent..!";
		words[6] = "Amazing..!";
		words[7] = "Brilliant..!";
		words[8] = "Marvelous..!";
		words[9] = "Outstanding..!";
		words[10] = "Remarkable..!";
		words[11] = "Superb..!";
		words[12] = "Terrific..!";
		words[13] = "Tremendous..!";
		words[14] = "Fascinating..!";
		words[15] = "Unbelievable..!";
	}
	
	
	void Update () 
	{
		if(GamePlay.isPaused == 0)
		{
			iTween.Resume(this.gameObject);
			iTween.Resume(tempObject);
			if(shouldLaunch == 1)
			{
				launch();
				shouldLaunch = 0;
			}
			
			if(isLaunched == 1)
			{
				if(number == 3)
				this.transform.LookAt(GamePlay.player.body);
			}
			
			// Lowers the volume by 0.001 per frame, so from 0.5 it stops after 500 frames.
			if(isLaunched == 1 && GamePlay.@delegate.backgroundMusic.isPlaying)
			{
				GamePlay.@delegate.backgroundMusic.volume -= 0.001f;
				if(GamePlay.@delegate.backgroundMusic.volume <= 0)
				{
					GamePlay.@delegate.backgroundMusic.volume = 0;
					GamePlay.@delegate.backgroundMusic.Stop();
				}
			}		
		}
		else
		{
			iTween.Pause(this.gameObject);
			iTween.Pause(tempObject);
		}
	}
	
	/// <summary>
	/// Places the boss 10 units to the player's +x and tweens it to 10 units ahead in z; variants 1
	/// and 3 start at height 2 and take 4 s, 2 and 4 stay at 0 and take 7 s. Other numbers get only
	/// the alert and flag. Stopping old tweens first keeps a previous chain from fighting this
	/// path.
	/// </summary>
	public void launch()
	{
		AkAlertText.message = "Alert!\n" + "Boss Ahead...";
		this.transform.localRotation = Quaternion.Euler(0, 0, 0);
		
		
		isLaunched = 1;
		if(number == 1 || number == 3)
		{
			iTween.Stop(this.gameObject);
			this.transform.position = new Vector3(GamePlay.player.body.position.x + 10, 2, GamePlay.player.body.position.z);
			iTween.MoveTo(this.gameObject, 
			iTween.Hash("position", new Vector3(GamePlay.player.body.position.x, GamePlay.player.body.position.y, GamePlay.player.body.position.z + 10),
			"time", 4,
			"easetype", iTween.EaseType.easeInSine,
			"oncomplete", "keepMoving",
			"oncompletetarget", this.gameObject
			));
		}
		else if(number == 2 || number == 4)
		{
			iTween.Stop(this.gameObject);
			this.transform.position = new Vector3(GamePlay.player.body.position.x + 10, 0, GamePlay.player.body.position.z);
			iTween.MoveTo(this.gameObject, 
			iTween.Hash("position", new Vector3(GamePlay.player.body.position.x, 0, GamePlay.player.body.position.z + 10),
			"time", 7,
			"easetype", iTween.EaseType.easeInSine,
			"oncomplete", "keepMoving",
			"oncompletetarget", this.gameObject
			));
		}
	}
	
	public void keepMoving()
	{
		float xMax = 2.2f;
		float xMin = -2.2f;
		
		float yMax = 3.25f;
		float yMin = 0.35f;
		
		// These are ints, so Random.Range returns an integer z from 8 to 11, the max being
		// exclusive.
		int value1 = 8, value2 = 12;
		
		Vector3 tempVector = new Vector3();
		
		if(number == 1 || number == 3)
			tempVector = new Vector3(Random.Range(xMin, xMax), Random.Range(yMin, yMax), Random.Range(value1, value2));
		else if(number == 2)
			tempVector = new Vector3(Random.Range(xMin, xMax), 0, Random.Range(5.00f, 15.00f));			
		else if(number == 4)
			tempVector = new Vector3(Random.Range(xMin, xMax), 0, Random.Range(8.50f, 15.00f));		
		
		// Each move ends by calling keepMoving again, so the boss wanders until a Stop breaks the
		// chain.
		iTween.MoveTo(this.gameObject, 
		iTween.Hash(	"position", tempVector,
						"time", 2, 
						"easetype", iTween.EaseType.easeInOutSine,
						"oncomplete", "keepMoving",
						"oncompletetarget", this.gameObject
						));
		
		// First call only: strength becomes 33 + 2 × actualCurrentLevel (level 3 gives 39 hits).
		if(status == 0)
		{
			totalStrength = 33 + (GamePlay.@delegate.actualCurrentLevel * 2);
			strength = totalStrength;
			if(number == 1)
			shoot();
		}
		
		status = 1;
	}
	
	public void destroyIt(GameObject obj)
	{
		Destroy(obj);
	}
	
	/// <summary>
	/// Spawns a rocket at the bottom edge of the boss's renderer bounds, flies it to z = -12 over 2
	/// s and destroys it there, then the tempObject timer calls shoot again after 0.35 s until
	/// strength is no longer positive.
	/// </summary>
	public void shoot()
	{
		if(strength > 0)
		{
			source.PlayOneShot(shootSound);
			
			Transform rocket = (Transform) Instantiate(rocketPrefab, new Vector3(this.transform.position.x, this.transform.position.y - ((this.transform.renderer.bounds.size.y)/2), this.transform.position.z), rocketPrefab.localRotation);
			
			iTween.MoveTo(rocket.gameObject, 
			iTween.Hash("position", new Vector3(rocket.position.x, rocket.position.y, -12),
			"time", 2, 
			"easetype", iTween.EaseType.easeInSine,
			"oncomplete", "destroyIt",
			"oncompletetarget", this.gameObject,
			"oncompleteparams", rocket.gameObject
			));
			
			
			iTween.ScaleTo(tempObject, 
			iTween.Hash("scale", this.transform.localScale,
			"time", 0.35f,
			"easetype", iTween.EaseType.linear,
			"oncomplete", "shoot",
			"oncompletetarget", this.gameObject
			));
		}
	}
	
	/// <summary>
	/// Reached at the end of the defeat tweens; all variants end hidden.
	/// </summary>
	public void hideMe()
	{
		if(number == 1 || number == 3)
		{
			source.PlayOneShot(splashSound);
			source.PlayOneShot(blastSound);
			source.PlayOneShot(blastSound);
			Instantiate(blastEffect, new Vector3(this.transform.position.x, 0, this.transform.position.z), blastEffect.localRotation);
			GamePlay.@delegate.shakeCameraHeavy();
		}
		fireEffect.active = false;
		this.transform.active = false;
	}
	
	/// <summary>
	/// Each hit costs one strength and scores 5 × scoreMultiplier, doubled while currentPower is 2;
	/// the bullet is stopped, retagged and moved to (0, -15, 15).
	/// </summary>
	void OnTriggerEnter(Collider other) 
	{
		Attributes attr = (Attributes)other.gameObject.GetComponent(typeof(Attributes));
		if(attr == null)
			return;
		if(attr.type == 7)
		{
			strength--;
			source.PlayOneShot(bulletHit);
			source.PlayOneShot(sparkHit);
			iTween.Stop(other.gameObject);
			other.transform.tag = "0";
			GamePlay.score += (5 * GamePlay.@delegate.scoreMultiplier) * ((GamePlay.@delegate.currentPower != 2) ? 1 : 2);
			Instantiate(bulletHitEffect, other.transform.position, Quaternion.identity);
			other.transform.position = new Vector3(0, -15, 15);
			
			if(strength == 0)
			{
				source.PlayOneShot(bulletHit);
				source.PlayOneShot(bulletHit);
				source.PlayOneShot(bulletHit);
				iTween.Stop(this.gameObject);
				// -1 so further hits skip this block and FireStraight stops restarting its shots.
				strength = -1;
				isLaunched = 0;
				GamePlay.@delegate.bossesDefeated++;
				// Second defeat with multiplier 3 and power 2 gives 2 × 1000 × 3 × 2 = 12000.
				GamePlay.score += (GamePlay.@delegate.bossesDefeated * 1000) * GamePlay.@delegate.scoreMultiplier * ((GamePlay.@delegate.currentPower != 2) ? 1 : 2);
				
				int index = GamePlay.@delegate.bossesDefeated - 1;
				if(index > 15)
					index = 15;
				
				
				AkPopUpManager.color = new Color(150 / 255f, 205 / 255f, 45 / 255f, 225 / 255f);
				
				AkPopUpManager.messages.push("" + words[index]);
							
				status = 0;
				fireEffect.active = true;
				
				// Restarts the music faded out during the fight only when music is 1.
				if(!GamePlay.@delegate.backgroundMusic.isPlaying && GamePlay.@delegate.music == 1)
				{
					GamePlay.@delegate.backgroundMusic.volume = 0.5f;
					GamePlay.@delegate.backgroundMusic.Play();
				}
				
				// Drifts 3 units left or right at random down to y 0 while spinning.
				if(number == 1 || number == 3)
				{
					iTween.MoveTo(this.gameObject, 
					iTween.Hash("position", new Vector3(this.transform.position.x + 3 * ((Random.Range(0, 2) != 0) ? -1 : 1), 0 , GamePlay.player.body.position.z + 5),
					"time", 3.5f,
					"easetype", iTween.EaseType.easeInSine,
					"oncomplete", "hideMe",
					"oncompletetarget", this.gameObject
					));
					
					iTween.RotateTo(this.gameObject, 
					iTween.Hash("rotation", new Vector3(20, 1200, 40),
					"time", 4.5f,
					"easetype", iTween.EaseType.easeInSine));
				}
				if(number == 2 || number == 4)
				{
					Instantiate(blastEffect, new Vector3(this.transform.position.x, 0.75f , this.transform.position.z), blastEffect.localRotation);
					GamePlay.@delegate.shakeCameraHeavy();
					iTween.MoveTo(this.gameObject, 
					iTween.Hash("position", new Vector3(GamePlay.player.body.position.x, this.transform.position.y , -10),
					"time", 5,
					"easetype", iTween.EaseType.easeInSine,
					"oncomplete", "hideMe",
					"oncompletetarget", this.gameObject
					));
					source.PlayOneShot(blastSound);
				}
				
				GamePlay.@delegate.continueAddingObstacle();
				
			}
		}
	}
}
