using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BrataRen.Framework.Logger;
using Nakama;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace BrataRen.RaidNation.Services.Backend
{
    /// <summary>
    /// The game's Nakama connection: device authentication with the session token kept in
    /// PlayerPrefs, the account, and the game's RPCs, whose replies are Response JSON.
    /// </summary>
    public class BackendService
    {
        // Not the bot editor's "nakama.session": the editor's session is another account.
        private const string PERSISTENCY__AUTH_TOKEN = "raidnation.session";

        /// <summary>
        /// Set to a URL such as http://127.0.0.1:7350, it replaces the scheme, host and port of the
        /// Nakama client; unset, the shipped values are used.
        /// </summary>
        public const string BACKEND_SETTING = "RAIDNATION_BACKEND";

        private readonly IClient client;
        private readonly LogWriter logger;
        private ISession session;
        private IApiAccount account;

        /// <summary>
        /// The player's data from the last DownloadPlayerData; a section the server has no data for
        /// is null.
        /// </summary>
        public RemoteData PlayerData { get; private set; }

        public bool isAuthenticated { get { return session != null && !session.IsExpired; } }

        public BackendService()
        {
            logger = GGLogger.GetLogWriter(GetType());
            client = new Client(ServerUri(Constants.Backend.SERVER_SECURE, Constants.Backend.SERVER_IP, Constants.Backend.SERVER_PORT), Constants.Backend.SERVER_KEY);
        }

        /// <summary>
        /// The server address from the given values, or from the BACKEND_SETTING environment
        /// variable when it is set.
        /// </summary>
        public static Uri ServerUri(bool secure, string host, int port)
        {
            string setting = Environment.GetEnvironmentVariable(BACKEND_SETTING);
            return string.IsNullOrEmpty(setting) ? new UriBuilder(secure ? "https" : "http", host, port).Uri : new Uri(setting);
        }

        /// <summary>
        /// Restores the saved session while it has not expired; otherwise authenticates this device by
        /// the user service's device id, which goes with the player's deleted data, creating its account
        /// with a guest name on first use, and saves the new token.
        /// </summary>
        public async Task<bool> Authenticate()
        {
            string token = PlayerPrefs.GetString(PERSISTENCY__AUTH_TOKEN);
            if (!string.IsNullOrEmpty(token))
            {
                ISession restored = Nakama.Session.Restore(token);
                if (restored != null && !restored.IsExpired)
                {
                    session = restored;
                    return true;
                }
            }

            string username = string.Format("Guest{0}", UnityEngine.Random.Range(0, 10000000));
            session = await client.AuthenticateDeviceAsync(AppServices.User.GetDeviceID(), username);
            PlayerPrefs.SetString(PERSISTENCY__AUTH_TOKEN, session.AuthToken);
            return true;
        }

        /// <summary>
        /// A newly created account gets its player data document on the server; a known account
        /// has one already.
        /// </summary>
        public async Task<bool> InitData()
        {
            if (session == null) return false;
            if (!session.Created) return true;
            Response response = await Rpc(Constants.Backend.RPC_INIT_PLAYER_DATA, "{}");
            return response.statusCode == (int)UserStatus.OK;
        }

        /// <summary>
        /// Throws Nakama's ApiResponseException (StatusCode 404) when the server has no account for
        /// the session.
        /// </summary>
        public async Task FetchAccount()
        {
            account = await client.GetAccountAsync(session);
        }

        public IApiAccount GetAccount()
        {
            return account;
        }

        /// <summary>
        /// Forgets the session and its saved token, so the next Authenticate authenticates the device
        /// again.
        /// </summary>
        public void InvalidateSession()
        {
            session = null;
            account = null;
            PlayerPrefs.DeleteKey(PERSISTENCY__AUTH_TOKEN);
        }

        public bool IsProfileCreated()
        {
            return !string.IsNullOrEmpty(account?.User?.DisplayName);
        }

        /// <summary>
        /// Downloads every data section into PlayerData and restores the tutorial progress from it.
        /// Throws when the server refuses.
        /// </summary>
        public async Task DownloadPlayerData()
        {
            DownloadPlayerDataRequest request = new DownloadPlayerDataRequest();
            request.keys = new string[] { SyncKeys.ARMY, SyncKeys.TROPHY, SyncKeys.LEVEL, SyncKeys.ITEM, SyncKeys.QUEST, SyncKeys.PLAYER_DATA, SyncKeys.UNITS, SyncKeys.WALLET };
            Response response = await Rpc(Constants.Backend.RPC_GET_PLAYER_DATA, JsonConvert.SerializeObject(request));
            if (response.statusCode != (int)UserStatus.OK || response.payload == null)
            {
                throw new Exception($"Error occured: get_player_data {response.statusCode}");
            }

            // Each section arrives as a JSON string under its key.
            Dictionary<string, string> sections = JsonConvert.DeserializeObject<Dictionary<string, string>>(response.payload.ToString());
            JObject document = new JObject();
            foreach (KeyValuePair<string, string> section in sections)
            {
                document[section.Key] = string.IsNullOrEmpty(section.Value) ? null : JToken.Parse(section.Value);
            }
            PlayerData = document.ToObject<RemoteData>();

            if (!string.IsNullOrEmpty(PlayerData.playerData?.tutorial))
            {
                AppServices.TutorialService.SetTutorialData(PlayerData.playerData.tutorial);
            }
        }

        /// <summary>
        /// Sends one queued Sync; false when it could not be applied.
        /// </summary>
        public async Task<bool> Sync(Sync sync)
        {
            if (session == null) return false;
            try
            {
                Response response = await Rpc(Constants.Backend.RPC_SYNC, JsonConvert.SerializeObject(sync));
                return response.statusCode == (int)UserStatus.OK;
            }
            catch (Exception e)
            {
                logger.Warning(e.ToString());
                return false;
            }
        }

        /// <summary>
        /// An opponent for a battle, the named one when a name is given; null on failure.
        /// </summary>
        public async Task<MatchData> FindMatch(string forcedOpponentName)
        {
            try
            {
                Response response = await Rpc(Constants.Backend.RPC_FIND_MATCH, JsonConvert.SerializeObject(new { opponent_name = forcedOpponentName }));
                return response.statusCode == (int)UserStatus.OK ? JsonConvert.DeserializeObject<MatchData>(response.payload.ToString()) : null;
            }
            catch (Exception e)
            {
                logger.Warning(e.ToString());
                return null;
            }
        }

        /// <summary>
        /// The top players by trophies, with the player's own row; null on failure.
        /// </summary>
        public async Task<List<LeaderboardRecord>> GetLeaderboard(int limit)
        {
            try
            {
                Response response = await Rpc(Constants.Backend.RPC_GET_LEADERBOARD, JsonConvert.SerializeObject(new { limit }));
                return response.statusCode == (int)UserStatus.OK ? JsonConvert.DeserializeObject<List<LeaderboardRecord>>(response.payload.ToString()) : null;
            }
            catch (Exception e)
            {
                logger.Warning(e.ToString());
                return null;
            }
        }

        /// <summary>
        /// Sets the account's display name; false on failure.
        /// </summary>
        public async Task<bool> UpdateDisplayName(string displayName)
        {
            return await UpdateAccount(displayName, null);
        }

        /// <summary>
        /// Sets the account's avatar to the profile image index.
        /// </summary>
        public async Task UpdateProfileImage(string image)
        {
            await UpdateAccount(null, image);
        }

        private async Task<bool> UpdateAccount(string displayName, string avatarUrl)
        {
            try
            {
                await client.UpdateAccountAsync(session, null, displayName, avatarUrl);
                await FetchAccount();
                return true;
            }
            catch (Exception e)
            {
                logger.Warning(e.ToString());
                return false;
            }
        }

        /// <summary>
        /// A 404 means the server no longer knows the session's account, so the session is dropped
        /// and the next Authenticate makes a new one.
        /// </summary>
        private async Task<Response> Rpc(string id, string payload)
        {
            try
            {
                IApiRpc rpc = await client.RpcAsync(session, id, payload);
                if (string.IsNullOrEmpty(rpc.Payload))
                {
                    throw new Exception($"Error occured: {id} payload is empty");
                }
                return JsonConvert.DeserializeObject<Response>(rpc.Payload);
            }
            catch (ApiResponseException e) when (e.StatusCode == 404)
            {
                InvalidateSession();
                throw;
            }
        }
    }
}
