/*
 * Lazily builds one shared set of game services and exposes each through a static property. The
 * private constructor creates all eight services together, and the tutorial manager receives the
 * wallet created just before it. Reading any static accessor first triggers that construction.
 */
using BrataRen.RaidNation.Services.Tutorial;
using BrataRen.RaidNation.Services.Backend;

namespace BrataRen.RaidNation.Services
{
    public class GameServices
    {
        /// <summary>
        /// Stays null until the first static property is read.
        /// </summary>
        private static GameServices instance;
        private WalletService walletService;
        private EntityService entityService;
        private BackendService backendService;
        private SyncService syncService;
        private VFXService vfxService;
        private TutorialManager tutorialManager;
        private TimeService timeService;
        private StatService statService;

        private GameServices()
        {
            walletService = new WalletService();
            entityService = new EntityService();
            backendService = new BackendService();
            syncService = new SyncService();
            vfxService = new VFXService();
            // Placed after walletService is assigned so the manager gets that instance rather than
            // null; AppServices.TutorialService is read here, on first access.
            tutorialManager = new TutorialManager(AppServices.TutorialService, walletService);
            timeService = new TimeService();
            statService = new StatService();
        }

        private static GameServices Instance
        {
            get
            {
                // The first read constructs and stores the instance, and later reads return the
                // stored one.
                return instance ?? (instance = new GameServices());
            }
        }

        /// <summary>
        /// Each accessor goes through Instance, so reading any one of them, for example Time,
        /// constructs every service.
        /// </summary>
        public static WalletService Wallet { get { return Instance.walletService; } }
        public static EntityService Entity { get { return Instance.entityService; } }
        public static BackendService Backend { get { return Instance.backendService; } }
        public static SyncService Sync { get { return Instance.syncService; } }
        public static VFXService VFX { get { return Instance.vfxService; } }
        public static TutorialManager TutorialManager { get { return Instance.tutorialManager; } }
        public static TimeService Time { get { return Instance.timeService; } }
        public static StatService Stat { get { return Instance.statService; } }
    }
}
