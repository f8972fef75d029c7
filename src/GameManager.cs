/*
 * Keeps one GameManager, found in the scene or created on first use, that holds level, vehicle,
 * currency and mode values in memory. Start loads the unlocked level count and the rated flag from
 * PlayerPrefs and counts each start.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
	private static GameManager _instance;
	private int _levelNumber=1;
	private int _vehicleNumber=1;
	private int _unlockedvehicleNumber=1;
	private int _unlockedLevels=1;

	private int _currency;

	private int _GameCounter;
	private bool _rated;
	private bool _testMode;
	private GameOverState _gameOverState;

	/// <summary>
	/// True only after the instance getter has assigned _instance; reading it never creates one.
	/// </summary>
	public static bool isActive {
		get {
			return _instance != null;
		}
	}	
	
	public static GameManager instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType (typeof(GameManager)) as GameManager;
				if (_instance == null) {
					GameObject go = new GameObject ("_gamemanager");
					// Only an object created here survives scene loads; one found in the scene
					// keeps its own lifetime.
					DontDestroyOnLoad (go);
					_instance = go.AddComponent<GameManager> ();
				}
			}			

			return _instance;
		}
	}

	public void Start(){
		Debug.Log("GameManager StartCalled From Scene: " + Application.loadedLevelName );
		Debug.Log("Initilizing GameManager");
		LoadPersistantProperites();
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void LoadPersistantProperites(){
		Debug.Log("Loading Persistant Properites of GameManger");
		_unlockedLevels = PlayerPrefs.GetInt("unlockedLevelsKey",GameConfigurations.UnlockedLevelsAtStart);		
		// Only the exact string "true" sets the flag.
		if(PlayerPrefs.GetString("Rateuskey")=="true"){
			_rated=true;
		}	

		_GameCounter=PlayerPrefs.GetInt("gamecountkey",0);
		// Adds one per start and saves it at once, so a stored 4 becomes 5.
		_GameCounter=_GameCounter+1;
		PlayerPrefs.SetInt("gamecountkey",_GameCounter);
		PlayerPrefs.Save();
	}
			
public void Rateus(){
		_rated = true;
		PlayerPrefs.SetString("Rateuskey", "true");
		PlayerPrefs.Save();
	}
	
	
	/// <summary>
	/// Changes only the in-memory number; nothing is saved.
	/// </summary>
	public void LevelCompleted(){
		_levelNumber++;
	}

	public int LevelNumber{
		
		get{
			return _levelNumber;
		}
		
		set{
			_levelNumber = value;
		}
	}
	
	
	public int VeichleNumber{
		
		get{return _vehicleNumber;}
		set{
			_vehicleNumber = value;
		}
		
	}

	public int Currency{
		
		get{
			return _currency;
		}

		set{
			_currency = value;
		}
		
	}

	public int GameCounter{

		get{
			return _GameCounter;
		}
	}

	public bool TestMode{
		
		get{
			
			return _testMode;
		}
		
		set{
			_testMode = value;
		}
		
	}

	public GameOverState gameOverState{
	
	get{
			return _gameOverState;
		}
	
	set{
			_gameOverState = value;
		}
	}
}
