/*
 * Seeds PlayerPrefs with first-run defaults on start: progress counters, starting currency and gun
 * prices, gun ownership, and per-gun stat values. Each group is written only when its marker key
 * is absent, so stored progress and purchases survive later launches.
 */
using UnityEngine;

public class GamePreferancesLoad : MonoBehaviour {

	void Start () {
        GameLoad();
	}
	
	void Update () {
	}


    void GameLoad()
    {
        // With the key missing, one mode and one level start unlocked.
        if (PlayerPrefs.HasKey("modesUnlockedNumber") == false)
        {
            PlayerPrefs.SetInt("modesUnlockedNumber", 1);
            PlayerPrefs.SetInt("LevelsUnlocked", 1);
        }

        // Prices are seeded together with the 100 starting currency, so they are written only when
        // the currency key is missing.
        if (PlayerPrefs.HasKey(Constants.totalCurrency) == false)
        {
            PlayerPrefs.SetInt(Constants.totalCurrency, 100);

            PlayerPrefs.SetInt(Constants.shotGunPrice, 1500);
            PlayerPrefs.SetInt(Constants.ump45Price, 5000);
            PlayerPrefs.SetInt(Constants.ak47Price, 2500);
            PlayerPrefs.SetInt(Constants.m4a1Price, 4000);
        }

        if(PlayerPrefs.HasKey(Constants.gunsLocked) == false)
        {
            // Only the pistol starts owned at 1; the other four guns start at 0.
            PlayerPrefs.SetInt(Constants.gunsLocked, 1);
            PlayerPrefs.SetInt(Constants.pistol,1);
            PlayerPrefs.SetInt(Constants.shotgun, 0);
            PlayerPrefs.SetInt(Constants.ump45, 0);
            PlayerPrefs.SetInt(Constants.ak47, 0);
            PlayerPrefs.SetInt(Constants.m4a1, 0);
            
        }

        // The stat block is written only when all five ATK keys are missing. If any one of them
        // exists, none of the stats are rewritten.
        if(PlayerPrefs.HasKey(Constants.pistolATK) == false && PlayerPrefs.HasKey(Constants.shotGunATK) == false && PlayerPrefs.HasKey(Constants.ak47ATK) == false && PlayerPrefs.HasKey(Constants.m4A1ATK) == false && PlayerPrefs.HasKey(Constants.umpATK) == false)
        {
            PlayerPrefs.SetFloat(Constants.pistolATK, 0.3f);
            PlayerPrefs.SetFloat(Constants.pistolReloading, 0.4f);
            PlayerPrefs.SetFloat(Constants.pistolStablity, 0.5f);
            PlayerPrefs.SetFloat(Constants.pistolAccuracy, 0.2f);
            PlayerPrefs.SetFloat(Constants.pistolClip, 0.3f);

            PlayerPrefs.SetFloat(Constants.shotGunATK, 0.2f);
            PlayerPrefs.SetFloat(Constants.shotGunReloading, 0.3f);
            PlayerPrefs.SetFloat(Constants.shotGunStablity, 0.5f);
            PlayerPrefs.SetFloat(Constants.shotGunAccuracy, 0.6f);
            PlayerPrefs.SetFloat(Constants.shotGunClip, 0.4f);

            PlayerPrefs.SetFloat(Constants.ak47ATK, 0.3f);
            PlayerPrefs.SetFloat(Constants.ak47Reloading, 0.4f);
            PlayerPrefs.SetFloat(Constants.ak47Stablity, 0.5f);
            PlayerPrefs.SetFloat(Constants.ak47Accuracy, 0.2f);
            PlayerPrefs.SetFloat(Constants.ak47Clip, 0.3f);

            PlayerPrefs.SetFloat(Constants.m4A1ATK, 0.4f);
            PlayerPrefs.SetFloat(Constants.m4A1Reloading, 0.5f);
            PlayerPrefs.SetFloat(Constants.m4A1Stablity, 0.6f);
            PlayerPrefs.SetFloat(Constants.m4A1Accuracy, 0.2f);
            PlayerPrefs.SetFloat(Constants.m4A1Clip, 0.3f);

            PlayerPrefs.SetFloat(Constants.umpATK, 0.3f);
            PlayerPrefs.SetFloat(Constants.umpReloading, 0.4f);
            PlayerPrefs.SetFloat(Constants.umpStablity, 0.5f);
            PlayerPrefs.SetFloat(Constants.umpAccuracy, 0.2f);
            PlayerPrefs.SetFloat(Constants.umpClip, 0.3f);

            Debug.Log(PlayerPrefs.GetFloat(Constants.shotGunATK));
        }

    }


}
