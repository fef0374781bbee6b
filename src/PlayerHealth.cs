using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tracks the player's health in whole points and flashes a damage overlay each time the player is
/// hurt.
/// </summary>
public class PlayerHealth : MonoBehaviour {
	private int i;

	public int startingHealth ;
	public Image damageImage;								// Reference to an image to flash on the screen on being hurt.
	public bool damaged;									// True when the player gets damaged.
	public Color flashColor = new Color32(255, 1, 1, 200);// The colour the damageImage is set to, to flash.
	public float flashSpeed = 1f;							// The speed the damageImage will fade at.
	public Slider healthSlider;
	public static PlayerHealth Instance;
	public bool dead;


	void Start (){
		Instance = this;
		damaged = false;
		// Starting health is taken from the slider's initial value, so the slider must be set up
		// in whole points.
		startingHealth = (int)healthSlider.value;
		dead = false;
	}

	void Update ()
	{
		if(damaged)
		{
			healthSlider.value = startingHealth;
			damageImage.color = flashColor;
			damaged = false;
		}
		else {
			// The overlay fades toward clear by 5 × deltaTime of the remaining gap each frame.
			damageImage.color = Color.Lerp(damageImage.color, Color.clear, Time.deltaTime *5 );

		}

	}

	public void TakeDamage ()
	{
		// Set the damaged flag so the screen will flash.
		damaged = true;
		startingHealth--;

		// Death runs only when health reaches exactly 0, so one call per hit is expected.
		if(startingHealth == 0){
			Death ();
		}
	}
	void Death(){
		
		
		healthSlider.value = startingHealth;
		if(healthSlider.value == 0)
		{
			GameObject.Find("GameController").GetComponent<GameController>().GameFail();
		}

	}
		
}
