/*
 * Builds snapshots of game state as Sync payloads and sends them to the backend one at a time
 * through a queue. Each Sync subclass constructor sets type, key and serverType and fills a
 * changes dictionary, so the payload reflects state at construction, not at send time.
 * SyncService.Add drops unstarted queued syncs of the same class, merging their changes into a new
 * patch, then appends the new sync, saves the queue as JSON under "sync_queue" and starts the head
 * if it is idle. A successful send removes its sync, saves the queue and starts the next head,
 * forming a chain. A failure leaves the sync at the head until something restarts it.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Entitas;
using BrataRen.Framework.Core;
using BrataRen.Framework.Logger;
using Newtonsoft.Json;


namespace BrataRen.RaidNation.Services.Backend {
    /// <summary>
    /// Each changed key becomes either a unit snapshot or null. Keys go into changes with
    /// Dictionary.Add, so a key listed twice in changedUnits throws ArgumentException.
    /// </summary>
    public class UnitSync : Sync {
        public UnitSync(List<string> changedUnits) {
            type       = SyncType.COLLECTION;
            key        = "units";
            serverType = "patch";

            Dictionary<string, HeroData> units = Contexts.sharedInstance.player.playerDataEntity.playerUnits.units;
            changes = new Dictionary<string, object>();
            foreach (string unitKey in changedUnits) {
                if (units.ContainsKey(unitKey)) {
                    HeroData unit = units[unitKey];
                    // Only the equipment keys are sent as items; the values stored under those
                    // keys are left out.
                    changes.Add(unitKey,
                        new UnitSyncData() {
                                               id    = unit.id,
                                               level = unit.level,
                                               items = new List<string>(unit.equipment.Keys),
                                           });
                } else {
                    // The key is no longer among the player's units, so null is sent to mark it as
                    // removed.
                    changes.Add(unitKey, null);
                }
            }
        }


        /// <summary>
        /// Serialized per-unit payload; as a struct it is boxed when stored in the object-valued
        /// changes dictionary.
        /// </summary>
        public struct UnitSyncData {
            public string id;
            public int    level;
            public List<string> items;
        }
    }

    /// <summary>
    /// Sends the single "trophy" wallet balance, read when the sync is constructed.
    /// </summary>
    public class TrophySync : Sync {
        public TrophySync() {
            type       = SyncType.METADATA;
            key        = "trophy";
            serverType = "patch";

            double trophy = GameServices.Wallet.GetCurrency("trophy");

            changes = new Dictionary<string, object> {
                                                          ["trophy"] = trophy
                                                      };
        }
    }

    /// <summary>
    /// Sends player level and xp together under the "level" key.
    /// </summary>
    public class LevelSync : Sync {
        public LevelSync() {
            type       = SyncType.METADATA;
            key        = "level";
            serverType = "patch";

            PlayerEntity player = Contexts.sharedInstance.player.playerDataEntity;
            int    level = player.playerLevel.level;
            int    xp    = player.xP.value;

            changes = new Dictionary<string, object> {
                                                          ["level"] = level,
                                                          ["xp"]    = xp,
                                                      };
        }
    }

    /// <summary>
    /// This constructor empties the caller's list of every id it matches, so changedQuests should
    /// not be reused afterwards. Example: changedQuests [a, b, c] and quest entities a and c give
    /// changes {a: data, c: data, b: null}.
    /// </summary>
    public class QuestSync : Sync {
        public QuestSync(List<string> changedQuests) {
            type       = SyncType.COLLECTION;
            key        = "quest";
            serverType = "patch";

            changes = new Dictionary<string, object>();
            QuestEntity[] quests = Contexts.sharedInstance.quest.GetEntities(QuestMatcher.Quest);
            foreach (QuestEntity quest in quests) {
                if (changedQuests.Contains(quest.id.value)) {
                    changes.Add(quest.id.value, quest.quest.data);
                    // Removing here (every copy, as a tracker may list a quest twice) leaves only
                    // ids with no matching entity for the removal pass below.
                    changedQuests.RemoveAll(id => id == quest.id.value);
                }
            }

            // handle removed quests
            foreach (string questId in changedQuests) {
                // Only ids with no live entity are left here, and null marks them removed. An
                // unmatched id listed twice would make Add throw on the second copy.
                changes.Add(questId, null);
            }
        }
    }

    /// <summary>
    /// Patches playerData with units set to null; nothing is read from game state.
    /// </summary>
    public class Migration030Sync : Sync {
        public Migration030Sync() {
            type       = SyncType.COLLECTION;
            key        = "playerData";
            serverType = "patch";
            changes = new Dictionary<string, object> {
                                                          ["units"]         = null,
                                                      };
        }
    }

    /// <summary>
    /// Sends the full current chest list on every sync rather than only the changed chests.
    /// </summary>
    public class ChestSync : Sync {
        public ChestSync() {
            type       = SyncType.COLLECTION;
            key        = "playerData";
            serverType = "patch";

            GameContext context = Contexts.sharedInstance.game;
            // Chests being unlocked, or destroyed by a merge this frame, are left out of the list.
            IGroup<GameEntity> chestGroup = context.GetGroup(GameMatcher.AllOf(GameMatcher.Chest).NoneOf(GameMatcher.UnlockChest, GameMatcher.Destroyed));

            List<ChestSyncData> chestDataList = new List<ChestSyncData>();
            foreach (GameEntity chestEntity in chestGroup) {
                chestDataList.Add(new ChestSyncData(chestEntity.chest.type, chestEntity.position.value,
                                                    chestEntity.chest.goldAmount));
            }

            changes = new Dictionary<string, object> {
                                                          ["chests"] = chestDataList,
                                                      };
        }

        public class ChestSyncData {
            public string type;
            public Vector2Simplified position;
            public int goldAmount;

            public ChestSyncData(string type, UnityEngine.Vector2 position, int goldAmount) {
                this.type               = type;
                // Relies on a conversion from UnityEngine.Vector2 to Vector2Simplified.
                this.position           = position;
                this.goldAmount         = goldAmount;
            }
        }
    }

    /// <summary>
    /// This is the only sync here using "replace", and it sends every currency entry. The entries
    /// are copied into a new dictionary, so later wallet changes do not alter the queued payload.
    /// </summary>
    public class WalletSync : Sync {
        public WalletSync() {
            type       = SyncType.COLLECTION;
            key        = "wallet";
            serverType = "replace";

            Dictionary<string, double> currency = Contexts.sharedInstance.player.playerDataEntity.currency.dict;
            changes = new Dictionary<string, object>();
            foreach (KeyValuePair<string, double> entry in currency) {
                changes.Add(entry.Key, entry.Value);
            }
        }
    }

    /// <summary>
    /// Sends every entity that has both ResourceFactory and Building as one list under "buildings".
    /// </summary>
    public class BuildingSync : Sync {
        public class BuildingData {
            public string id;
            public int level;
            public int position;
            public float timer;
            /// <summary>
            /// Set when the sync is constructed, so a sync that waits in the queue carries its
            /// construction time, not its send time.
            /// </summary>
            public long lastSyncEpoch;
            public int storage;
        }

        public BuildingSync() {
            type       = SyncType.COLLECTION;
            key        = "playerData";
            serverType = "patch";
            GameContext context = Contexts.sharedInstance.game;
            IGroup<GameEntity> buildingGroup = context.GetGroup(GameMatcher.AllOf(GameMatcher.ResourceFactory, GameMatcher.Building));

            List<BuildingData> buildings = new List<BuildingData>();
            foreach (GameEntity entity in buildingGroup) {
                BuildingData building = new BuildingData() {
                                                               id           = entity.id.value,
                                                               level        = entity.level.value,
                                                               position     = entity.building.position,
                                                               storage      = entity.resourceFactory.storage,
                                                               timer        = entity.resourceFactory.time,
                                                               lastSyncEpoch = TimeUtils.GetEpochTimestamp()
                                                           };

                buildings.Add(building);
            }

            changes = new Dictionary<string, object>();
            changes.Add("buildings", buildings);
        }
    }

    /// <summary>
    /// Sends the tutorial service's serialized tutorial string as-is under "tutorial".
    /// </summary>
    public class TutorialSync : Sync {
        public TutorialSync() {
            type       = SyncType.COLLECTION;
            key        = "playerData";
            serverType = "patch";

            string tutorial = AppServices.TutorialService.GetTutorialData();

            changes = new Dictionary<string, object>();
            changes.Add("tutorial", tutorial);
        }
    }

    /// <summary>
    /// Sends the running app's version string as metadata.
    /// </summary>
    public class ClientVersionSync : Sync {
        public ClientVersionSync() {
            type       = SyncType.METADATA;
            key        = "client_version";
            serverType = "patch";

            string clientVersion = UnityEngine.Application.version;

            changes = new Dictionary<string, object>();
            changes.Add("client_version", clientVersion);
        }
    }

    /// <summary>
    /// The SyncService queues Sync actions and sends them to the server one after another.
    /// A newly added Sync replaces any queued Sync of the same type that has not started yet,
    /// and the queue is persisted to disk after every change.
    /// </summary>
    public class SyncService {
        /// <summary>
        /// SyncStarted is raised once per send attempt; SyncEnded is raised after it whether or not
        /// the send succeeded.
        /// </summary>
        public delegate void SyncStarted();

        public delegate void SyncEnded();

        private LogWriter            logger;
        private List<Sync>           syncQueue;
        /// <summary>
        /// Task of the last send started by DequeueNext. ExecuteAllSyncActions awaits it when the
        /// head is already pending.
        /// </summary>
        private Task<bool>           dequeuedSend;
        public  event SyncStarted    OnSyncStarted;
        public  event SyncEnded      OnSyncEnded;


        public SyncService() {
            logger = GGLogger.GetLogWriter(GetType(), false);
            LoadQueueFromDisk();
        }

        /// <summary>
        /// Loops backwards so that RemoveAt does not shift entries that have not been visited yet.
        /// A same-type sync that is already pending is in flight, so it is kept and the new one
        /// queues behind it.
        /// </summary>
        public void Add(Sync sync) {
            for (int i = syncQueue.Count - 1; i >= 0; i--) {
                Sync previousQueuedSync = syncQueue[i];
                if (previousQueuedSync.isPending == false && previousQueuedSync.GetType() == sync.GetType()) {
                    // A patch carries only what changed, so the changes of the one it replaces are
                    // kept where it has none of its own.
                    if (sync.serverType == "patch" && previousQueuedSync.changes != null && sync.changes != null) {
                        // The newer values win on shared keys. Example: queued {a: old, b: null}
                        // plus new {a: new} gives {a: new, b: null}.
                        foreach (var change in previousQueuedSync.changes) {
                            if (!sync.changes.ContainsKey(change.Key)) sync.changes.Add(change.Key, change.Value);
                        }
                    }
                    // Removal happens even when no merge ran, for example for "replace" syncs,
                    // whose payload is complete on its own.
                    syncQueue.RemoveAt(i);
                }
            }

            syncQueue.Add(sync);
            PersistQueueToDisk();
            // If the head is already pending this does nothing; the finishing send will start the
            // next item itself.
            DequeueNext();
        }

        /// <summary>
        /// Drains the queue in order and stops at the first failure, returning false with the
        /// failed sync still at the head.
        /// </summary>
        public async Task<bool> ExecuteAllSyncActions() {
            if (syncQueue.Count == 0) {
                return true;
            }

            // A Sync that DequeueNext has already started is awaited, not sent a second time.
            do {
                Sync sync = syncQueue[0];
                // A successful ExecuteSync removes the head and may start the next one through
                // DequeueNext. On the next pass that head is then pending, so its dequeuedSend is
                // awaited.
                bool success = await (sync.isPending ? dequeuedSend : ExecuteSync(sync));
                if (!success) {
                    return false;
                }
            } while (syncQueue.Count > 0);

            return true;
        }

        private async Task<bool> ExecuteSync(Sync sync) {
            // Set before the await so that Add will not replace this sync and DequeueNext will not
            // start it again while it is in flight.
            sync.isPending = true;

            OnSyncStarted?.Invoke();
            bool success = await GameServices.Backend.Sync(sync);
            // Cleared on both outcomes, so a failed sync can be started again by a later Add or
            // ExecuteAllSyncActions.
            sync.isPending = false;

            if (success) {
                OnSyncEnded?.Invoke();
                // Removed by reference. Any syncs added during the await are already queued behind
                // this one.
                syncQueue.Remove(sync);
                PersistQueueToDisk();
                DequeueNext();
                return true;
            } else {
                // No retry is scheduled here; the sync stays at the head of the queue.
                logger.Warning("Cannot sync: " + sync.GetType() + " " + sync.key);
                logger.Info("TODO: try again");
                OnSyncEnded?.Invoke();
                return false;
            }
        }

        /// <summary>
        /// Starts the head only when it is idle; calls made while a send is in flight are no-ops.
        /// </summary>
        void DequeueNext() {
            if (syncQueue.Count == 0) {
                return;
            }

            // start the first item unless it is already being synced
            Sync sync = syncQueue[0];
            if(!sync.isPending) {
                // The returned task is kept only for ExecuteAllSyncActions to await.
                dequeuedSend = ExecuteSync(sync); // intentionally not awaiting
            }
        }

        void LoadQueueFromDisk() {
            // Returns null when nothing has been saved, which yields an empty queue.
            string json = AppServices.DB.GetString("sync_queue", null);
            logger.Info("SyncQueue: " + json);
            syncQueue = string.IsNullOrEmpty(json)
                            ? new List<Sync>()
                            : JsonConvert.DeserializeObject<List<Sync>>(json);
        }

        /// <summary>
        /// Called after every add and every successful removal, so the saved queue follows the
        /// in-memory one.
        /// </summary>
        private void PersistQueueToDisk() {
            string json = JsonConvert.SerializeObject(syncQueue);
            AppServices.DB.SetString("sync_queue", json, true);
        }
    }
}
