/*
 * Steers the player craft each frame from keyboard axes, device tilt or an on-screen joystick,
 * easing its speed toward a handling-scaled target and holding it inside a fixed box. It shares
 * state with the static GamePlay class and its delegate: the pause and game-over flags, health,
 * fuel, power, score and the common audio source. When health or fuel runs out, it sets game over
 * once and flies the craft down to the ground with iTween while rocking it from side to side. On
 * arrival it calls blastNow, which explodes the craft and pauses play. Trigger contacts apply
 * damage, coins, powers and fuel, and they drive the two damage smoke effects.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class HelicopterMotion : MonoBehaviour
{
	public AudioClip impactSound;
	public AudioClip coinSound;
	public AudioClip fuelSound;
	public AudioClip powerSound;
	public AudioClip jetSound;
	public Transform mainCamera;
	public Transform smokeRight;
	public Transform smokeLeft;
	
	/// <summary>
	/// These remembered smoke states are kept apart from the objects' active flags, so the end of
	/// OnTriggerEnter can restore them after power 4 has hidden the smoke.
	/// </summary>
	private bool smokeRightIsActive;
	private bool smokeLeftIsActive;
	
	public Joystick joystick;
	public Transform coinParticleEffect;
	public Transform fuelParticleEffect;
	public Transform powerParticleEffect;

	public int planeNumber;

	public float speed;
	public float rotationSpeed;
	
	public float inputHorizontal;
	public float inputVertical;

	/// <summary>
	/// This is 1 on iPhone, Android and WP8 players, where controls chooses tilt or joystick, and 0
	/// elsewhere, where keyboard axes are read.
	/// </summary>
	private int flag;
	private float speedX;
	private float speedY;
	private float handling;
	private int controls;
	private AudioSource source;
	/// <summary>
	/// This is the time of the last coin pickup; Update resets the coin sound pitch once three
	/// seconds have passed since it.
	/// </summary>
	private float coinTime;
	
	public float inputX;
	public float inputY;

	public virtual void Start()
	{
		speed = 1;
		GamePlay.player.body = this.transform;
		smokeRight.active = false;
		smokeLeft.active = false;
		// Handling is stored per plane, so the key is handlingPercent followed by the selected
		// plane number.
		handling = PlayerPrefs.GetInt("handlingPercent" + PlayerPrefs.GetInt("selectedPlane"));
		controls = PlayerPrefs.GetInt("controls");
		smokeRightIsActive = false;
		smokeLeftIsActive = false;
		source = ((AudioSource) GamePlay.@delegate.GetComponent(typeof(AudioSource)));
		switch (Application.platform)
		{
			case RuntimePlatform.IPhonePlayer:
				flag = 1;
				break;
			case RuntimePlatform.Android:
				flag = 1;
				break;
			case RuntimePlatform.WP8Player:
				flag = 1;
				break;
			default:
				flag = 0;
				break;
		}
	}

	public virtual void Update()
	{
		if (GamePlay.isPaused == 0)
		{
			// On mobile, with controls other than 1 or 2, no input branch runs and the previous
			// input values stay in force.
			if (flag == 0)
			{
				inputHorizontal = Input.GetAxis("Horizontal");
				inputVertical = Input.GetAxis("Vertical");
			}
			else if (controls == 1)
			{
				inputHorizontal = Input.acceleration.x * 2.5f;
				inputVertical = (Input.acceleration.y + 0.48f) * 2.5f;
			}
			else if (controls == 2)
			{
				inputHorizontal = joystick.position.x;
				inputVertical = joystick.position.y;
			}
			// Handling 0 gives factor 70 and handling 80 gives 80; handling is a float, so
			// handling 100 gives 82.5.
			var handlingFactor = 70 + (handling / 8);
			// This is the target per-frame step; with factor 80, full input and deltaTime of about
			// 1/60 it is 0.8 * 1 * 1 = 0.8, and the deltaTime*60 term keeps it frame-rate
			// independent.
			var speedX_Value = 1 * handlingFactor / 100 * inputHorizontal * Time.deltaTime * 60;
			var speedY_Value = 1 * handlingFactor / 100 * inputVertical * Time.deltaTime * 60;
			// When input points against the current speed, speed drops to zero at once, so a turn
			// starts from rest instead of slowly decelerating.
			if (inputHorizontal > 0 && speedX < 0)
			{
				speedX = 0;
			}
			if (inputHorizontal < 0 && speedX > 0)
			{
				speedX = 0;
			}
			if (inputVertical > 0 && speedY < 0)
			{
				speedY = 0;
			}
			if (inputVertical < 0 && speedY > 0)
			{
				speedY = 0;
			}
			// Speed moves toward its target by at most 0.007 per frame and is clamped so it never
			// overshoots; going from 0 to 0.8 takes about 115 frames.
			if (speedX < speedX_Value)
			{
				speedX += 0.007f;
				if (speedX > speedX_Value)
				{
					speedX = speedX_Value;
				}
			}
			if (speedX > speedX_Value)
			{
				speedX -= 0.007f;
				if (speedX < speedX_Value)
				{
					speedX = speedX_Value;
				}
			}
			if (speedY < speedY_Value)
			{
				speedY += 0.007f;
				if (speedY > speedY_Value)
				{
					speedY = speedY_Value;
				}
			}
			if (speedY > speedY_Value)
			{
				speedY -= 0.007f;
				if (speedY < speedY_Value)
				{
					speedY = speedY_Value;
				}
			}
			var maximumXPosition = 2.2f;
			var minimumXPosition = -2.2f;
			var maximumYPosition = 3.25f;
			var minimumYPosition = 0.35f;
			var xPosition = Mathf.Min(Mathf.Max(this.transform.position.x + speedX, minimumXPosition), maximumXPosition);
			var yPosition = Mathf.Min(Mathf.Max(this.transform.position.y + speedY, minimumYPosition), maximumYPosition);
			// The current position is clamped into x -2.2..2.2 and y 0.35..3.25, with z kept at or
			// above 0, before this frame's force and height lerp are applied.
			if (this.transform.position.x > maximumXPosition)
			{
				var position = this.transform.position;
				position.x = maximumXPosition;
				this.transform.position = position;
			}
			if (this.transform.position.x < minimumXPosition)
			{
				var position = this.transform.position;
				position.x = minimumXPosition;
				this.transform.position = position;
			}
			if (this.transform.position.y > maximumYPosition)
			{
				var position = this.transform.position;
				position.y = maximumYPosition;
				this.transform.position = position;
			}
			if (this.transform.position.y < minimumYPosition)
			{
				var position = this.transform.position;
				position.y = minimumYPosition;
				this.transform.position = position;
			}
			if (this.transform.position.z < 0)
			{
				var position = this.transform.position;
				position.z = 0;
				this.transform.position = position;
			}
			var velocity = this.rigidbody.velocity;
			// Tilt follows the rigidbody velocity: pitch is -5 degrees per unit of vertical speed
			// and roll is -5 degrees per unit of horizontal speed.
			var tilt = new Vector3(-velocity.y * 5, 0, -velocity.x * 5);
			if (GamePlay.gameOver == 0)
			{
				// Sideways motion comes from an instant velocity change, while height is lerped
				// toward 1.75 plus 1.5 times the vertical input, so input -1..1 targets heights
				// 0.25..3.25.
				this.rigidbody.AddForce(new Vector3(inputHorizontal * handlingFactor / 100 * Time.deltaTime * 60, 0, 0), ForceMode.VelocityChange);
				transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x, 1.75f + inputVertical * 1.5f, transform.position.z), Time.deltaTime * handlingFactor / 35);
				transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(tilt.x, tilt.y, tilt.z), Time.deltaTime * 15);
			}
			// After game over, both smoke effects are switched on every frame.
			if (GamePlay.gameOver != 0)
			{
				smokeRight.active = true;
				smokeLeft.active = true;
			}
			if (GamePlay.@delegate.currentHealth <= 0 || !(GamePlay.@delegate.fuel > 0))
			{
				// This condition stays true on every later frame, so checking gameOver first makes
				// the crash start only once.
				if (GamePlay.gameOver == 0)
				{
					GamePlay.gameOver = 1;
					// The crash target sits on the ground, ahead by twice the current height; from
					// y 1 at z 0 it is (x, 0, 2), a distance of about 2.24, so the fall takes
					// about 0.56 s at 4 units per second.
					var vectorCrash = new Vector3(this.transform.position.x, 0, this.transform.position.z + this.transform.position.y * 2);
					var crashTime = Vector3.Distance(this.transform.position, vectorCrash) / 4;
					iTween.MoveTo(this.gameObject, iTween.Hash("position", vectorCrash, "time", crashTime, "easetype", iTween.EaseType.easeInSine, "oncomplete", "blastNow", "oncompletetarget", this.gameObject));
					// rotateRight and rotateLeft start each other on completion, which rocks the
					// craft back and forth in half-second swings.
					rotateRight();
				}
			}
			// Full health clears both smoke effects and their remembered flags.
			if (GamePlay.@delegate.health == 100)
			{
				if (smokeRight.active)
				{
					smokeRight.active = false;
					smokeRightIsActive = false;
				}
				if (smokeLeft.active)
				{
					smokeLeft.active = false;
					smokeLeftIsActive = false;
				}
			}
			if (Time.time > coinTime + 3)
			{
				GamePlay.@delegate.commonAudioSource.pitch = 1;
			}
		}
	}
	
	/// <summary>
	/// The crash tween calls this on arrival: it spawns the blast, moves the craft to a distant
	/// fixed point, pauses play and starts the delegate's blastPlayer coroutine.
	/// </summary>
	public virtual void blastNow()
	{
		Instantiate(GamePlay.@delegate.blastEffectPrefab, transform.position, Quaternion.identity);
		this.transform.position = new Vector3(-10, -50, -100);
		GamePlay.isPaused = 1;
		StartCoroutine_Auto(GamePlay.@delegate.blastPlayer());
	}
	
	public virtual void rotateRight()
	{
		iTween.RotateTo(this.gameObject, iTween.Hash("rotation", new Vector3(15, 0, 10), "time", 0.5f, "easetype", iTween.EaseType.easeInOutSine, "oncomplete", "rotateLeft", "oncompletetarget", this.gameObject));
	}
	
	public virtual void rotateLeft()
	{
		iTween.RotateTo(this.gameObject, iTween.Hash("rotation", new Vector3(15, 0, -10), "time", 0.5f, "easetype", iTween.EaseType.easeInOutSine, "oncomplete", "rotateRight", "oncompletetarget", this.gameObject));
	}
	
	public virtual void reduceValuesWithEase()
	{
	}

	/// <summary>
	/// This runs as a coroutine so an obstacle hit can wait one second, and that wait also delays
	/// the later type checks and the smoke sync for that contact. Types 1 and 6 are obstacles, 2
	/// coins, 4 powers and 5 fuel; objects without Attributes are ignored.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider other)
	{
		var attr = ((Attributes)other.gameObject.GetComponent(typeof(Attributes)));
		if (attr == null)
		{
			yield break;
		}
		// itag holds the damage amount, and zero marks a disarmed obstacle, so repeat contacts
		// during its one-second window do nothing.
		if ((attr.type == 1 || attr.type == 6) && attr.itag != 0)
		{
			var tempTag = attr.itag;
			// Power 4 skips the sound, the shake and the disarming, while power 3 still plays the
			// sound and shakes but takes no health.
			if (GamePlay.@delegate.currentPower != 4)
			{
				source.PlayOneShot(impactSound);
				source.PlayOneShot(impactSound);
				onCameraShakeComplete();
				attr.itag = 0;
			}
			if (GamePlay.@delegate.currentPower != 3 && GamePlay.@delegate.currentPower != 4)
			{
				// Health floors at 0, and health is then recomputed as a percentage of fullHealth.
				GamePlay.@delegate.currentHealth = GamePlay.@delegate.currentHealth - tempTag;
				if (GamePlay.@delegate.currentHealth < 0)
				{
					GamePlay.@delegate.currentHealth = 0;
				}
				GamePlay.@delegate.health = (GamePlay.@delegate.currentHealth / GamePlay.@delegate.fullHealth) * 100;
			}
			if (GamePlay.@delegate.currentPower == 4)
			{
				source.PlayOneShot(jetSound);
			}
			if (!(GamePlay.@delegate.health >= 100) && GamePlay.@delegate.currentPower != 4 && GamePlay.@delegate.currentPower != 3)
			{
				// Smoke appears on the side the obstacle came from, and on both sides once health
				// falls below 40.
				if (other.transform.position.x < this.transform.position.x)
				{
					smokeLeft.active = true;
					smokeLeftIsActive = true;
				}
				else
				{
					smokeRight.active = true;
					smokeRightIsActive = true;
				}
				if (!(GamePlay.@delegate.health >= 40))
				{
					smokeLeft.active = true;
					smokeRight.active = true;
					smokeRightIsActive = true;
					smokeLeftIsActive = true;
				}
			}
			yield return new WaitForSeconds(1);
			// Restoring the damage after the wait lets the obstacle hit again.
			attr.itag = tempTag;
		}
		// A disabled renderer marks a coin already taken, so each coin counts once; every pickup
		// raises the pitch by 0.01 until Update resets it.
		if (attr.type == 2 && other.transform.renderer.enabled)
		{
			GamePlay.@delegate.commonAudioSource.clip = coinSound;
			GamePlay.@delegate.commonAudioSource.pitch = GamePlay.@delegate.commonAudioSource.pitch + 0.01f;
			GamePlay.@delegate.commonAudioSource.Play();
			other.transform.renderer.enabled = false;
			GamePlay.@delegate.coinsCollected = GamePlay.@delegate.coinsCollected + 1;
			coinTime = Time.time;
			Instantiate(coinParticleEffect, other.transform.position, Quaternion.identity);
			// The score is 5 times the multiplier, doubled while power 2 is active; for example,
			// multiplier 3 under power 2 gives 30.
			GamePlay.score += 5 * GamePlay.@delegate.scoreMultiplier * ((GamePlay.@delegate.currentPower != 2) ? 1 : 2);
		}
		if (attr.type == 3)
		{
		}
		// An inactive first child marks a pickup already taken, because all the children are
		// switched off below.
		if (attr.type == 4 && other.transform.GetChild(0).active)
		{
			source.PlayOneShot(powerSound);
			// The power number is one more than the icon's index in powerIcons, so the first icon
			// is power 1 and a transform not in the array gives 0.
			GamePlay.@delegate.currentPower = 1 + Array.IndexOf(GamePlay.@delegate.powerIcons, other.transform);
			GamePlay.@delegate.powerDroppingTime = UnityScript.Lang.UnityBuiltins.parseInt(Time.time) + GamePlay.@delegate.powerDroppingGap;
			for (int i = 0; i < other.transform.GetChildCount(); i++)
			{
				other.transform.GetChild(i).active = false;
			}
			Instantiate(powerParticleEffect, other.transform.position, Quaternion.identity);
			// powerDroppingTime is in whole seconds while powerEndTime is in milliseconds; with
			// Time.time 12.3 and a duration of 5, the end time is 17300.
			GamePlay.@delegate.powerEndTime = UnityScript.Lang.UnityBuiltins.parseInt((Time.time + GamePlay.@delegate.powerDuration[GamePlay.@delegate.currentPower]) * 1000);
			GamePlay.score += 50 * GamePlay.@delegate.scoreMultiplier * ((GamePlay.@delegate.currentPower != 2) ? 1 : 2);
			GamePlay.@delegate.powersCollected = GamePlay.@delegate.powersCollected + 1;
			shakeCameraWhenBoost();
		}
		if (attr.type == 5 && other.transform.GetChild(0).active)
		{
			for (int i = 0; i < other.transform.GetChildCount(); i++)
			{
				other.transform.GetChild(i).active = false;
			}
			Instantiate(fuelParticleEffect, other.transform.position, Quaternion.identity);
			// Collected fuel is capped at fullFuel.
			GamePlay.@delegate.currentFuel = GamePlay.@delegate.currentFuel + GamePlay.@delegate.fuelCollectedAmount;
			if (GamePlay.@delegate.currentFuel >= GamePlay.@delegate.fullFuel)
			{
				GamePlay.@delegate.currentFuel = GamePlay.@delegate.fullFuel;
			}
			source.PlayOneShot(fuelSound);
			GamePlay.score += 5 * GamePlay.@delegate.scoreMultiplier * ((GamePlay.@delegate.currentPower != 2) ? 1 : 2);
		}
		// Power 4 hides the smoke; otherwise the remembered flags are applied again.
		if (GamePlay.@delegate.currentPower == 4)
		{
			smokeRight.active = false;
			smokeLeft.active = false;
		}
		else
		{
			smokeRight.active = smokeRightIsActive;
			smokeLeft.active = smokeLeftIsActive;
		}
	}
	
	public virtual void onCameraShakeComplete()
	{
		// This is a short impact shake, three times stronger vertically than horizontally.
		iTween.ShakePosition(mainCamera.gameObject, iTween.Hash("x", 0.05f, "y", 0.15f, "time", 0.75f, "easetype", iTween.EaseType.easeOutSine));
	}
	
	public virtual void shakeCameraWhenBoost()
	{
		// The shake reschedules itself on completion, so it repeats every 0.2 s until currentPower
		// is no longer 4.
		if (GamePlay.@delegate.currentPower == 4)
		{
			iTween.ShakePosition(mainCamera.gameObject, iTween.Hash("x", 0.05f, "y", 0.05f, "time", 0.2f, "easetype", iTween.EaseType.easeOutSine, "oncomplete", "shakeCameraWhenBoost", "oncompletetarget", this.gameObject));
		}
	}
}
