/*
 * Drives the game's screens the way a player would, by running engine frames and invoking buttons
 * found by hierarchy path, and checks what they show and what the services and server record.
 * Click, Text, Active and Step keep the tests short. World.RunUntil waits out work that finishes
 * only after the server answers. A test that keeps the directory returned by its first StartGame
 * and passes it to a second one can check which choices survive a restart. A start without that
 * directory brings in a second player. Tutorial steps only begin after EnterName confirms the
 * display name.
 */
using System.Linq;
using BrataRen.MenuSystem;
using BrataRen.RaidNation;
using BrataRen.RaidNation.Services;
using DefaultNamespace;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class ScreensAndTutorialTests : WithServer
{
    static MenuManager Menus { get { return Main.Instance.menuManager; } }

    /// <summary>A tap comes in a frame, after the Start of what the last one showed.</summary>
    static void Click(string path)
    {
        Engine.RunFrame();
        // GameObject.Find takes a slash path such as "DisplayNamePopup/confirmButton". If no
        // object matches, the GetComponent call throws and fails the test at the click itself.
        GameObject.Find(path).GetComponent<Button>().onClick.Invoke();
        // The second frame lets whatever the click presented run before the caller asserts on it.
        Engine.RunFrame();
    }

    static string Text(Component row, string child)
    {
        // Looks up the child by name under the row only, so rows that share child names do not
        // clash.
        return row.transform.Find(child).GetComponent<TextMeshProUGUI>().text;
    }

    static bool Active(Component row, string child)
    {
        // activeSelf reads the child's own flag, so a mark inside a hidden parent still counts as
        // active.
        return row.transform.Find(child).gameObject.activeSelf;
    }

    /// <summary>
    /// This is null once no tutorial step remains, as the intro test asserts at its end.
    /// </summary>
    static string Step { get { return AppServices.TutorialService.GetCurrentStepId(); } }

    /// <summary>The new player takes the suggested name, which starts the tutorial.</summary>
    static void EnterName()
    {
        Click("DisplayNamePopup/confirmButton");
        // RunUntil returns false if the popup never closes, and asserting on it turns that into a
        // failure instead of a hang.
        Assert.True(World.RunUntil(() => !Menus.IsPresentingPopup<DisplayNamePopup>()));
    }

    static void Swipe()
    {
        // Holds the mouse down while it moves through world x 4, 2 and -2 at height 3, a leftward
        // swipe. Each point gets two frames so the game reads every position.
        foreach (float x in new[] { 4f, 2f, -2f })
        {
            Input.SetMouse(Camera.main.WorldToScreenPoint(new Vector3(x, 3)), true);
            Engine.RunFrames(2);
        }
        // The release happens at the last point, so the swipe ends where the drag stopped.
        Input.SetMouse(Camera.main.WorldToScreenPoint(new Vector3(-2, 3)), false);
        Engine.RunFrames(2);
    }

    [Fact]
    public void SettingsMuteMusicAndEffectsAndTheChoiceIsKeptForTheNextStart()
    {
        string dir = StartGame();
        Click("settingsButton");
        Assert.True(Menus.IsPresentingPopup<SettingsPopup>());
        Click("musicButton");
        Click("effectsButton");
        Assert.True(AppServices.Audio.IsMusicMuted() && AppServices.Audio.IsEffectsMuted());

        // The restart reuses the directory, so a mute that still holds shows it was saved.
        StartGame(dir);
        Click("settingsButton");
        Assert.True(AppServices.Audio.IsMusicMuted() && AppServices.Audio.IsEffectsMuted());
        Assert.NotNull(GameObject.Find("SettingsPopup/musicMutedMark"));
        Click("musicButton");
        Assert.False(AppServices.Audio.IsMusicMuted());
        // The muted mark follows the music state, so unmuting removes it from the popup.
        Assert.Null(GameObject.Find("SettingsPopup/musicMutedMark"));

        // The tutorial pages from the settings: next and previous turn them, close goes back.
        Click("tutorialButton");
        Assert.True(Menus.IsPresentingPopup<TutorialMenu>());
        Image page = GameObject.Find("TutorialMenu/tutorialImage").GetComponent<Image>();
        // Pages are sprites named tutorials0, tutorials1 and so on. Next and previous step through
        // them by index.
        Assert.Equal("tutorials0", page.sprite.name);
        Click("TutorialMenu/next");
        Assert.Equal("tutorials1", page.sprite.name);
        Click("TutorialMenu/previous");
        Assert.Equal("tutorials0", page.sprite.name);
        Click("TutorialMenu/close");
        Assert.False(Menus.IsPresentingPopup<TutorialMenu>());
        Assert.True(Menus.IsPresentingPopup<SettingsPopup>());
    }

    [Fact]
    public void AStartAfterAnUpdateShowsTheNotesOfTheNewVersion()
    {
        string dir = StartGame();
        AppServices.TutorialService.SetCompletedAllSteps();
        // A start with no version change shows no change log.
        Assert.False(Menus.IsPresentingPopup<ChangeLogPopup>());
        // Stores an older last version than the running 1.0, so the next start on this directory
        // counts as an update.
        AppServices.DB.SetString("last_version", "0.9", true);

        StartGame(dir);
        Assert.True(Menus.IsPresentingPopup<ChangeLogPopup>());
        Assert.Equal("What's new in 1.0", GameObject.Find("ChangeLogPopup/titleText").GetComponent<TextMeshProUGUI>().text);
        Assert.StartsWith("- Build your camp", GameObject.Find("ChangeLogPopup/notesText").GetComponent<TextMeshProUGUI>().text);
    }

    [Fact]
    public void DeletingTheDataFromThePrivacySettingsMakesTheNextStartANewPlayer()
    {
        string dir = StartGame();
        EnterName();
        // The first account id is compared after the data is deleted and the game restarts.
        string first = GameServices.Backend.GetAccount().User.Id;
        Click("settingsButton");
        Click("privacyButton");
        Click("privacySettings/deleteDataButton");
        Assert.Null(GameObject.Find("privacySettings"));

        StartGame(dir);
        // The restart finds no saved account, so it signs up again, asks for a name and clears
        // tutorial progress.
        Assert.NotEqual(first, GameServices.Backend.GetAccount().User.Id);
        Assert.True(Menus.IsPresentingPopup<DisplayNamePopup>());
        Assert.False(AppServices.TutorialService.IsStepCompleted("intro_1"));
    }

    [Fact]
    public void TrophiesShowTheArenaLadderReachedUpToThePlayersTrophies()
    {
        StartGame();
        // With 150 trophies against thresholds 0, 100 and 300, the first two arenas are marked
        // reached and the third is not.
        GameServices.Wallet.AddCurrency("trophy", 150);
        Click("trophyButton");

        UIArenaItem[] rows = Object.FindObjectOfType<TrophiesPopup>().GetComponentsInChildren<UIArenaItem>();
        Assert.Equal(new[] { "1", "2", "3" }, rows.Select(r => Text(r, "levelText")));
        Assert.Equal(new[] { "0", "100", "300" }, rows.Select(r => Text(r, "trophyText")));
        Assert.Equal(new[] { true, true, false }, rows.Select(r => Active(r, "reachedMark")));
        Assert.Equal("150", GameObject.Find("TrophiesPopup/trophyText").GetComponent<TextMeshProUGUI>().text);
    }

    [Fact]
    public void TheLeaderboardRanksThePlayersByTrophiesWithThePlayersOwnRowMarked()
    {
        StartGame();
        EnterName();
        GameServices.Wallet.AddCurrency("trophy", 40);
        string rival = GameServices.Backend.GetAccount().User.DisplayName;
        // Waits for the sync queue to drain so the rival's 40 trophies are on the server before a
        // second player starts.
        Assert.True(World.RunUntil(() => AppServices.DB.GetString("sync_queue", "[]") == "[]"));

        // No directory is passed, so this start makes a new player whose own row should rank below
        // the rival's.
        StartGame();
        // Shown once the summon tutorial is done.
        Assert.Null(GameObject.Find("leaderboardButton"));
        string self = GameServices.Backend.GetAccount().User.Username;
        AppServices.TutorialService.SetCompletedGroupSteps("summon_1");
        // The menu is presented again so it rebuilds with the button now allowed.
        Menus.Present<InGameMenu>();
        Click("leaderboardButton");
        LeaderboardPopup popup = Object.FindObjectOfType<LeaderboardPopup>();
        // Rows arrive after the server answers, so this waits for both players before reading
        // them.
        Assert.True(World.RunUntil(() => popup.GetComponentsInChildren<UILeaderboardItem>().Length == 2));

        UILeaderboardItem[] rows = popup.GetComponentsInChildren<UILeaderboardItem>();
        Assert.Equal(new[] { "1.", "2." }, rows.Select(r => Text(r, "rankText")));
        Assert.Equal(new[] { rival, self }, rows.Select(r => Text(r, "usernameText")));
        Assert.Equal(new[] { "40", "0" }, rows.Select(r => Text(r, "trophyText")));
        // Only the viewer's own row uses the userBackground sprite.
        Assert.Equal(new[] { "normalBackground", "userBackground" }, rows.Select(r => r.transform.Find("background").GetComponent<Image>().sprite.name));
    }

    [Fact]
    public void ChoosingAProfileImageMakesItTheAvatarOnTheServer()
    {
        StartGame();
        Click("profileImageButton");
        ImageSelectItem[] images = Object.FindObjectOfType<ProfileImagePopup>().GetComponentsInChildren<ImageSelectItem>();
        Assert.Equal(new[] { "avatar_0", "avatar_1", "avatar_2" }, images.Select(i => i.name));

        Click("avatar_2/selectButton");
        // The choice is stored locally at once as the image's index "2". The server copy updates
        // asynchronously.
        Assert.Equal("2", Contexts.sharedInstance.player.playerInfo.avatarUrl);
        Assert.True(World.RunUntil(() => GameServices.Backend.GetAccount().User.AvatarUrl == "2"));
        Assert.NotNull(GameObject.Find("avatar_2/selectedImage"));
        Assert.Null(GameObject.Find("avatar_0/selectedImage"));
    }

    [Fact]
    public void TheIntroLeadsANewPlayerFromTheNameToTheFirstSwipeWhichItHoldsBackUntilThen()
    {
        string dir = StartGame();
        EnterName();
        Assert.Equal("intro_1", Step);
        // The swipe gate: no battle while the intro has not asked for it.
        Swipe();
        // A swipe before the intro asks for it loads no battle. Unit upgrades also stay locked
        // during the intro.
        Assert.False(Contexts.sharedInstance.game.hasLoadBattle);
        Assert.False(GameServices.TutorialManager.CanUpgradeUnit());

        // Each tutorial step is advanced by clicking its object under TutorialCanvas, which is
        // named by step id.
        Click("TutorialCanvas/intro_1");
        Click("TutorialCanvas/intro_2");
        Assert.Equal("intro_3", Step);
        Click("heroesButton");
        // Opening the heroes screen is itself a step, moving intro_3 to intro_3b.
        Assert.Equal("intro_3b", Step);

        // The event system's part: the archers' card dragged sideways out of the barracks list.
        HeroesPopup barracks = Object.FindObjectOfType<HeroesPopup>();
        // Single fails the test unless exactly one card is not yet placed.
        HeroSelectItem card = barracks.GetComponentsInChildren<HeroSelectItem>().Single(c => !c.IsPlaced);
        Vector2 from = Camera.main.WorldToScreenPoint(new Vector3(2, 0, 0));
        // The drag starts at world (2, 0, 0) and moves 50 pixels sideways. It is fed to the scroll
        // rect directly, with the mouse pressed and released in between so the game's own input
        // also sees it.
        var drag = new PointerEventData(null) { selectedObject = card.gameObject, position = from };
        barracks.ScrollRect.OnBeginDrag(drag);
        drag.position = from + new Vector2(50, 0);
        barracks.ScrollRect.OnDrag(drag);
        Input.SetMouse(drag.position, true);
        Engine.RunFrames(2);
        Input.SetMouse(drag.position, false);
        barracks.ScrollRect.OnEndDrag(drag);
        // The extra frames let the drop be handled before the step moves on to intro_3c.
        Engine.RunFrames(3);
        Assert.Equal("intro_3c", Step);
        Click("HeroesPopup/backButton");
        Assert.Equal("intro_4", Step);

        Swipe();
        Assert.True(World.RunUntil(() => Menus.IsPresentingPopup<FightPopup>()), "the battle did not start");
        // The swipe that starts the battle finishes the intro: no step remains, the group counts
        // as done and upgrades unlock.
        Assert.Null(Step);
        Assert.True(AppServices.TutorialService.IsGroupCompleted("intro_1"));
        Assert.True(GameServices.TutorialManager.CanUpgradeUnit());

        // The progress reached the server and is restored on the next start.
        StartGame(dir);
        Assert.True(AppServices.TutorialService.IsGroupCompleted("intro_1"));
        Assert.Null(Step);
    }

    [Fact]
    public void TheCampIsNotReportedLoadedWhileTheLevelUpPopupShows()
    {
        StartGame();
        int loaded = 0;
        GameEvents.OnCampLoaded.AddListener((type, payload) => loaded++);
        // A pending level-up entity makes the in-game menu show the LevelUpPopup, and while it
        // shows no camp-loaded event may fire.
        Contexts.sharedInstance.ui.CreateEntity().AddLevelUpUi(10, 10, 0);
        Menus.Present<InGameMenu>();
        Engine.RunFrames(2);
        Assert.True(Menus.IsPresentingPopup<LevelUpPopup>());
        Assert.Equal(0, loaded);
    }

    [Fact]
    public void ANonInteractableHighlightAfterAnInteractableOneLeavesTheElementUnclickable()
    {
        World.Fresh();
        var highlighter = new GameObject("button").AddComponent<TutorialCanvasObjectHighlighter>();
        // The interactable highlight turns the element's GraphicRaycaster on, and a later
        // non-interactable one must turn it off again.
        highlighter.Highlight(true);
        Assert.True(highlighter.GetComponent<GraphicRaycaster>().enabled);
        highlighter.Highlight(false);
        Assert.False(highlighter.GetComponent<GraphicRaycaster>().enabled);
    }

    [Fact]
    public void ATimeOfADayOrMoreCountsTheDaysInItsHours()
    {
        // Days are folded into the hours: one day formats as 24:00:00, and a day plus 30 minutes
        // as 24:30:00.
        Assert.Equal("24:00:00", UIUtils.FormatTime(System.TimeSpan.FromDays(1)));
        Assert.Equal("24:30:00", UIUtils.FormatTime(new System.TimeSpan(1, 0, 30, 0)));
    }
}
