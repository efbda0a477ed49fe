/*
 * Holds game-wide state behind a lazily created singleton. The first read of instance reuses a
 * GameManager already in the scene, or else creates one on a new object that survives scene loads.
 * Start reads the unlocked level count and rated flag from PlayerPrefs and raises a saved game
 * counter. The other properties are in-memory values that start from their defaults in each
 * session.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
	
	private static GameManager _instance;
	private int _currency;
	private int _GameCounter;
	private bool _rated;
	
	private int _levelNumber=1;
	private int _vehicleNumber=1;
	private int _unlockedvehicleNumber=1;
	private int _unlockedLevels=1;
	
	private bool _testMode;
	private GameOverState _gameOverState;
	
	/// <summary>
	/// Becomes true only once instance has been read; reading isActive never creates the manager.
	/// </summary>
	public static bool isActive
	{
		get{
			return (_instance!=null);
		}
	}
	
	public static GameManager instance
	{
		get
		{
			if (null==_instance)
			{
				_instance=FindObjectOfType(typeof(GameManager)) as GameManager;
				// Only when the scene has no GameManager is a new one built on an object marked
				// with DontDestroyOnLoad.
				if (null==_instance)
				{
					GameObject obj=new GameObject("_gamemanager");
					DontDestroyOnLoad(obj);
					_instance = obj.AddComponent<GameManager>();
				}
			}
			return _instance;
		}
	}
	
	public void Start () {
		Debug.Log("GameManager StartCalled From Scene: "+Application.loadedLevelName);
		Debug.Log("Initilizing GameManager");
		
		LoadPersistentProperties();	
	
	}
	
	private void Update () {
	
	}
	
	
	private void LoadPersistentProperties()
	{
		Debug.Log("Loading Persistant Properites of GameManger");
		// Falls back to GameConfigurations.UnlockedLevelsAtStart when the key has never been
		// saved.
		_unlockedLevels=PlayerPrefs.GetInt("unlockedLevelsKey",GameConfigurations.UnlockedLevelsAtStart);
		
		if(PlayerPrefs.GetString("Rateuskey")=="true") _rated=true;
		
		_GameCounter=PlayerPrefs.GetInt ("gamecountkey",0);
		// Each Start adds one and saves at once; for example, a stored 4 becomes 5.
		_GameCounter=_GameCounter+1;
		PlayerPrefs.SetInt("gamecountkey",_GameCounter);
		PlayerPrefs.Save();
	}
	
	public void Rateus()
	{
		_rated=true;
		PlayerPrefs.SetString ("Rateuskey","true");
		PlayerPrefs.Save();
	}
	
	public void LevelCompleted()
	{
		// Only the in-memory level number advances; nothing is written to PlayerPrefs here.
		_levelNumber++;
	}
	
	
	public int LevelNumber
	{
		get{return _levelNumber;}
		set{ _levelNumber=value; }
	}
	
	public int VehicleNumber
	{
		get{return _vehicleNumber;}
		set{ _vehicleNumber=value; }
	}
	
	public int Currency
	{
		get{return _currency;}
		set{ _currency=value; }
	}
	
	public int GameCounter
	{
		get{return _GameCounter;}
	}
	
	public bool TestMode
	{
		get{return _testMode;}
		set{ _testMode=value; }
	}
	
	public GameOverState gameOverState
	{
		get{ return _gameOverState;}
		set{ _gameOverState=value;}
	}
}
