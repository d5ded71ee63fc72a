/*
 * Drives the bot editor scene through its own UI and checks what it saves, loads, deletes and
 * uploads. StartEditor creates a fresh world and points Application.dataPath into that world's
 * folder. It also stores the same path in the static dataPath, so BotFile and Stored work only
 * after StartEditor in the same test. Buttons are pressed by GameObject name and followed by a
 * frame, the form is filled by writing InputField text, and heroes reach the camp through a
 * simulated drag on the heroes popup's ScrollRect. The editor's asynchronous calls go through
 * Await, which runs world frames until the task ends.
 */
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using BrataRen.MenuSystem;
using BrataRen.RaidNation.Services;
using BrataRen.RaidNation.Services.Backend;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class EditorTests : WithServer
{
    /// <summary>
    /// Read afresh on every access, so after StartGame it is the new game's player entity and not
    /// the editor's.
    /// </summary>
    static PlayerEntity Player { get { return Contexts.sharedInstance.player.playerDataEntity; } }

    static MenuManager Menus { get { return Game.Editor.Instance.menuManager; } }

    /// <summary>
    /// Overwritten by each StartEditor; every bot file path in a test is built from it.
    /// </summary>
    static string dataPath;

    /// <summary>Starts the bot editor scene as the start program does, with the project's Assets in a folder of its own.</summary>
    static void StartEditor()
    {
        string dir = World.Fresh();
        // Both assignments happen in one statement, so the files the editor writes under
        // Application.dataPath land where BotFile looks for them.
        Application.dataPath = dataPath = Path.Combine(dir, "Assets");
        // The overload is given the world folder, the parent of Assets, not the Assets path
        // itself.
        StartEditor(dir);
    }

    /// <summary>
    /// The name is used verbatim, spaces included: BotFile("Bandit King") gives
    /// &lt;world&gt;/Assets/BotEditorAssets/Resources/BotData/Bandit King.json.
    /// </summary>
    static string BotFile(string name)
    {
        return Path.Combine(dataPath, "BotEditorAssets", "Resources", "BotData", name + ".json");
    }

    static T Field<T>(string name) where T : Component
    {
        // GameObject.Find returns only active objects, so a missing or hidden object makes this
        // throw a NullReferenceException.
        return GameObject.Find(name).GetComponent<T>();
    }

    static void Click(string button)
    {
        // onClick is invoked directly, whatever the button's interactable state is, and the
        // following frame lets frame-driven handlers run.
        Field<Button>(button).onClick.Invoke();
        Engine.RunFrame();
    }

    static void Form(string name, string trophy, string image, string level, string xp)
    {
        // Writing text does not raise onEndEdit, which is why the image preview is triggered by
        // hand further down.
        Field<InputField>("userNameField").text = name;
        Field<InputField>("trophyField").text = trophy;
        Field<InputField>("imageField").text = image;
        Field<InputField>("levelField").text = level;
        Field<InputField>("xpField").text = xp;
    }

    static UserData Stored(string name)
    {
        // Throws if the file is absent, so callers first wait for File.Exists.
        return JsonConvert.DeserializeObject<UserData>(File.ReadAllText(BotFile(name)));
    }

    /// <summary>The event system's part: a card of the heroes popup dragged sideways out of the list into the camp.</summary>
    static HeroSelectItem PlaceHero(string name, float x)
    {
        // Single throws unless exactly one heroes popup is active.
        EditorHeroesPopup popup = Object.FindObjectsOfType<EditorHeroesPopup>().Single(p => p.gameObject.activeInHierarchy);
        HeroSelectItem card = popup.GetComponentsInChildren<HeroSelectItem>().Single(c => c.name == name);
        // x is a world X on the line y = 0, turned into the screen point where the drag begins.
        Vector2 from = Camera.main.WorldToScreenPoint(new Vector3(x, 0, 0));
        // The event system is null; selectedObject carries the dragged card to the ScrollRect's
        // handlers.
        var drag = new PointerEventData(null) { selectedObject = card.gameObject, position = from };
        popup.ScrollRect.OnBeginDrag(drag);
        // The pointer moves 50 pixels along screen X only, which makes the drag sideways.
        drag.position = from + new Vector2(50, 0);
        popup.ScrollRect.OnDrag(drag);
        // The mouse is held at the drag's end point for two frames and released before OnEndDrag,
        // so frame-driven input reading sees both the press and the release.
        Input.SetMouse(drag.position, true);
        Engine.RunFrames(2);
        Input.SetMouse(drag.position, false);
        popup.ScrollRect.OnEndDrag(drag);
        // The three frames give the drop time to take effect before the caller reads IsPlaced.
        Engine.RunFrames(3);
        return card;
    }

    [Fact]
    public void HeroesPlacedInTheCampAreABotsArmyWhenUpdatedAndGettingItBackFillsTheFormAndCamp()
    {
        StartEditor();
        // The test player has every hero at every level, and the popup lists them all.
        int heroes = ConfigManager.GetConfigEntities(ConfigMatcher.MoveConfig).Sum(c => GameServices.Stat.GetMaxLevel(c.id.value));
        Assert.Equal(heroes, Player.playerUnits.units.Count);
        Click("HeroesButton");
        Assert.True(Menus.IsPresentingPopup<EditorHeroesPopup>());
        // Only active cards are counted, so cards hidden elsewhere do not count.
        Assert.Equal(heroes, Object.FindObjectsOfType<HeroSelectItem>().Count(c => c.gameObject.activeInHierarchy));
        // Cards are named by hero id and level.
        HeroSelectItem first = PlaceHero("foot_soldiers_1", 5), second = PlaceHero("archer_group_2", 8);
        Assert.True(first.IsPlaced && second.IsPlaced);
        // The level and the hero id come from the card name's suffix and prefix, as in
        // archer_group_2.
        Assert.Equal((1, "archer_group", 2), (first.unitLevel, second.unitId, second.unitLevel));
        Click("backButton");

        Form("Bandit King", "40", "2", "", "");
        Click("UpdateButton");
        // The save happens asynchronously; RunUntil returns false if the file never appears, which
        // fails the test.
        Assert.True(World.RunUntil(() => File.Exists(BotFile("Bandit King"))));
        UserData saved = Stored("Bandit King");
        Assert.Equal((40, "2", 1, 0), (saved.userTrophy, saved.userAvatar, saved.userLevel, saved.userXP));
        // userArmy is a JSON string inside the bot's JSON, so it is deserialized a second time as
        // CampData.
        var army = JsonConvert.DeserializeObject<CampData>(saved.userArmy).units;
        // Both sides are sorted, so the order in which the units were stored does not matter.
        Assert.Equal(new[] { first.unitUid, second.unitUid }.OrderBy(u => u), army.Select(u => u.unitUid).OrderBy(u => u));
        Assert.Equal(Player.playerUnits.units[first.unitUid].level, army.Single(u => u.unitUid == first.unitUid).level);

        // Updating the existing bot rewrites it and its file; reset empties the form and the camp.
        Field<InputField>("trophyField").text = "45";
        Click("UpdateButton");
        // The file is re-read on each poll until the rewritten trophy value shows up.
        Assert.True(World.RunUntil(() => Stored("Bandit King").userTrophy == 45));
        Click("ResetButton");
        Engine.RunFrames(2);
        Assert.Empty(Player.camp.units);
        Assert.Empty(Contexts.sharedInstance.game.GetEntities(GameMatcher.UnitGroup));
        // Reset also clears the profile preview, so the NotNull after loading shows the load sets
        // it.
        Assert.Null(Field<Image>("profileImage").sprite);

        Field<InputField>("userNameField").text = "Bandit King";
        Click("GetUserButton");
        Assert.True(World.RunUntil(() => Player.camp.units.Count == 2));
        // Level and XP come back as the text of the stored defaults, 1 and 0.
        Assert.Equal(new[] { "45", "2", "1", "0" }, new[] { "trophyField", "imageField", "levelField", "xpField" }.Select(f => Field<InputField>(f).text));
        Assert.NotNull(Field<Image>("profileImage").sprite);
        // Ending an edit of the image field previews that profile image.
        Field<InputField>("imageField").onEndEdit.Invoke("1");
        Assert.Equal(ConfigManager.GetConfigEntity("profile_images").profileImageDataConfig.images[1], Field<Image>("profileImage").sprite.name);
        // The last argument compares to 3 decimal places.
        Assert.Equal(army.Single(u => u.unitUid == second.unitUid).position.x, Player.camp.units[second.unitUid].entity.position.value.x, 3);
        // Groups flagged destroyed are skipped, so only live groups count, one per loaded unit.
        Assert.Equal(2, Contexts.sharedInstance.game.GetEntities(GameMatcher.UnitGroup).Count(g => !g.isDestroyed));

        // The editor's camp is not the player's: the game started next on this device loads its own camp.
        StartGame(Path.GetDirectoryName(dataPath));
        // Single shows the game loads just its own one unit, not the bot's two.
        Assert.Equal("foot_soldiers", Player.camp.units.Values.Single().id);
    }

    [Fact]
    public void DeleteRemovesTheBotAndItsFileAndUploadSendsEverySavedFileForTheGameToBeMatchedAgainst()
    {
        StartEditor();
        Click("HeroesButton");
        HeroSelectItem hero = PlaceHero("foot_soldiers_3", 7);
        Click("backButton");
        // Both bots are saved with the single hero placed above.
        Form("Doomed", "7", "0", "2", "3");
        Click("UpdateButton");
        Assert.True(World.RunUntil(() => File.Exists(BotFile("Doomed"))));
        Form("Keeper", "9", "1", "2", "0");
        Click("UpdateButton");
        Assert.True(World.RunUntil(() => File.Exists(BotFile("Keeper"))));

        Field<InputField>("userNameField").text = "Doomed";
        Click("DeleteButton");
        Assert.True(World.RunUntil(() => !File.Exists(BotFile("Doomed"))));
        // A deleted bot reads back as null.
        Assert.Null(Await(Game.Editor.Instance.GetUserData("Doomed")));
        // Deleting it again is refused; the other bot's file stays.
        Assert.Equal(-1, Await(Game.Editor.Instance.DeleteUserData("Doomed")));
        Assert.True(File.Exists(BotFile("Keeper")));

        // A bot the server lost comes back from its saved file.
        Assert.Equal(0, Await(Game.Editor.Instance.DeleteUserData("Keeper")));
        Click("UploadFilesButton");
        // Every poll issues a fresh GetUserData and runs it to completion, until one finds the
        // bot.
        Assert.True(World.RunUntil(() => Await(Game.Editor.Instance.GetUserData("Keeper")) != null));
        Assert.Equal(Stored("Keeper").userArmy, Await(Game.Editor.Instance.GetUserData("Keeper")).userArmy);
        // Single: Keeper's army holds exactly the one placed hero.
        SaveUnitData placed = JsonConvert.DeserializeObject<CampData>(Stored("Keeper").userArmy).units.Single();
        // A bot whose army is stored already as battle units, with trophies far from a new player's.
        string raiderArmy = "[{\"id\":\"" + placed.id + "\",\"level\":1,\"position\":{\"x\":2,\"y\":1},\"items\":[]}]";
        // UpdateUserData answers 1 for a bot that did not exist yet.
        Assert.Equal(1, Await(Game.Editor.Instance.UpdateUserData(new UserData { userName = "Raider", userTrophy = 500, userArmy = raiderArmy })));

        // A game started afterwards is matched against the nearest by trophies, its army read as battle units.
        StartGame();
        // With an empty name the opponent is picked by trophies: Keeper with 9 over Raider with
        // 500.
        MatchData match = Await(GameServices.Backend.FindMatch(""));
        Assert.Equal(("Keeper", 9, 2, "1"), (match.opponentName, match.opponentTrophy, match.opponentLevel, match.opponentAvatar));
        // Keeper's CampData army comes back as an array of battle units.
        BattleResponseUnitData unit = JsonConvert.DeserializeObject<BattleResponseUnitData[]>(match.opponentArmy).Single();
        Assert.Equal((placed.id, placed.level, placed.position.x, placed.position.y), (unit.id, unit.level, unit.position.x, unit.position.y));
        Assert.Equal(hero.unitUid, placed.unitUid);
        // Named directly, Raider's army is returned exactly as it was stored.
        Assert.Equal(raiderArmy, Await(GameServices.Backend.FindMatch("Raider")).opponentArmy);
    }

    /// <summary>
    /// Runs world frames until the task ends; task.Result rethrows a faulted task's exception
    /// wrapped in an AggregateException.
    /// </summary>
    static T Await<T>(Task<T> task)
    {
        Assert.True(World.RunUntil(() => task.IsCompleted));
        return task.Result;
    }

    [Fact]
    public void DestroyedHeroesAndUpgradePopupsTakeTheirListenersWithThem()
    {
        StartEditor();
        Click("HeroesButton");
        // Asks for the upgrade popup through a UI entity, and the two frames let it open.
        Contexts.sharedInstance.ui.CreateEntity().AddUpgradePopupUi("foot_soldiers");
        Engine.RunFrames(2);
        Object.Destroy(Object.FindObjectOfType<EditorHeroesPopup>().gameObject);
        Object.Destroy(Object.FindObjectOfType<EditorUpgradePopup>().gameObject);
        // Object.Destroy takes effect at the end of the frame, so the listeners can be checked
        // only after it.
        Engine.RunFrame();
        Assert.Empty(Contexts.sharedInstance.game.GetEntities(GameMatcher.PutDownListener));
        Assert.Empty(Contexts.sharedInstance.player.GetEntities(PlayerMatcher.PlayerUnitsListener));
    }

    [Fact]
    public void ABotWhoseArmyWasStoredWithoutEquipmentIsShownInTheCamp()
    {
        StartEditor();
        // The unit has no items field.
        string army = "{\"units\":[{\"unitUid\":\"u1\",\"id\":\"foot_soldiers\",\"level\":2,\"position\":{\"x\":5,\"y\":0}}]}";
        Assert.Equal(1, Await(Game.Editor.Instance.UpdateUserData(new UserData { userName = "Bare", userTrophy = 5, userArmy = army })));
        Field<InputField>("userNameField").text = "Bare";
        Click("GetUserButton");
        Assert.True(World.RunUntil(() => Player.camp.units.Count == 1));
        Engine.RunFrames(2);
        // The two extra frames let the camp show the unit, and any exception thrown on the way
        // would be recorded.
        Assert.Null(Engine.LastException);
    }
}
