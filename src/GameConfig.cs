using UnityEngine;

/// <summary>
/// A Scriptable Object that hold any configiration data needed for the game.
/// </summary>
[CreateAssetMenu]
public class GameConfig : ScriptableObject
{
	private static GameConfig instance;

	/// <summary>
	/// Singleton
	/// </summary>
	public static GameConfig Instance 
	{
		get
		{
			
			if (instance == null)
			{
				// Loaded lazily from a Resources asset named "GameConfig", which must exist.
				instance = Resources.Load<GameConfig>("GameConfig");
			}
			return instance;
		}
	}

	[SerializeField, Tooltip("Just put in your game's name in lowercase letters without punctuation or whitespace")]
	private string appId = "prototypetemplate";

	/// <summary>
	/// Wraps the id, for example "prototypetemplate" becomes "pprototypetemplatea".
	/// </summary>
	public string AppID { get { return "p" + appId + "a"; } }


    [Tooltip("Get this token from BI")]
    public string AdjustAppToken = string.Empty;

    [Tooltip("Preset value for this is SSSCCC. DO NOT CHANGE IT UNLESS BI SAYS SO!")]
    public string GdprAppSecret = "SSSCCC";

	[Header("Configuration")]
	public int targetFrameRate = 60;

	public bool showTutorial = true;

	// Logo will scale to this size
	[Header("Splash Screen")]
	[Tooltip("Logo will scale to this size")]
	public float scale;

	// The time it takes to scale after the logo is faded in completely
	[Tooltip("The time it takes to scale after the logo is faded in completely")]
	public float splashScreenDuration;

	public int specialOrder = 15;

	public bool multiTouchEnabled;

	[Header("Spawner")]
	public float cooldownTime = 10.0f;

	public float boostTime = .25f;

	public float spawnTime = 5.0f;
	
	public int cyclesBeforeSleep = 5;

    public float soldierRotationFactor;

    public Vector3 moveGap;
}
