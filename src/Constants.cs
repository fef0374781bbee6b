/*
 * Holds game-wide state in static fields, so each value is shared by every script that reads
 * Constants. Scene loads leave these values as they are: only the initializers below set them,
 * once, and after that only code that assigns them changes them. The long string lists are fixed
 * names for weapon stats, weapons, currency and prices. Because they are compared and looked up as
 * exact text, their spelling matters more than the names of the fields.
 */
using UnityEngine;

/// <summary>
/// The Start and Update methods here are empty; adding this component to a scene has no effect on
/// the static values.
/// </summary>
public class Constants: MonoBehaviour {
    
	/// <summary>
	/// Fields with no initializer start at their type's default: 0 for int, false for bool and null
	/// for string.
	/// </summary>
	public static int numberOfExtraEnemies=0;
	public static bool PlayerActive=false;
	public static   int cameraToggle = 0;
    public static   int headShots;
    public static int headShotsCounter;
    public static int enemyPerLevel;
    public static int numOfTransitionEnemies;
    public static bool firing = false;
    /// <summary>
    /// CameraSmoothScript sets this false when the intro starts and true when it finishes.
    /// </summary>
    public static bool anim = false;
    public static bool blast=false;
    public static bool fire=false;
    public static int enemyCounter=0;
    public static int downBoard=0;
    public static bool flag = false;
    public static float Timing;
    public static bool Hit=false;
    /// <summary>
    /// The value "LevelsUnlocked" differs from the field's name, so code must use the value, not
    /// the name.
    /// </summary>
    public static string Player_Last_Unlock = "LevelsUnlocked";
    /// <summary>
    /// Starts as null, unlike objectiveText, which starts as an empty string.
    /// </summary>
    public static string SoundValue;
    public static int Sound_Impact;
    public static int health;
    public static int ispause;
    public static bool crosshairActive;
    public static bool gamepause=false;
    public static bool gamecomplete = false;
    public static bool gameover = false;
    public static bool reload = false;
    public static bool settingPressed=false;
    public static int BoardheadShotPower;
    public static int BoardPower;
    public static int atk;
    public static int reloading;
    public static int stablity;
    public static int accuracy;
    public static int clip;
    public static string objectiveText = "";
    /// <summary>
    /// Starts at 1, not 0.
    /// </summary>
    public static int Level = 1;
    public static bool Steering_Flag = true;
	public static  int  gamepausedisable=1;
    /// <summary>
    /// Starts at 1.0, so any value it multiplies stays unchanged until it is set.
    /// </summary>
    public static float senstivity = 1.0f;

