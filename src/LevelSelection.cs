/*
 * Drives the vehicle and mission picker. Start spends saved score to unlock vehicles
 * automatically, shows vehicle 0, and fills in the score and mission count. vehiclenum, wrapping
 * over 0 to 4, picks which child of vehicles and of Missions is shown. After each change,
 * SetVehicleLock, SetMissionLocks and DefaultMissionSlection refresh the lock overlay, the mission
 * lock icons and the saved default mission. Choices are stored in PlayerPrefs under vehicle and
 * mission for the next scene, which Next loads only when the shown vehicle is unlocked.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds;
using GoogleMobileAds.Api;

public class LevelSelection : MonoBehaviour
{
    public GameObject vehicles;
    public GameObject vehiclesLock;
    /// <summary>
    /// Index of the shown vehicle; Start always resets it to 0.
    /// </summary>
    int vehiclenum = 0;
    public GameObject loading;
    public SoundManager sound;
    public GameObject Missions;
    public string[] defaultmissions;
    bool selectMission;
    public Text scoretext;
    public Text MissionText;

    private void Awake()
    {
        MoPubAds.loadAd(MoPubAds._interstitialOnSelectionId, MoPubAds._locSelectionScene);

    }

    void Start()
    {
        MoPubAds.showAd(MoPubAds._interstitialOnSelectionId, MoPubAds._locSelectionScene);
        MoPubAds.hideBanner(true);
        vehiclenum = 0;
          vehicles.transform.GetChild(vehiclenum).gameObject.SetActive(true);
          PlayerPrefs.SetInt("vehicle", vehiclenum);
        PlayerPrefs.SetInt("vehicle0Unlock", 1);
        // Unlocks run in order, and each deducts its cost before the next check. Example: a score
        // of 5500 with none unlocked buys vehicle 1 (3500 left) and vehicle 2 (500 left), but not
        // 3 or 4.
        if(PlayerPrefs.GetInt("vehicle1Unlock") != 1 && PlayerPrefs.GetInt("score") >= 2000)
        {
            PlayerPrefs.SetInt("vehicle1Unlock", 1);
            PlayerPrefs.SetInt("score", PlayerPrefs.GetInt("score") - 2000);
        }
       
        if (PlayerPrefs.GetInt("vehicle2Unlock") != 1 && PlayerPrefs.GetInt("score") >= 3000)
        {
            PlayerPrefs.SetInt("vehicle2Unlock", 1);
            PlayerPrefs.SetInt("score", PlayerPrefs.GetInt("score") - 3000);
        }
        if (PlayerPrefs.GetInt("vehicle3Unlock") != 1 && PlayerPrefs.GetInt("score") >= 4000)
        {
            PlayerPrefs.SetInt("vehicle3Unlock", 1);
            PlayerPrefs.SetInt("score", PlayerPrefs.GetInt("score") - 4000);
        }
        if (PlayerPrefs.GetInt("vehicle4Unlock") != 1 && PlayerPrefs.GetInt("score") >= 5000)
        {
            PlayerPrefs.SetInt("vehicle4Unlock", 1);
            PlayerPrefs.SetInt("score", PlayerPrefs.GetInt("score") - 5000);
        }
        scoretext.text = PlayerPrefs.GetInt("score", 0).ToString();
        MissionText.text = PlayerPrefs.GetInt("missionnum", 0) + " / 25";

        SetVehicleLock();
        SetMissionLocks();
        DefaultMissionSlection();
    }

    private void DefaultMissionSlection()
    {
       // The shown vehicle's default mission; requires an entry for every vehicle index, 0 to 4.
       PlayerPrefs.SetString("mission", defaultmissions[vehiclenum]);
    }
    void SetVehicleLock()
    {
        // The key is vehicle, then the index, then Unlock, as in vehicle2Unlock; any value but 1
        // shows the lock.
        if (PlayerPrefs.GetInt("vehicle" + vehiclenum + "Unlock") == 1)
        {
            vehiclesLock.SetActive(false);
        }
        else
        {
            vehiclesLock.SetActive(true);
        }
    }

    void SetMissionLocks()
    {
        Missions.transform.GetChild(vehiclenum).gameObject.SetActive(true);
        // Walks the first five children of the vehicle's mission group, so each group needs at
        // least five, each with an Animation and a lock icon as child 0.
        for (int i = 0; i <= 4; i++)
        {
            Missions.transform.GetChild(vehiclenum).transform.GetChild(i).gameObject.GetComponent<Animation>().Play();
            // Across the four branches, the icon shows exactly when i is at least 1 and the
            // mission flag is not 1. The vehicle lock makes no difference, and mission 0 is never
            // locked.
            if (vehiclesLock.activeSelf && (PlayerPrefs.GetInt("vehicle" + vehiclenum + "mission" + i) != 1) && i >= 1)
            {
                    Missions.transform.GetChild(vehiclenum).transform.GetChild(i).transform.GetChild(0).gameObject.SetActive(true);
                }
            else if(!vehiclesLock.activeSelf && (PlayerPrefs.GetInt("vehicle" + vehiclenum + "mission" + i) != 1) && i >= 1)
            {
                Missions.transform.GetChild(vehiclenum).transform.GetChild(i).transform.GetChild(0).gameObject.SetActive(true);
            }
            else if(vehiclesLock.activeSelf && (PlayerPrefs.GetInt("vehicle" + vehiclenum + "mission" + i) == 1) && i >= 1)
            {
                Missions.transform.GetChild(vehiclenum).transform.GetChild(i).transform.GetChild(0).gameObject.SetActive(false);
            }
            else
            {
                Missions.transform.GetChild(vehiclenum).transform.GetChild(i).transform.GetChild(0).gameObject.SetActive(false);
            }
            
        }
}

private void Update()
    {
    }

    public void SetMission(string s)
    {
        sound.playClickSound();
        // Stored under mission for the next scene; a vehicle change overwrites it with that
        // vehicle's default.
        PlayerPrefs.SetString("mission", s);
    }
     public void Next()
     {
         Debug.Log("vehicle next : " + PlayerPrefs.GetInt("vehicle"));
         sound.playClickSound();
          // While the lock overlay is showing, the button does nothing.
          if(!vehiclesLock.activeSelf)
         {
        for (int i = 0; i < vehicles.transform.childCount; i++)
        {
            // If several vehicles are active, the highest index wins.
            if (vehicles.transform.GetChild(i).gameObject.activeSelf)
            {
                PlayerPrefs.SetInt("vehicle", i);
            }
        }
            loading.SetActive(true);
            // Loads the scene after this one in build order.
            Application.LoadLevel(Application.loadedLevel + 1);
         }
	}
    public void Prev()
    {
        sound.playClickSound();
            Application.LoadLevel(Application.loadedLevel - 1);
    }

    public void nextVehicle()
    {
        sound.playClickSound();
        selectMission = false;
        vehicles.transform.GetChild(vehiclenum).gameObject.SetActive(false);
       
        Missions.transform.GetChild(vehiclenum).gameObject.SetActive(false);
        // Steps to the next vehicle, wrapping from 4 back to 0; the old vehicle and its missions
        // are hidden first.
        vehiclenum++;
        
        if (vehiclenum <= 4)
        {

                vehicles.transform.GetChild(vehiclenum).gameObject.SetActive(true);
            

        }
        else
        {
            vehiclenum = 0;

            vehicles.transform.GetChild(vehiclenum).gameObject.SetActive(true);
        }

        // Refreshing the default mission replaces any mission picked earlier with SetMission.
        SetVehicleLock();
        SetMissionLocks();
        
        DefaultMissionSlection();
    }

    public void PrevVehicle()
    {
        sound.playClickSound();
        selectMission = false;
        vehicles.transform.GetChild(vehiclenum).gameObject.SetActive(false);

        Missions.transform.GetChild(vehiclenum).gameObject.SetActive(false);
        // Mirror of nextVehicle, wrapping from 0 to 4.
        vehiclenum--;

        if (vehiclenum >= 0)
        {

            vehicles.transform.GetChild(vehiclenum).gameObject.SetActive(true);


        }
        else
        {
            vehiclenum = 4;

            vehicles.transform.GetChild(vehiclenum).gameObject.SetActive(true);
        }
        SetVehicleLock();
        SetMissionLocks();
        DefaultMissionSlection();
    }
}
