/*
 * Keeps one persistent component that starts an analytics session and logs screen views and game
 * events. The instance property finds an existing component or builds a new object for it. Awake
 * makes the first copy the instance, spawns the tracker prefab, starts its session and keeps it
 * across scene loads, while any later copy destroys itself. Each loaded scene logs the view at its
 * build index in Scene_Views, and SendEvent logs fixed event labels. Both logging methods do
 * nothing until the tracker exists.
 */
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour {

    private static GoogleAnalytics _instance;
    /// <summary>
    /// The prefab must carry a GoogleAnalyticsV4 component, which Instantiate reads from the
    /// spawned copy.
    /// </summary>
    public Object GAv3_Prefab;
    GoogleAnalyticsV4 m_googleAnalytics;
    /// <summary>
    /// OnLevelWasLoaded indexes this by scene build index, so it needs an entry for every scene
    /// index that loads.
    /// </summary>
    public GameAnalytics_Views[] Scene_Views;

    public static GoogleAnalytics instance
    {
        get
        {
            if (_instance == null)
            {
                // A component already placed in a scene is reused before any new object is built.
                _instance = GameObject.FindObjectOfType(typeof(GoogleAnalytics)) as GoogleAnalytics;

                if (_instance == null)
                {
                    GameObject newAnalyticsObj = new GameObject("_googleAnalytics");
                    GameObject.DontDestroyOnLoad(newAnalyticsObj);
                    // AddComponent runs Awake on the new component, and Awake calls Instantiate.
                    _instance = newAnalyticsObj.AddComponent<GoogleAnalytics>();
                }
            }
            return _instance;
        }
    }

    void Awake()
    {
        Debug.Log("Awake Called");
        // The getter's AddComponent reaches here while _instance is still null, so a built
        // instance also spawns the tracker here.
        if (_instance == null)
        {
            _instance = this;
            _instance.Instantiate();
            GameObject.DontDestroyOnLoad(this.gameObject);
            Debug.Log("New Instance Created in Awake");
        }
        else if (_instance != this)
        {
            Debug.Log("Another Instance Exists So Destroying Current");
            // This removes the whole GameObject, so any other components on it go too.
            Destroy(this.gameObject);
        }
    }

    void OnEnable()
    {
    }

    void Instantiate()
    {
        GameObject GoogleAnalytics_Object = Instantiate(GAv3_Prefab) as GameObject;
        m_googleAnalytics = GoogleAnalytics_Object.GetComponent<GoogleAnalyticsV4>();
        m_googleAnalytics.StartSession();
        Debug.Log("Views Count:" + Scene_Views.Length);
    }
    // Use this for initialization
    void Start ()
    {
	}

    /// <summary>
    /// level is the build index of the loaded scene.
    /// </summary>
    void OnLevelWasLoaded(int level)
    {
        SendlogForView(Scene_Views[level]);
    }
	
    public void SendEvent(GameAnalytics_Events events)
    {
        // With no tracker, the call does nothing instead of failing.
        if (!m_googleAnalytics)
            return;
        switch (events)
        {
            case GameAnalytics_Events.InAppPurchased:
                {
                    // Every event uses the same category and action strings with value 1, so
                    // events differ only by label.
                    m_googleAnalytics.LogEvent("Event_TEST_CAT","Event_TEST_ACTION","InAppPurchased",1);
                    Debug.Log("Logging Event: InAppPurchased");
                }
                break;
            case GameAnalytics_Events.LevelEnded:
                {
                    m_googleAnalytics.LogEvent("Event_TEST_CAT", "Event_TEST_ACTION", "LevelEnded", 1);
                    Debug.Log("Logging Event: LevelEnded");
                }
                break;
            case GameAnalytics_Events.LevelStarted:
                {
                    m_googleAnalytics.LogEvent("Event_TEST_CAT", "Event_TEST_ACTION", "LevelStarted", 1);
                    Debug.Log("Logging Event: LevelStarted");
                }
                break;
            case GameAnalytics_Events.VehicleSelected:
                {
                    m_googleAnalytics.LogEvent("Event_TEST_CAT", "Event_TEST_ACTION", "VehicleSelected", 1);
                    Debug.Log("Logging Event: VehicleSelected");
                }
                break;
            default:
                break;
        }
    }

    public void SendlogForView(GameAnalytics_Views views)
    {
        if (!m_googleAnalytics)
            return;
        switch (views)
        {
            case GameAnalytics_Views.MainMenu:
                {
                    // Each view logs a screen name equal to its enum member name.
                    m_googleAnalytics.LogScreen("MainMenu");
                    Debug.Log("Logging Screen: MainMenu");
                }
                break;
            case GameAnalytics_Views.CarSelection:
                {
                    m_googleAnalytics.LogScreen("CarSelection");
                    Debug.Log("Logging Screen: CarSelection");
                }
                break;
            case GameAnalytics_Views.Mode_Selection:
                {
                    m_googleAnalytics.LogScreen("Mode_Selection");
                    Debug.Log("Logging Screen: Mode_Selection");
                }
                break;
            case GameAnalytics_Views.LevelSelectionScene:
                {
                    m_googleAnalytics.LogScreen("LevelSelectionScene");
                    Debug.Log("Logging Screen: LevelSelectionScene");
                }
                break;
            case GameAnalytics_Views.GamePlay:
                {
                    m_googleAnalytics.LogScreen("GamePlay");
                    Debug.Log("Logging Screen: GamePlay");
                }
                break;
            case GameAnalytics_Views.Game_Over:
                {
                    m_googleAnalytics.LogScreen("Game_Over");
                    Debug.Log("Logging Screen: Game_Over");
                }
                break;
            default:
                break;
        }
    }
}