    /// <summary>
    /// For each weapon there are five keys: ATK, Reloading, Stablity, Accuracy and Clip. The
    /// suffixes 1 and 2 mark the two further variants of each weapon. Each value here equals its
    /// field name, except the weapon names ump45 and ak47 and their variants, which insert a
    /// hyphen, as in "ump-45" and "ak-471".
    /// </summary>
    public static string pistolATK = "pistolATK",
        pistol1ATK = "pistol1ATK",
        pistol2ATK = "pistol2ATK",
        shotGunATK = "shotGunATK",
        shotGun1ATK = "shotGun1ATK",
        shotGun2ATK = "shotGun2ATK",
        m4A1ATK = "m4A1ATK",
        m4A11ATK = "m4A11ATK",
        m4A12ATK = "m4A12ATK",
        umpATK = "umpATK",
        ump1ATK = "ump1ATK",
        ump2ATK = "ump2ATK",
        ak47ATK = "ak47ATK",
        ak471ATK = "ak471ATK",
        ak472ATK = "ak472ATK",
        pistolReloading = "pistolReloading",
        shotGunReloading = "shotGunReloading",
        m4A1Reloading = "m4A1Reloading",
        umpReloading = "umpReloading",
        ak47Reloading = "ak47Reloading",
        pistol1Reloading = "pistol1Reloading",
        shotGun1Reloading = "shotGun1Reloading",
        m4A11Reloading = "m4A11Reloading",
        ump1Reloading = "ump1Reloading",
        ak471Reloading = "ak471Reloading",
        pistol2Reloading = "pistol2Reloading",
        shotGun2Reloading = "shotGun2Reloading",
        m4A12Reloading = "m4A12Reloading",
        ump2Reloading = "ump2Reloading",
        ak472Reloading = "ak472Reloading",
        pistolStablity = "pistolStablity",
        shotGunStablity = "shotGunStablity",
        m4A1Stablity = "m4A1Stablity",
        umpStablity = "umpStablity",
        ak47Stablity = "ak47Stablity",
        pistol1Stablity = "pistol1Stablity",
        shotGun1Stablity = "shotGun1Stablity",
        m4A11Stablity = "m4A11Stablity",
        ump1Stablity = "ump1Stablity",
        ak471Stablity = "ak471Stablity",
        pistol2Stablity = "pistol2Stablity",
        shotGun2Stablity = "shotGun2Stablity",
        m4A12Stablity = "m4A12Stablity",
        ump2Stablity = "ump2Stablity",
        ak472Stablity = "ak472Stablity",
        pistolAccuracy = "pistolAccuracy",
        shotGunAccuracy = "shotGunAccuracy",
        m4A1Accuracy = "m4A1Accuracy",
        umpAccuracy = "umpAccuracy",
        ak47Accuracy = "ak47Accuracy",
        pistol1Accuracy = "pistol1Accuracy",
        shotGun1Accuracy = "shotGun1Accuracy",
        m4A11Accuracy = "m4A11Accuracy",
        ump1Accuracy = "ump1Accuracy",
        ak471Accuracy = "ak471Accuracy",
        pistol2Accuracy = "pistol2Accuracy",
        shotGun2Accuracy = "shotGun2Accuracy",
        m4A12Accuracy = "m4A12Accuracy",
        ump2Accuracy = "ump2Accuracy",
        ak472Accuracy = "ak472Accuracy",
        pistolClip = "pistolClip",
        shotGunClip = "shotGunClip",
        m4A1Clip = "m4A1Clip",
        umpClip = "umpClip",
        ak47Clip = "ak47Clip",
        pistol1Clip = "pistol1Clip",
        shotGun1Clip = "shotGun1Clip",
        m4A11Clip = "m4A11Clip",
        ump1Clip = "ump1Clip",
        ak471Clip = "ak471Clip",
        pistol2Clip = "pistol2Clip",
        shotGun2Clip = "shotGun2Clip",
        m4A12Clip = "m4A12Clip",
        ump2Clip = "ump2Clip",
        ak472Clip = "ak472Clip",
        gunsLocked = "gunsLocked",
        pistol = "pistol",
        shotgun = "shotgun",
        m4a1 = "m4a1",
        ump45 = "ump-45",
        ak47 = "ak-47",
        pistol1 = "pistol1",
        shotgun1 = "shotgun1",
        m4a11 = "m4a11",
        ump451 = "ump-451",
        ak471 = "ak-471",
        pistol2 = "pistol2",
        shotgun2 = "shotgun2",
        m4a12 = "m4a12",
        ump452 = "ump-452",
        ak472 = "ak-472";
    /// <summary>
    /// Uses a capital first letter, unlike the weapon keys above.
    /// </summary>
    public static string totalCurrency = "TotalCurrency";
    /// <summary>
    /// Price keys start with a capital letter and use upper case for model names, so they do not
    /// match the weapon-name strings above. For example, ump45Price is "UMP-45Price" with a hyphen,
    /// while ak47Price is "AK47Price" without one.
    /// </summary>
    public static string pistolPrice = "PistolPrice",
        pistol1Price = "Pistol1Price",
        pistol2Price = "Pistol2Price",
        shotGunPrice = "ShotGunPrice",
        shotGun1Price = "ShotGun1Price",
        shotGun2Price = "ShotGun2Price",
        m4a1Price = "M4A1Price",
        m4a11Price = "M4A11Price",
        m4a12Price = "M4A12Price",
        ump45Price = "UMP-45Price",
        ump451Price = "UMP-451Price",
        ump452Price = "UMP-452Price",
        ak47Price = "AK47Price",
        ak471Price = "AK471Price",
        ak472Price = "AK472Price";


    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        
	}
}
