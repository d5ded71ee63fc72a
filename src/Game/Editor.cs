/*
 * Boots a Unity editor scene built on Entitas, signs in to a Nakama server and wraps the server's
 * user-data RPCs. Awake creates contexts, the object pool, the input controller and the system
 * pipeline, then adds a background entity and a camp area entity. Start initializes the systems,
 * and Update runs them each frame. When the app services report ready, StartLogin restores or
 * creates a session, loads the account, shows the editor menu, seeds a local player entity and
 * downloads player data. All RPC helpers read the shared _session field, so they only work after
 * Login has set it.
 */
using BrataRen.Framework.Logger;
using BrataRen.Framework.Util;
using BrataRen.Prototype;
using BrataRen.RaidNation;
using BrataRen.RaidNation.Player;
using BrataRen.RaidNation.Services.Backend;
using static BrataRen.RaidNation.Services.GameServices;
using Nakama;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using TMPro;
using UnityEngine;
using UnityEngine.Events;

namespace Game
{
    public class Editor : MonoBehaviour
    {
        [SerializeField]
        public BrataRen.MenuSystem.MenuManager  menuManager;


        Main main;
        /// <summary>
        /// Set in Awake, so Instance is null until an Editor has woken, and a later Editor replaces
        /// an earlier one.
        /// </summary>
        static Editor instance;

