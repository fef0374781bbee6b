/*
 * Shows a privacy button when the consent status is neither Consented nor Denied. Pressing it
 * opens the MoPub consent dialog if GDPR applies, or otherwise opens the privacy policy URL.
 */
using UnityEngine;

public class ConsentAvailability : MonoBehaviour {

    private MoPubBase.Consent.Status consentStatus;
    public string PrivacyPolicyURL;
    public GameObject PrivacyStatusBtn;

    private bool? _isGdprApplicable = false;
    // Use this for initialization
    void Start () {

        _isGdprApplicable = MoPubAndroid.IsGdprApplicable;


        if ((consentStatus != MoPubBase.Consent.Status.Consented) && (consentStatus != MoPubBase.Consent.Status.Denied))
        {
            Debug.Log("Not Consented");
            PrivacyStatusBtn.SetActive(true);
        }
    }

    public void PrivacyStatusChange () {
        
        Debug.Log("To Load");
     
            // The nullable is compared with true, so both null and false take the URL branch.
            if (_isGdprApplicable == true)
            {
                MoPubAndroid.LoadConsentDialog();
           
            // Showing is delayed two seconds through Invoke, so ShowConsentDialog runs after
            // LoadConsentDialog was started.
            Invoke("ToShow", 2.0f);
            }
            else
            {
                
                Application.OpenURL(PrivacyPolicyURL);
                
            }    
        }

    public void ToShow()
    {
        Debug.Log("To Show");
        MoPubAndroid.ShowConsentDialog();
    }
}
