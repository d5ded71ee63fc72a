/*
 * Creates one instance of each of the seven contexts, offers a lazily built shared instance, and
 * resets all contexts together. After the contexts exist, the constructor uses reflection to call
 * every public method marked PostConstructor, which registers the chest-type entity index.
 */
using Entitas;
using System.Linq;
using System.Reflection;
using Entitas.CodeGeneration.Attributes;

public class Contexts : IContexts {

    static Contexts _sharedInstance;

    public static Contexts sharedInstance {
        get {
            // Built on first read; assigning null makes the next read construct a fresh set of
            // contexts.
            if (_sharedInstance == null) {
                _sharedInstance = new Contexts();
            }

            return _sharedInstance;
        }
        set { _sharedInstance = value; }
    }

    #region CONTEXTS

    public ConfigContext config { get; set; }
    public EffectContext effect { get; set; }
    public GameContext game { get; set; }
    public InputContext input { get; set; }
    public PlayerContext player { get; set; }
    public QuestContext quest { get; set; }
    public UiContext ui { get; set; }

    /// <summary>
    /// Returns a new array on each read, in a fixed order.
    /// </summary>
    public IContext[] allContexts { get { return new IContext[] { config, effect, game, input, player, quest, ui }; } }

    #endregion

    public Contexts() {
        config = new ConfigContext();
        effect = new EffectContext();
        game = new GameContext();
        input = new InputContext();
        player = new PlayerContext();
        quest = new QuestContext();
        ui = new UiContext();

        // These methods must run after all seven contexts are assigned, because
        // InitializeEntityIndices reads game.
        var postConstructors = GetType().GetMethods().Where(
            method => System.Attribute.IsDefined(method, typeof(PostConstructorAttribute)));

        foreach (var postConstructor in postConstructors) {
            postConstructor.Invoke(this, null);
        }
    }

    #region RESET

    public void Reset() {
        var contexts = allContexts;
        for (int i = 0; i < contexts.Length; i++) {
            contexts[i].Reset();
        }
    }

    #endregion

    #region CUSTOM

    public const string Chest = "Chest";

    [PostConstructor]
    public void InitializeEntityIndices() {
        // Keys on ChestComponent.type, so each chest type string maps to the set of game entities
        // holding it; the name stored in Chest is what lookups use.
        game.AddEntityIndex(new EntityIndex<GameEntity, string>(
                Chest, game.GetGroup(GameMatcher.Chest), (e, c) => ((ChestComponent)c).type));
    }
    #endregion
}
