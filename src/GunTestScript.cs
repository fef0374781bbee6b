using UnityEngine;

/// <summary>
/// Fires while Firing is true, limited to one shot per fireRate seconds.
/// </summary>
public class GunTestScript : MonoBehaviour {

	public AnimationClip anim, showAnimation;//animations for firing and showing
	private Animation animation;//legacy animation
	public ParticleSystem FxShells;//gun shells
	public ParticleSystem FxMuzzle;//gun fire
	public bool Firing;//if player firing
	private bool playing=false;//bool to check bool if playing
	private bool firingStart=false;//bool to check if firing starts
	public AudioClip shootSound;//shoot sound
	public AudioSource umpSound;//ump45 sound
	float nextFire;//currant fire
	float fireRate=0.1f;//newfire

	void Start () {
		animation=GameObject.FindWithTag("gun").GetComponent<Animation>();//find animation
		// Seconds between shots: Pistol and ShotGun 1, AK47 0.3, M4A1 and UMP 0.2; any other name
		// keeps 0.1.
		if(PlayerPrefs.GetString ("gun") == "Pistol"){//if gun selected is pistol
						Firing=false;//firing is false
			fireRate=1;//1 as fire rate
		}else if(PlayerPrefs.GetString ("gun") == "ShotGun"){//if gun selected is shotgun
			Firing=false;//set firing false
			fireRate=1;}//1 as fire rate
		else if(PlayerPrefs.GetString ("gun") == "AK47"){//if gun selected is AK47
			Firing=false;//set firing false
			fireRate=0.3f;//0.3 as fire rate
		}else	if(PlayerPrefs.GetString ("gun") == "M4A1"){//if gun selected is M4A1
			Firing=false;//set firing false
			fireRate=0.2f;//0.2 as fire rate
		}else	if(PlayerPrefs.GetString ("gun") == "UMP"){//if gun selected is UMP
			Firing=false;//set firing false
			fireRate=0.2f;}//0.2 as fire rate
	}
	void Update () {

		if (Firing) {
			// No shot while the show animation plays.
			if(!animation.IsPlaying(showAnimation.name)){//if shoe animation is not playing
			if(Time.time>nextFire){//if current time is greater than fire rate
				nextFire=Time.time+fireRate;//set time forward by fire rate
				if (PlayerPrefs.GetInt("SoundEnabled")==0) {//if player sound pref

					GetComponent<AudioSource>().PlayOneShot(shootSound);}//play shoot sound

				playing=true;
				
				if(FxShells!=null)
				{
					FxShells.Play();//play shells
					// The firing animation plays only when FxShells is assigned.
					animation.Play(anim.name);//play firing animation
				}
				
				if(FxMuzzle!=null)
				{FxMuzzle.Play();}}//play gun fire
			}
		} else {
			// Releasing the trigger stops shells and muzzle effects at once.
			playing=false;
			
			
			if(FxShells!=null)
			{
				FxShells.Stop();
			}
			
			if(FxMuzzle!=null)
			{
				FxMuzzle.Stop();
			}
			
			
		}
	}
	/// <summary>
	/// Both handlers only copy the argument; which value is sent depends on how the UI event is set
	/// up.
	/// </summary>
	public void TestFiringPressed(bool firing){//when player presses fire button
		Firing=firing;
	}
	public void TestFiringUp(bool firing){//player stop touch on fire button
		Firing=firing;
	}
}
