/*
 * Loads the game's static config files at startup, and saves or loads the player's progress as
 * JSON under the persistence key "savedata". Awake must run before any config lookup. SaveData
 * writes a timestamp, the player stats and the battle key time. LoadData turns the stored string
 * back into a SaveData, or returns null when nothing is stored.
 */
using BrataRen.Framework.Core;
using BrataRen.Framework.Core.Pattern;
using BrataRen.Framework.Core.Pattern.Interface;
using BrataRen.Framework.Services;
using BrataRen.Framework.Services.Database;
using BrataRen.Prototype;
using Newtonsoft.Json;

public class DataService : AbstractService
{
	[ServiceDependency( typeof( IPersistencyService ) )]
	private readonly IPersistencyService persistencyService;

	/// <summary>
	/// When set, SaveData returns without writing, so nothing is stored again once removal has been
	/// requested.
	/// </summary>
	public bool hasGDPRRemoveCall = false;

	public DataService() : base( null )
	{

	}

	public void Awake()
	{
		ConfigManager.LoadFile( "Data/HeroesData" );
		ConfigManager.LoadFile( "Data/EnemySpawnData" );
		ConfigManager.LoadFile( "Data/ChestsData" );
		ConfigManager.LoadFile( "Data/LevelingData" );
		ConfigManager.LoadFile( "Data/RewardsPerGame" );
		ConfigManager.LoadFile( "Data/ArenaData" );
		ConfigManager.LoadFile( "Data/TreasureData" );
		ConfigManager.LoadFile( "Data/AbilityData" );
		ConfigManager.LoadFile( "Data/AcademyData" );
		ConfigManager.LoadFile( "Data/ProfileImageData" );
		ConfigManager.LoadFile( "Data/ItemAbilitiesData" );
		ConfigManager.LoadFile( "Data/BuildingData" );
		ConfigManager.LoadFile( "Data/ItemsData" );
		ConfigManager.LoadFile( "Data/QuestsData" );

		logger.Info( "Data is loaded!" );
	}

	public void Start()
	{
	}

	public void Destroy()
	{
	}

	public SaveData LoadData()
	{
		// A missing or empty value gives null, so callers must handle the case where nothing has
		// been saved yet.
		string data = persistencyService.GetString( "savedata", string.Empty );
		if( string.IsNullOrEmpty( data ) )
		{
			return null;
		}

		logger.Info( string.Format( "Loaded: {0}", data ) );
		return JsonConvert.DeserializeObject<SaveData>( data );
	}
	
	public void SaveData()
	{
		if( hasGDPRRemoveCall )
		{
			return;
		}

		var playerCtx = Contexts.sharedInstance.player;
		var playerData = playerCtx.playerDataEntity;
		var saveData = new SaveData()
		{
			timeStamp = BrataRen.Framework.Core.TimeUtils.GetEpochTimestamp(),
			stats = playerData.playerStats.data
			, keyTime = playerCtx.battleKeyTime.time
		};

		string data = JsonConvert.SerializeObject( saveData );
		persistencyService.SetString( "savedata", data, true );

		logger.Info( string.Format( "Saved: {0}", data ) );
	}
}
