/*
 * Drives first-person shooting for a level. Start reads the saved "gun" preference to show one
 * weapon and set its magazine size and fire interval, then moves the player to a spawn marker
 * picked by Constants.Level. Update tints the crosshair, repeats Fire while fire is held, and
 * eases the camera zoom. Fire spends a round, plays effects, raycasts, and scores boards through
 * BoardScript or MovingBoardScript, ending the level through GameController. bulletCounter is
 * shared by firing and reloading: it climbs to magazineSize, and ReloadGun with its coroutines
 * resets it to 0.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PlayerController : MonoBehaviour {

	public GameObject headShotAnimation ,fireSparkPrefab ;
	public Camera playerCam;
	public AudioClip blastSouund ,pistolSound , boardHitSound ,Ak47Sound ,reloadgun,metalSound ,enemyDeathSound ,enemyDeathSound2; 
	public AudioSource Ump45Sound;
	public AudioClip M4A1Sound;
	public AudioClip ShotGunSound;

	public GameObject crossAir;
	/// <summary>
	/// Maximum distance of the firing ray in Fire; GunChange switches it between 2000 and 50.
	/// </summary>
	float gunRange = 2000;
	float fireRate = 0.1f;
	bool complete;
	public GameObject zoomImage,zoomPressed,zoomUnpressed;
	bool zoom;
	public Camera NormalCamera;

	public Text messageText;
	public GameObject bloodPrefab ,groundHitPrefab ,boardHitPrefab;
	public GameObject fireExplosion ,fireExplosion1 ,temp;
	public Button fireButton;


	public Transform bulletPosition;
	RaycastHit hit;
	Ray ray;
	/// <summary>
	/// Time.time after which Update may fire the next automatic round.
	/// </summary>
	float nextFire ;
	/// <summary>
	/// True while GunChange has the side-arm pistol out.
	/// </summary>
	bool toggleGun;
	public GameObject pistol ,Ak47 ,UMP ,M4A1 ,ShotGun;
	/// <summary>
	/// Rounds spent from the current magazine; Fire does nothing once this equals magazineSize,
	/// until waitForReloading sets it back to 0.
	/// </summary>
	int bulletCounter ;
	Color oldColorCrossHair;
	/// <summary>
	/// Gun position saved by ReloadGun so waitForReloading can tween the gun back to it.
	/// </summary>
	Vector3 oldPosition ;

	int magazineSize ;
	/// <summary>
	/// True while fire is held; Update then calls Fire every fireRate seconds.
	/// </summary>
	bool multiFire;

	/// <summary>
	/// Every gun is hidden first so only the saved choice is shown. If the saved "gun" string
	/// matches none of the branches, all guns stay hidden and magazineSize stays 0, so Fire never
	/// shoots.
	/// </summary>
	void Start(){
		oldColorCrossHair = crossAir.GetComponent<Image> ().color;
		pistol.SetActive (false);
		Ak47.SetActive (false);
		M4A1.SetActive (false);
		ShotGun.SetActive (false);
		UMP.SetActive (false);
		if (PlayerPrefs.GetString ("gun") == "Pistol") {
			pistol.SetActive (true);
			Ak47.SetActive (false);
			M4A1.SetActive (false);
			ShotGun.SetActive (false);
			UMP.SetActive (false);
			// magazineSize is the rounds per magazine and fireRate is the number of seconds between
			// automatic shots. For example, the pistol holds 9 rounds at 1 shot per second.
			magazineSize = 9;
			multiFire = false;
			fireRate = 1.0f;
		} else if (PlayerPrefs.GetString ("gun") == "ShotGun") {
			pistol.SetActive (false);
			Ak47.SetActive (false);
			M4A1.SetActive (false);
			ShotGun.SetActive (true);
			UMP.SetActive (false);
			magazineSize = 8;
			multiFire = false;
			fireRate = 1.0f;
		} else if (PlayerPrefs.GetString ("gun") == "AK47") {
			pistol.SetActive (false);
			Ak47.SetActive (true);
			M4A1.SetActive (false);
			ShotGun.SetActive (false);
			UMP.SetActive (false);
			magazineSize = 30;
			fireRate = 0.3f;
		} else if (PlayerPrefs.GetString ("gun") == "M4A1") {
			pistol.SetActive (false);
			Ak47.SetActive (false);
			M4A1.SetActive (true);
			ShotGun.SetActive (false);
			UMP.SetActive (false);
			magazineSize = 30;
			fireRate = 0.2f;
		} else if (PlayerPrefs.GetString ("gun") == "UMP") {
			pistol.SetActive (false);
			Ak47.SetActive (false);
			M4A1.SetActive (false);
			ShotGun.SetActive (false);
			UMP.SetActive (true);
			magazineSize = 25;
			fireRate = 0.2f;
		} 
		zoomImage.SetActive (false);
		zoomUnpressed.SetActive (false);
		messageText.text = string.Empty;
		fireExplosion.SetActive (false);
		fireExplosion1.SetActive (false);

		// Only the listed levels move the player, each to one of four named markers; for example
		// level 9 picks PlayerPositions2, while levels such as 1, 2, 7 or 12 keep the position set
		// in the scene.
		if (Constants.Level == 3 || Constants.Level == 8 || Constants.Level == 13 || Constants.Level == 18) { this.gameObject.transform.position = GameObject.Find ("PlayerPositions1").transform.position; }
		else if (Constants.Level == 4 || Constants.Level == 9 || Constants.Level == 14 || Constants.Level == 19) { this.gameObject.transform.position = GameObject.Find ("PlayerPositions2").transform.position; }
		else if (Constants.Level == 5 || Constants.Level == 10 || Constants.Level == 15 || Constants.Level == 20) { this.gameObject.transform.position = GameObject.Find ("PlayerPositions4").transform.position; }
		else if (Constants.Level == 6 || Constants.Level == 11 || Constants.Level == 16 || Constants.Level == 17) { this.gameObject.transform.position = GameObject.Find ("PlayerPositions3").transform.position; }
	}

	void Update(){

		// This aim ray has no range limit and only recolours the crosshair.
		if(Physics.Raycast(playerCam.transform.position,playerCam.transform.TransformDirection(Vector3.forward) , out hit) ){
			Debug.DrawRay(playerCam.transform.position , playerCam.transform.TransformDirection(Vector3.forward) * 100 ,Color.green);
			// Colliders tagged as enemies turn the crosshair red; any other hit, or no hit,
			// restores the colour saved in Start.
			if(hit.collider.tag== "enemy" || hit.collider.tag == "enemyparts" ||hit.collider.tag == "movingEnemy"){
				crossAir.GetComponent<Image> ().color = new Color32 (231,4,4,255);
			}else{
				crossAir.GetComponent<Image>().color = oldColorCrossHair;
			}

		}else{
			crossAir.GetComponent<Image>().color = oldColorCrossHair;
		}
			
		// nextFire advances even with an empty magazine. With the AK47 interval of 0.3 seconds
		// this gives about 3.3 rounds per second while held.
		if(multiFire && Time.time > nextFire){
			nextFire = Time.time + fireRate;
			if(bulletCounter < magazineSize)
				Fire();
		}

		if (zoom) {
			// Lerp with a factor of 10 * deltaTime closes a fixed share of the gap each frame; at
			// 60 fps the factor is about 0.17, so a field of view of 60 drops to about 51.7 on the
			// first zoomed frame and nears 10 within about half a second.
			NormalCamera.GetComponent<Camera> ().fieldOfView = Mathf.Lerp (NormalCamera.GetComponent<Camera> ().fieldOfView, 
				10, 10 * Time.deltaTime);
			// Look sensitivity is lowered while zoomed and read back from the saved preference
			// every frame otherwise.
			Constants.senstivity = 0.4f;
		} else {
			NormalCamera.GetComponent<Camera> ().fieldOfView = Mathf.Lerp (NormalCamera.GetComponent<Camera> ().fieldOfView, 
				60, 10 * Time.deltaTime);
			Constants.senstivity = PlayerPrefs.GetFloat ("Senstivity");
		}
	}

	/// <summary>
	/// Automatic fire cannot start once the magazine is spent, so holding fire after the last round
	/// does nothing until a reload.
	/// </summary>
	public  void firePressed(){
		if (bulletCounter < magazineSize) {
			multiFire = true;	

		}
	}
	/// <summary>
	/// The flag is cleared only while rounds remain; after the last round it stays set until
	/// waitForReloading clears it.
	/// </summary>
	public void firePressedUp(){
		if (bulletCounter< magazineSize) {

		multiFire = false;
		}
	}
	/// <summary>
	/// Shows the scope overlay and swaps the zoom buttons so that only the unzoom button shows;
	/// ZoomUnPressed reverses both.
	/// </summary>
	public void ZoomPressed(){
		zoomImage.SetActive (true);
		zoomPressed.SetActive (false);
		zoomUnpressed.SetActive (true);

		zoom = true;
	}
	public void ZoomUnPressed(){
		zoomImage.SetActive (false);
		zoomPressed.SetActive (true);
		zoomUnpressed.SetActive (false);

		zoom = false;
	}

	IEnumerator waitForAnimationRemove(){
		yield return new WaitForSeconds (2f);
	}

	/// <summary>
	/// The UMP sound plays through its own AudioSource with Play rather than PlayOneShot, so it
	/// keeps playing until it is stopped here.
	/// </summary>
	public void fireUp(){
		if(PlayerPrefs.GetString("gun") == "UMP") {
			Ump45Sound.Stop();
		}
	}

	public void Fire(){
		if(bulletCounter< magazineSize){
			// Shot sounds play only when the SoundEnabled preference reads 0, and
			// PlayerPrefs.GetInt also returns 0 for a missing key.
			if (PlayerPrefs.GetInt ("SoundEnabled") == 0) {
				if(PlayerPrefs.GetString("gun") == "Pistol"){
					GetComponent<AudioSource> ().PlayOneShot (pistolSound);
				}
				else if(PlayerPrefs.GetString("gun") == "ShotGun"){
					GetComponent<AudioSource> ().PlayOneShot (ShotGunSound);
				}
				else if(PlayerPrefs.GetString("gun") == "AK47"){
					GetComponent<AudioSource> ().PlayOneShot (Ak47Sound);
				}
				else if(PlayerPrefs.GetString("gun") == "M4A1"){
					GetComponent<AudioSource> ().PlayOneShot (M4A1Sound);
				}
				else if(PlayerPrefs.GetString("gun") == "UMP"){
					Ump45Sound.Play();
				}
			}

			// The round is counted before the raycast, so a miss spends it too.
			bulletCounter++;

			// The objects tagged Spark and Muzzle serve as templates: each shot clones one at the
			// template's own pose, plays the clone's particles and destroys it after 2 seconds.
			GameObject spark = Instantiate (GameObject.FindWithTag("Spark"),
				GameObject.FindWithTag("Spark").transform.position, GameObject.FindWithTag("Spark").transform.rotation);
			spark.GetComponent<ParticleSystem>().Play ();
			Destroy (spark, 2.0f);
			GameObject muzzle = Instantiate (GameObject.FindWithTag("Muzzle"),
				GameObject.FindWithTag("Muzzle").transform.position, GameObject.FindWithTag("Muzzle").transform.rotation);
			muzzle.GetComponent<ParticleSystem>().Play ();
			Destroy (muzzle, 2.0f);
			GameObject.FindWithTag("gun").GetComponent<Animation>().Play();
			Constants.firing = true ;

			// Unlike the aim ray in Update, this ray stops at gunRange, so with the side-arm out
			// anything beyond 50 units counts as no hit and leaves no impact.
			if(Physics.Raycast(playerCam.transform.position,playerCam.transform.TransformDirection(Vector3.forward) , out hit, gunRange) ){
				Debug.DrawRay(playerCam.transform.position , playerCam.transform.TransformDirection(Vector3.forward) ,Color.green , 20000000f, true);
				Debug.Log("      " + hit.collider.gameObject.tag );

				if (hit.collider.tag == "Board1Head" || hit.collider.tag == "Board1Body" ) {
					// The impact spawns 0.1 units back from the hit point along the player's
					// forward direction, toward the player. Board impacts are kept, while ground
					// impacts are destroyed after 2 seconds.
					GameObject boardHit = Instantiate (boardHitPrefab, hit.point - transform.TransformDirection(
						new Vector3(0f,0,0.1f)), 
						Quaternion.Euler (new Vector3 (0, 90, 0)));
					// boardKill guards each board: once it is killed, later hits still spawn an
					// impact but change no life or counters.
					if (hit.collider.gameObject.GetComponentInParent<BoardScript>().boardKill == false) {
						Debug.Log("      " + hit.collider.gameObject.GetComponentInParent<BoardScript>().boardLife );
						Debug.Log ("in board 1");
						if (hit.collider.gameObject.tag == "Board1Head") {
							Debug.Log ("in board 1 head");
							headShotAnimation.GetComponent<Animation> ().Play ();
							StartCoroutine (waitForAnimationRemove ());
							Constants.headShotsCounter++;
							// A head shot sets life straight to BoardheadShotPower rather than
							// adding to it, so it kills at once only if that value equals
							// BoardPower; each body hit adds one.
							hit.collider.gameObject.GetComponentInParent<BoardScript> ().boardLife =  Constants.BoardheadShotPower;
						}else  if (hit.collider.tag == "Board1Body") {
							Debug.Log ("board 1 body");	
							hit.collider.gameObject.GetComponentInParent<BoardScript> ().boardLife +=1;
						}
						// The kill test is an exact match, so the board dies on the hit that
						// brings its life to BoardPower.
						if (hit.collider.gameObject.GetComponentInParent<BoardScript>().boardLife ==  Constants.BoardPower) {
							if (PlayerPrefs.GetInt ("SoundEnabled") == 0) { GetComponent<AudioSource> ().PlayOneShot (boardHitSound);}
							hit.collider.gameObject.GetComponentInParent<BoardScript> ().boardKill = true;
							// The new tag goes on the object holding BoardScript, not on the child
							// collider that was hit.
							hit.collider.gameObject.GetComponentInParent<BoardScript> ().gameObject.tag= "Kill";
							Animation anim = hit.collider.gameObject.transform.GetComponentInParent<Animation>();
							// A speed of -1 started at time 0.5 plays the clip backwards from half
							// a second to its start.
							anim ["BoardAnimation"].speed = -1.0f;
							anim ["BoardAnimation"].time = 0.5f;
							anim.Play ("BoardAnimation"); 
							Constants.enemyCounter++;
						}
						// When enemyCounter reaches enemyPerLevel, the head-shot tally picks
						// LevelComplete or GameFail; the check runs on every hit of a live board,
						// not only on kills.
						if (Constants.enemyCounter >= Constants.enemyPerLevel) {
							if (Constants.headShotsCounter >= Constants.headShots) {
								GameObject.Find ("GameController").GetComponent<GameController> ().LevelComplete ();
							} else {
								GameObject.Find ("GameController").GetComponent<GameController> ().GameFail ();
							}
						}
					}
				}else if (hit.collider.tag == "Board2Head" || hit.collider.tag == "Board2Body" ) {
					// Board2 follows the Board1 rules but plays the BoardAnimation2 clip.
					GameObject boardHit = Instantiate (boardHitPrefab, hit.point - transform.TransformDirection(
						new Vector3(0f,0,0.1f)), 
						Quaternion.Euler (new Vector3 (0, 90, 0)));
					if (hit.collider.gameObject.GetComponentInParent<BoardScript>().boardKill == false) {
						if (hit.collider.gameObject.tag == "Board2Head") {
							headShotAnimation.GetComponent<Animation> ().Play ();
							StartCoroutine (waitForAnimationRemove ());
							Constants.headShotsCounter++;
							hit.collider.gameObject.GetComponentInParent<BoardScript> ().boardLife =  Constants.BoardheadShotPower;
						}else  if (hit.collider.tag == "Board2Body") {
							hit.collider.gameObject.GetComponentInParent<BoardScript> ().boardLife +=1;	
						}
						if (hit.collider.gameObject.GetComponentInParent<BoardScript>().boardLife ==  Constants.BoardPower) {
							if (PlayerPrefs.GetInt ("SoundEnabled") == 0) { GetComponent<AudioSource> ().PlayOneShot (boardHitSound);}
							hit.collider.gameObject.GetComponentInParent<BoardScript> ().boardKill = true;
							hit.collider.gameObject.GetComponentInParent<BoardScript> ().gameObject.tag= "Kill";
							Animation anim = hit.collider.gameObject.transform.GetComponentInParent<Animation>();
							anim ["BoardAnimation2"].speed = -1.0f;
							anim ["BoardAnimation2"].time = 0.5f;
							anim.Play ("BoardAnimation2"); 
							Constants.enemyCounter++;
						}
						// The same end-of-level test, written here as an exact match on
						// enemyPerLevel.
						if (Constants.enemyCounter == Constants.enemyPerLevel) {
							if (Constants.headShotsCounter >= Constants.headShots) {
								GameObject.Find ("GameController").GetComponent<GameController> ().LevelComplete ();
							} else {
								GameObject.Find ("GameController").GetComponent<GameController> ().GameFail ();
							}
						}
					}
				}else if (hit.collider.tag == "Board3Head" || hit.collider.tag == "Board3Body") {
					// Board3 follows the same rules with the BoardAnimation3 clip.
					GameObject boardHit = Instantiate (boardHitPrefab, hit.point - transform.TransformDirection(
						new Vector3(0f,0,0.1f)), 
						Quaternion.Euler (new Vector3 (0, 90, 0)));
					if (hit.collider.gameObject.GetComponentInParent<BoardScript>().boardKill == false) {
						if (hit.collider.gameObject.tag == "Board3Head") {
							headShotAnimation.GetComponent<Animation> ().Play ();
							StartCoroutine (waitForAnimationRemove ());
							Constants.headShotsCounter++;
							hit.collider.gameObject.GetComponentInParent<BoardScript> ().boardLife =  Constants.BoardheadShotPower;
						} else if(hit.collider.tag == "Board3Body") {
							hit.collider.gameObject.GetComponentInParent<BoardScript> ().boardLife +=1;
						}
						if (hit.collider.gameObject.GetComponentInParent<BoardScript>().boardLife ==  Constants.BoardPower) {
							if (PlayerPrefs.GetInt ("SoundEnabled") == 0) { GetComponent<AudioSource> ().PlayOneShot (boardHitSound);}
							hit.collider.gameObject.GetComponentInParent<BoardScript> ().boardKill = true;
							hit.collider.gameObject.GetComponentInParent<BoardScript> ().gameObject.tag= "Kill";
							Animation anim = hit.collider.gameObject.transform.GetComponentInParent<Animation>();
							anim ["BoardAnimation3"].speed = -1.0f;
							anim ["BoardAnimation3"].time = 0.5f;
							anim.Play ("BoardAnimation3"); 
							Constants.enemyCounter++;
						}
						if (Constants.enemyCounter == Constants.enemyPerLevel) {
							if (Constants.headShotsCounter >= Constants.headShots) {
								GameObject.Find ("GameController").GetComponent<GameController> ().LevelComplete ();
							} else {
								GameObject.Find ("GameController").GetComponent<GameController> ().GameFail ();
							}
						}
					}
				 }else if (hit.collider.tag == "MovingBoard" || hit.collider.tag == "MovingBoardHead") {
					// Moving boards keep their state in MovingBoardScript, and a kill also calls
					// Stop on the hoMove component in the parents before the reverse clip plays.
					GameObject boardHit = Instantiate (boardHitPrefab, hit.point - transform.TransformDirection(
						new Vector3(0f,0,0.1f)), 
						Quaternion.Euler (new Vector3 (0, 90, 0)));
					if (hit.collider.gameObject.GetComponentInParent<MovingBoardScript>().boardKill == false) {
						if (hit.collider.gameObject.tag == "MovingBoardHead") {
							headShotAnimation.GetComponent<Animation> ().Play ();
							StartCoroutine (waitForAnimationRemove ());
							Constants.headShotsCounter++;
							hit.collider.gameObject.GetComponentInParent<MovingBoardScript> ().boardLife =  Constants.BoardheadShotPower;
						}else  if (hit.collider.tag == "MovingBoard") {
							hit.collider.gameObject.GetComponentInParent<MovingBoardScript> ().boardLife +=1;
						}
						if (hit.collider.gameObject.GetComponentInParent<MovingBoardScript>().boardLife ==  Constants.BoardPower) {
							if (PlayerPrefs.GetInt ("SoundEnabled") == 0) { GetComponent<AudioSource> ().PlayOneShot (boardHitSound);}
							hit.collider.gameObject.GetComponentInParent<hoMove> ().Stop ();
							hit.collider.gameObject.GetComponentInParent<MovingBoardScript> ().boardKill = true;
							hit.collider.gameObject.GetComponentInParent<MovingBoardScript> ().gameObject.tag= "Kill";
							Animation anim = hit.collider.gameObject.transform.GetComponentInParent<Animation>();
							anim ["MovingBoardAnimation"].speed = -1.0f;
							anim ["MovingBoardAnimation"].time = 0.5f;
							anim.Play ("MovingBoardAnimation"); 
							Constants.enemyCounter++;
						}
						if (Constants.enemyCounter == Constants.enemyPerLevel) {
							if (Constants.headShotsCounter >= Constants.headShots) {
								GameObject.Find ("GameController").GetComponent<GameController> ().LevelComplete ();
							} else {
								GameObject.Find ("GameController").GetComponent<GameController> ().GameFail ();
							}
						}
					}
				}
				else{
					// Every other tag, the enemy tags included, is treated as ground.
					Debug.Log ("hello i m in ground        //////////// ");
					GameObject groundHit = Instantiate (groundHitPrefab, hit.point - transform.TransformDirection(
								new Vector3(0f,0,0.1f)), 
						Quaternion.Euler (new Vector3 (0, 90, 0)));
					Destroy (groundHit, 2.0f);
				}
			}

			// The last round shows the reload text and button and leaves fire disabled until a
			// reload; any other round disables the button for 0.25 seconds.
			if( bulletCounter == magazineSize){
				GameObject.Find ("GameController").GetComponent<GameController> ().reloadText.SetActive (true);
				GameObject.Find ("GameController").GetComponent<GameController> ().reloadButton.SetActive (true);
				fireButton.enabled = false;
			} else {
				fireButton.enabled = false;
				StartCoroutine (waitForNextFire(0.25f));
			}
		
		}

	}

	/// <summary>
	/// Reloading takes about 4 seconds: the gun sinks for 3 seconds, the reload completes in
	/// waitForReloading, and rotation comes back 1 second later.
	/// </summary>
	public void ReloadGun(){
		//hide reload text and reload button
		GameObject.Find("GameController").GetComponent<GameController>().reloadText.SetActive(false);
		GameObject.Find("GameController").GetComponent<GameController>().reloadButton.SetActive(false);
		// The position is saved before the downward tween, so the gun returns to where it was.
		oldPosition = GameObject.FindGameObjectWithTag ("gun").transform.position;

		iTween.MoveTo (GameObject.FindGameObjectWithTag ("gun"),
			new Vector3 (GameObject.FindGameObjectWithTag ("gun").transform.position.x,
				GameObject.FindGameObjectWithTag ("gun").transform.position.y -0.5f, 
				GameObject.FindGameObjectWithTag ("gun").transform.position.z), 5);

		StartCoroutine (waitForReloading (3));
		// Player rotation stays off from here until waitForGunActive turns it back on.
		this.gameObject.GetComponent<SmoothRotationScript> ().enabled = false;
	}

	/// <summary>
	/// Plays the reload sound, re-enables the fire button, tweens the gun back over 0.5 seconds and
	/// refills the magazine. It also clears multiFire, so a held press does not start firing again.
	/// </summary>
	IEnumerator waitForReloading(float time){
		yield return new WaitForSeconds (time);
		if (PlayerPrefs.GetInt ("SoundEnabled") == 0) {
			this.gameObject.GetComponent<AudioSource> ().PlayOneShot (reloadgun);
		}
		fireButton.enabled = true;
		iTween.MoveTo (GameObject.FindGameObjectWithTag ("gun"), oldPosition, 0.5f);
		StartCoroutine (waitForGunActive (1));
		bulletCounter = 0;
		multiFire = false; 
	}

	/// <summary>
	/// Runs 1 second after the return tween starts, which lets the 0.5-second move finish before
	/// rotation comes back.
	/// </summary>
	IEnumerator waitForGunActive(float time){
		yield return new WaitForSeconds (time);
		this.gameObject.GetComponent<SmoothRotationScript>().enabled = true; }

	/// <summary>
	/// Ends the short lockout that Fire sets after each round that is not the last.
	/// </summary>
	IEnumerator waitForNextFire(float time){
		yield return new WaitForSeconds (time);
		fireButton.enabled = true;
	}

	/// <summary>
	/// Clears messageText 3 seconds after it starts.
	/// </summary>
	IEnumerator waitForMessageRemove(){
		yield return new WaitForSeconds (3f);
		messageText.text = string.Empty;
	}

	/// <summary>
	/// Each call toggles between the side-arm pistol and the saved gun. While the pistol is out,
	/// zoom is cancelled, the zoom buttons are hidden and range drops to 50; magazine size and fire
	/// rate are left unchanged.
	/// </summary>
	public void GunChange(){
		if(!toggleGun)
		{
			zoom = false;
			zoomImage.SetActive (false);
			zoomUnpressed.SetActive (false);
			zoomPressed.SetActive (false);
			gunRange = 50.0f ;
			zoomPressed.SetActive (false);
			zoomUnpressed.SetActive (false);
			toggleGun = true;
			pistol.SetActive (true);
		}
		else
		{
			
			gunRange = 2000.0f ;
			toggleGun = false;
			// When the saved gun is the pistol, the zoom buttons stay hidden.
			if(PlayerPrefs.GetString("gun") == "Pistol")
			{
				pistol.SetActive (true);
			}
			else{
				zoomPressed.SetActive (true);
				zoomUnpressed.SetActive (true);
				pistol.SetActive (false);
			}
		}
	}
}