        static public Editor Instance
        {
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// PlayerPrefs key under which Login saves the session token and from which it restores it
        /// on the next launch.
        /// </summary>
        private const string PERSISTENCY__AUTH_TOKEN = "nakama.session";

        /// <summary>
        /// Built as a field initializer, before Awake runs, from BackendService's server URI and
        /// the backend port constant.
        /// </summary>
        private readonly IClient _client = new Client(BackendService.ServerUri(true, "game-server.example", Constants.Backend.SERVER_PORT), "<SERVER_KEY>");

        /// <summary>
        /// Null until Login finishes. FetchAccount and every RpcAsync call pass it along.
        /// </summary>
        private ISession _session;

        private IApiAccount _account;

        private Entitas.Systems systems;

        private Camera cam;

        /// <summary>
        /// Filled at the end of StartLogin. LastLoadedData returns null until that download
        /// succeeds.
        /// </summary>
        private RemoteData downloadedPlayerData;

        void Awake()
        {
            instance = this;
            // Apply the configured frame rate.
            Application.targetFrameRate = GameConfig.Instance.targetFrameRate;
            Input.multiTouchEnabled = true;

            // Initialize the contexts and the app services.
            ContextInitializer.Initialize();
            // InitializeGame is handed over as the ready callback, so login starts once the app
            // services call it back, not here.
            AppServices.Initialize(InitializeGame);

            InitializeObjectPool();

            // Create the input controller.
            GameObject gameNode = new GameObject("Game");
            gameNode.AddComponent<InputController>();

            // Create 'systems' instance
            CreateSystems();

            // Create the background entity.
            GameContext gameContext = Contexts.sharedInstance.game;
            GameEntity background = gameContext.CreateEntity();
            background.AddPrefab("Prefabs/BackgroundBase");
            background.AddPosition(Vector3.zero);

            // Create the camp area entity
            GameEntity area = Contexts.sharedInstance.game.CreateEntity();
            area.AddPrefab("Prefabs/Area");
            area.AddPosition(Constants.Game.CAMP_AREA_ORIGIN);
            area.AddArea(Constants.Game.CAMP_AREA_SIZE);
            area.isCampArea = true;
        }

        void InitializeGame()
        {
            StartLogin();
        }

        void CreateSystems()
        {
            Contexts contexts = Contexts.sharedInstance;

            // A Feature runs its child systems in the order they were added, so input handling
            // runs before view creation and entity destruction.
            systems = new Feature("Systems");

            // Input Systems
            systems.Add(new UnitSelectSystem(contexts));
            systems.Add(new TapSystem(contexts));
            systems.Add(new PickupSystem(contexts));
            systems.Add(new SwipeSystem(contexts));
            systems.Add(new CameraSystems(contexts));
            systems.Add(new DragSystem(contexts));
            systems.Add(new PutDownSystem(contexts));
            systems.Add(new InputDestroySystem(contexts));
            systems.Add(new PlayerEventSystems(contexts));
            systems.Add(new UiEventSystems(contexts));
            systems.Add(new AddViewSystem(contexts.game));

            // All other systems
            systems.Add(new GameEventSystems(contexts));
            // Added last, so it runs after every other system in each Execute pass.
            systems.Add(new DestroyEntitySystem(contexts.game));
        }

        void Start()
        {
            // Start runs after Awake, so systems has already been built by CreateSystems.
            systems.Initialize();
        }

        void Update()
        {
            systems.Execute();
            // Cleanup follows Execute every frame, after all systems have done their per-frame
            // work.
            systems.Cleanup();
        }

        // called once the app services are initialized
        async void StartLogin()
        {
            // As an async void method nothing can await it, so this catch is the only place a
            // failure shows up. The first exception skips all later steps: if login fails, no
            // menu, player entity or download happens.
            try
            {
                await InitiateLogin();
                Debug.Log("start login");
                menuManager.Initialize();
                menuManager.Present<EditorMenu>();
                CreateGame();
                // Runs after CreateGame, so the local player entity exists before the server
                // answers.
                downloadedPlayerData = await DownloadPlayerData("demo_user");
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
        }

        public async Task<bool> InitiateLogin()
        {
            await Login();

            await FetchAccount();

            // Reports the Created flag of whichever session Login produced, whether restored or
            // newly authenticated.
            return _session.Created;
        }

        private async Task<ISession> Login()
        {
            // Check for a saved authenticated session token.
            var token = PlayerPrefs.GetString(PERSISTENCY__AUTH_TOKEN);

            if (!string.IsNullOrEmpty(token))
            {
                // Restores the session locally from the saved token. If it has expired, the code
                // falls through to device authentication, and the saved token is overwritten.
                var session = Nakama.Session.Restore(token);

                if (!session.IsExpired)
                {
                    _session = session;
                    return _session;
                }
            }

            // Generate a device Id and create a custom username.
            var deviceId = SystemInfo.deviceUniqueIdentifier;
            // Random.Range with ints excludes the upper bound, so the suffix runs from 0 to
            // 9999999, giving names such as Guest4821.
            var newUsername = string.Format("Guest{0}", UnityEngine.Random.Range(0, 10000000));

            // Authenticate and create account.
            _session = await _client.AuthenticateDeviceAsync(deviceId, newUsername);

            // Store the authenticated session token to automatically restore on application restarts.
            PlayerPrefs.SetString(PERSISTENCY__AUTH_TOKEN, _session.AuthToken);

            return _session;
        }

        // returns the last downloaded player data
        public RemoteData LastLoadedData() {
            return downloadedPlayerData;
        }

        public async Task FetchAccount()
        {
            // Needs _session, so it must follow Login, as InitiateLogin orders it.
            _account = await _client.GetAccountAsync(_session);
        }

        public IApiAccount GetAccount()
        {
            return _account;
        }

        public async Task<RemoteData> DownloadPlayerData(string username) {

            DownloadPlayerDataRequest request = new DownloadPlayerDataRequest();
            // Asks the server only for the "campUnits" key.
            request.keys = new string[1] { "campUnits" };
            string payload = JsonConvert.SerializeObject(request);

            IApiRpc rpcResponse = await _client.RpcAsync(_session, "get_player_data", payload);
            // An empty reply payload becomes an exception, which StartLogin catches and logs.
            if (string.IsNullOrEmpty(rpcResponse.Payload))
            {
                throw new Exception("Error occured: get_player_data payload is empty");
            }

            Response response = JsonConvert.DeserializeObject<Response>(rpcResponse.Payload);

            // Status 0 is treated as success. Any other code throws with that code in the message.
            // On success the method returns a new RemoteData.
            if (response.statusCode == 0)
            {
                Dictionary<string, string> campUnitsPayload = JsonConvert.DeserializeObject<Dictionary<string, string>>(response.payload.ToString());

                return new RemoteData();
            }
            else
            {
                throw new Exception($"Error occured: get_player_data {response.statusCode}");
            }
        }

        public async Task<UserData> GetUserData(string userName)
        {
            try
            {
                Debug.Log("username " + userName);
                // The user name is sent as the raw payload string, not wrapped in JSON.
                IApiRpc rpcResponse = await _client.RpcAsync(_session, "get_user_data", userName);


                this.GetLogWriter().Info(rpcResponse.Payload);

                Response response = JsonConvert.DeserializeObject<Response>(rpcResponse.Payload);

                // A non-OK status and a caught exception both return null, so callers see the same
                // result for either.
                if (response.statusCode == (int) UserStatus.OK)
                {
                    return JsonConvert.DeserializeObject<UserData>(response.payload.ToString());
                }
                else
                {
                    return null;
                }
            }
            catch(Exception e)
            {
                this.GetLogWriter().Fatal(e.ToString());
                return null;
            }
        }

        public async Task<int> UpdateUserData(UserData data)
        {
            try
            {
                string packet = JsonConvert.SerializeObject(data);
                IApiRpc rpcResponse = await _client.RpcAsync(_session, "update_user_data", packet);
                Response response = JsonConvert.DeserializeObject<Response>(rpcResponse.Payload);
                // Hands back the server's status code unchanged. Only a thrown exception maps to
                // UserStatus.ERROR.
                return response.statusCode;
            }
            catch (Exception e)
            {
                this.GetLogWriter().Fatal(e.ToString());
                return (int) UserStatus.ERROR;
            }
        }

        public async Task<int> DeleteUserData(string userName)
        {
            try
            {
                Debug.Log("username " + userName);
                IApiRpc rpcResponse = await _client.RpcAsync(_session, "delete_user_data", userName);


                this.GetLogWriter().Info(rpcResponse.Payload);

                Response response = JsonConvert.DeserializeObject<Response>(rpcResponse.Payload);

                // Returns the status code as-is. Failures in the call or in deserialization are
                // logged as fatal and mapped to UserStatus.ERROR.
                return response.statusCode;
            }
            catch (Exception e)
            {
                this.GetLogWriter().Fatal(e.ToString());
                return (int) UserStatus.ERROR;
            }
        }

        // This method instantiates the Object Pool, create the prototypes and register them in the pool.
        void InitializeObjectPool()
        {
            // The pool is initialized with this component's transform before the two prefabs are
            // registered under their resource paths.
            ObjectPool.GetInstance().Init(this.transform);
            ObjectPool.GetInstance().RegisterObject("Prefabs/VFX/MergeParticle", "Prefabs/VFX/MergeParticle", 2);
            ObjectPool.GetInstance().RegisterObject("Prefabs/FX/BoxOpenFX", "Prefabs/FX/BoxOpenFX", 1);
        }

        public void CreateGame() {
            PlayerEntity player = Contexts.sharedInstance.player.CreateEntity();

            player.isPlayerData = true;
            player.AddCamp(new Dictionary<string, CampUnitData>());

            // Every currency starts at zero except auto_battle_token at 10 and meat at 30.
            player.AddCurrency(new Dictionary<string, double> { { "gold", 0 }, { "trophy", 0 }, {"hero_currency", 0 }, {"auto_battle_token", 10 }, {"treasure", 0 }, {"meat", 30 } });
            player.AddItems(new Dictionary<string, ItemData>());

            Dictionary<string, HeroData> units = new Dictionary<string, HeroData>();
            ConfigEntity[] configs = ConfigManager.GetConfigEntities(ConfigMatcher.MoveConfig);
            foreach (ConfigEntity config in configs)
            {
                // The level runs from 1 up to and including the max level. A config with max level
                // 3 yields three HeroData entries, at levels 1, 2 and 3, each keyed by a fresh
                // GUID. The result is one unit per move config per level.
                for (int level = 1; level < Stat.GetMaxLevel(config.id.value) + 1; level++)
                {
                    units.Add(Guid.NewGuid().ToString(), new HeroData { id = config.id.value, level = level, equipment = new Dictionary<string, ItemData>() });
                }
            }
            player.AddPlayerUnits(units);
        }



    }

}
