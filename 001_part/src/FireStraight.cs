/*
 * Turret that fires bullets toward the player while the shared boss strength is positive. Start
 * waits 0.5 s, takes the player body as target and begins shoot; each shot schedules the next
 * through a scale tween lasting shootDelay. When strength is not positive the chain stops and
 * status returns to 0, so Update restarts it once strength is at least 0 again, while -1 from a
 * defeat keeps it stopped.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class FireStraight : MonoBehaviour 
{
	public Transform bulletPrefab;
	public Transform spark;
	public Transform target;
	
	public float shootDelay;
	
	public AudioClip shootSound;
    
    AudioSource source;
	GameObject tempObject;
	
	int status;
    
	IEnumerator Start () 
	{
        // 1 while Start waits, so Update starts no shot chain before the target is set.
        status = 1;
		spark.active = false;
		tempObject = new GameObject();
		source = (AudioSource) GamePlay.@delegate.GetComponent(typeof(AudioSource));
		yield return new WaitForSeconds(0.5f);
		target = GamePlay.player.body;
		if(shootDelay == 0)
			shootDelay = 0.1f;
		StartCoroutine(shoot());
	}
	
	void Update () 
	{
		if(GamePlay.isPaused == 0)
		{
			iTween.Resume(tempObject);
			iTween.Resume(this.gameObject);
			if(BossManager.isLaunched == 1)
				this.transform.LookAt(target);
			
			if(!(BossManager.strength < 0))
			{
				if(status == 0)
					StartCoroutine(shoot());
			}
		}
		else
		{
			iTween.Pause(tempObject);
			iTween.Pause(this.gameObject);
		}
	}
	
	public void destroyIt(GameObject obj)
	{
		Destroy(obj);
	}
	
	public IEnumerator shoot()
	{
		if(BossManager.strength > 0)
		{
			Transform rocket = (Transform) Instantiate(bulletPrefab, spark.position, this.transform.rotation);
			
			float newZ = -5;
			// Point where the line from spawn to target crosses z = -5: from z 10 to a target at z
			// 0 the ratio is (-5 - 10)/(0 - 10) = 1.5, overshooting the target by half.
			float newY = ((newZ - rocket.position.z)/(target.position.z - rocket.position.z)) * (target.position.y - rocket.position.y) + rocket.position.y;
			float newX = ((newZ - rocket.position.z)/(target.position.z - rocket.position.z)) * (target.position.x - rocket.position.x) + rocket.position.x;

			iTween.MoveTo(rocket.gameObject, 
			iTween.Hash("position", new Vector3(newX, newY, newZ),
			"time", 1.2f, 
            "easetype", iTween.EaseType.easeInSine,
			"oncomplete", "destroyIt",
			"oncompletetarget", this.gameObject,
			"oncompleteparams", rocket.gameObject
			));
			
			iTween.ScaleTo(tempObject, 
			iTween.Hash("scale", this.transform.localScale,
			"time", shootDelay, 
            "oncomplete", "shoot",
			"oncompletetarget", this.gameObject
			));
            
            source.PlayOneShot(shootSound);
			status = 1;
            
            spark.active = true;
            
            // The spark shows for 0.025 s, turned 10 degrees further each shot.
            spark.Rotate(0, 0, 10);
            yield return new WaitForSeconds(0.025f);
            
            spark.active = false;
		}
		else
		{
			status = 0;
		}
	}
	
	public void hideMe()
	{
		this.transform.active = false;
	}
}
