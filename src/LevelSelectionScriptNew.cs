/*
 * Level picker. It puts lock overlays on levels above the saved unlock count. When a level is
 * picked, it shows that level's objective, saves LevelNo (which LevelManager reads) and loads the
 * next scene.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds;
using GoogleMobileAds.Api;

public class LevelSelectionScriptNew : MonoBehaviour
{
    public GameObject[] levelObjectives;
    public GameObject[] levelsLock;
    public GameObject loading;
    public SoundManager sound;
    int selectedlevel = 1;
    int lastobjective;
    private void Awake()
    {
        MoPubAds.loadAd(MoPubAds._interstitialOnSelectionId, MoPubAds._locSelectionScene);

    }

    void Start()
    {
        MoPubAds.showAd(MoPubAds._interstitialOnSelectionId, MoPubAds._locSelectionScene);
        SetLevelsLock();
    }

    void Update()
    {
        
    }
    void SetLevelsLock()
    {
        // Example: UnLockedLevels 3 with 10 locks shows overlays 3 to 9, leaving levels 1 to 3
        // open; the default applies when the key is unset.
        for (int i = PlayerPrefs.GetInt("UnLockedLevels", GameConfigurations.UnlockedLevelsAtStart); i < levelsLock.Length; i++)
        {
            levelsLock[i].SetActive(true);
        }
    }


    public void SelectLevel(int levelnum)
    {
        sound.playClickSound();
        levelObjectives[lastobjective].SetActive(false);
        // levelnum is 1-based, hence the minus 1 for the array index.
        levelObjectives[(levelnum-1)].SetActive(true);
        lastobjective = levelnum - 1;
        selectedlevel = levelnum;
        PlayerPrefs.SetInt("LevelNo", levelnum);
        loading.SetActive(true);
        Application.LoadLevel(Application.loadedLevel + 1);
    }

    public void Next()
    {
        PlayerPrefs.SetInt("LevelNo", selectedlevel);
        sound.playClickSound();
        
    }
    public void Back()
    {
        sound.playClickSound();
        Application.LoadLevel(Application.loadedLevel - 1);
        
    }


}
