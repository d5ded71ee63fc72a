/*
 * An editor screen for reading, editing, saving and deleting user records through
 * Game.Editor.Instance. Each successful save or delete is mirrored to a JSON file under
 * BotEditorAssets/Resources/BotData. GetUser resets the form and camp, fills the fields and
 * rebuilds the stored army as unit groups in the camp. UpdateUser does the reverse, serializing
 * the camp into userArmy before sending the record. UploadUsers resends every stored JSON file.
 * The menu also listens for upgrade popup UI events and presents EditorUpgradePopup. Static
 * helpers write, read and delete files and report errors through callbacks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Entitas;
using BrataRen.MenuSystem;
using BrataRen.RaidNation.Services.Backend;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class EditorMenu : Menu, IUpgradePopupUiListener
{
    [SerializeField]
    private Button GetUserButton;
    [SerializeField]
    private Button HeroesButton;
    [SerializeField]
    private Button ResetButton;
    [SerializeField]
    private Button UpdateButton;
    [SerializeField]
    private Button DeleteButton;
    [SerializeField]
    private Button UploadFilesButton;

    [SerializeField]
    private InputField userNameField;
    [SerializeField]
    private InputField trophyField;
    [SerializeField]
    private InputField imageField;
    [SerializeField]
    private InputField levelField;
    [SerializeField]
    private InputField xpField;
    [SerializeField]
    private Image profileImage;

    UiContext _uiContext;


    void Awake()
    {
       HeroesButton.onClick.AddListener(ClickHeroesButton);

       ResetButton.onClick.AddListener(ClickResetButton);
       UploadFilesButton.onClick.AddListener(UploadUsers);
       GetUserButton.onClick.AddListener(GetUser);
       UpdateButton.onClick.AddListener(UpdateUser);
       DeleteButton.onClick.AddListener(DeleteUser);
       imageField.onEndEdit.AddListener(UpdateImage);

        _uiContext = Contexts.sharedInstance.ui;
        // A new UI entity carries this menu as the upgrade popup listener, so OnUpgradePopupUi
        // runs for that component's events.
        _uiContext.CreateEntity().AddUpgradePopupUiListener(this);
    }



    private void UpdateImage(string value)
    {
        // The field text is parsed as an index into the profile image list, so "2" selects the
        // third image name. Empty or non-numeric text makes Convert.ToInt32 throw, and an index
        // past the end throws as well.
        string imageName = ConfigManager.GetConfigEntity("profile_images").profileImageDataConfig.images[Convert.ToInt32(value)];
        Sprite sprite = SpriteManager.GetSprite(imageName);
        profileImage.sprite = sprite;
    }

    private void ClickResetButton()
    {
        userNameField.text = null;
        trophyField.text = null;
        imageField.text = null;
        levelField.text = null;
        xpField.text = null;
        profileImage.sprite = null;

        // Marks every unit group and its member units destroyed, then empties the camp so camp
        // listeners fire again.
        IGroup<GameEntity> group = Contexts.sharedInstance.game.GetGroup(GameMatcher.UnitGroup);
        PlayerContext playerContext = Contexts.sharedInstance.player;
        // The camp is emptied inside this loop, so when no unit group exists the camp is left as
        // it was.
        foreach (GameEntity gameEntity in group)
        {
            gameEntity.isDestroyed = true;
            foreach (GameEntity unit in gameEntity.unitGroup.units)
            {
                unit.isDestroyed = true;
            }
            playerContext.playerDataEntity.camp.units.Clear();
            // Replacing the camp with its own, now empty, dictionary raises the camp change for
            // listeners.
            playerContext.playerDataEntity.ReplaceCamp(playerContext.playerDataEntity.camp.units);
        }
    }

    private void ClickHeroesButton()
    {
        Game.Editor.Instance.menuManager.Present<EditorHeroesPopup>(false);
    }

    private async void GetUser()
    {
        string userName = userNameField.text;

        // The reset and the form filling below run only after the backend answers.
        UserData userData = await Game.Editor.Instance.GetUserData(userName);

        // Fetched before the reset; ClickResetButton empties this same camp dictionary, which the
        // loop below then refills.
        PlayerEntity playerEntity = Contexts.sharedInstance.player.playerDataEntity;
        ClickResetButton();
        
        if (userData != null)
        {
            // The avatar falls back to image index "0" when the record has none.
            string image = "0";
            if (!string.IsNullOrEmpty(userData.userAvatar))
            {
                image = userData.userAvatar;
            }

            userNameField.text = userData.userName;
            trophyField.text = userData.userTrophy.ToString();
            imageField.text = image;
            levelField.text = userData.userLevel.ToString();
            xpField.text = userData.userXP.ToString();
            // Uses the same index lookup as UpdateImage, so the stored avatar must parse as a
            // valid integer index.
            string imageName = ConfigManager.GetConfigEntity("profile_images").profileImageDataConfig.images[Convert.ToInt32(image)];
            Sprite sprite = SpriteManager.GetSprite(imageName);
            profileImage.sprite = sprite;
            
            // The army comes back as a JSON string that is deserialized into CampData; its units
            // are placed in the camp.
            CampData campData = Newtonsoft.Json.JsonConvert.DeserializeObject<CampData>(userData.userArmy);
            foreach (SaveUnitData unit in campData.units)
            {
              Debug.Log(unit);
              // Each saved unit becomes a unit group entity at its stored position, and that
              // entity is kept in the camp entry.
              GameEntity unitGroup = BrataRen.RaidNation.Services.GameServices.Entity.CreateUnitGroup(unit.unitUid, unit.id, unit.level, unit.equipment, unit.position, true, true);
              // The camp is keyed by unitUid; Dictionary.Add throws if the army repeats a uid.
              playerEntity.camp.units.Add(unit.unitUid, new BrataRen.RaidNation.Player.CampUnitData(unit.id, unit.level, unit.position, unit.equipment, unitGroup));
            }
            // Listeners are notified once, after all units have been added.
            playerEntity.ReplaceCamp(playerEntity.camp.units);
        }
    }

    private async void UpdateUser()
    {
        UserData userData = new UserData();
        userData.userName = userNameField.text;
        userData.userAvatar = imageField.text;
        Debug.Log("trophyField.text: " + trophyField.text);
        // The trophy field has no default: empty text throws here, before any request is sent.
        userData.userTrophy = Convert.ToInt32(trophyField.text);
        // Empty level and XP fields become 1 and 0, and the form shows those values too.
        if (string.IsNullOrEmpty(levelField.text))
        {
            levelField.text = "1";
        }
        userData.userLevel = Convert.ToInt32(levelField.text);
        if (string.IsNullOrEmpty(xpField.text))
        {
            xpField.text = "0";
        }
        userData.userXP = Convert.ToInt32(xpField.text);
        userData.userId = string.Empty;

        List<SaveUnitData> unitDataList = new List<SaveUnitData>();
        Dictionary<string, BrataRen.RaidNation.Player.CampUnitData> units =
            Contexts.sharedInstance.player.playerDataEntity.camp.units;
        // Each camp entry becomes a SaveUnitData keyed by its camp uid, the inverse of the loop in
        // GetUser.
        foreach (KeyValuePair<string, BrataRen.RaidNation.Player.CampUnitData> unit in units)
        {
            unitDataList.Add(new SaveUnitData(unit.Key, unit.Value.id, unit.Value.level, unit.Value.position, unit.Value.equipment));
        }

        CampData campData = new CampData();
        campData.units = unitDataList;
        userData.userArmy = Newtonsoft.Json.JsonConvert.SerializeObject(campData);
        
        // Going by the logged messages, 1 means a new user was created, 0 means updated and -5
        // means failed. Any other code is neither logged nor written to disk.
        int result = await Game.Editor.Instance.UpdateUserData(userData);
        bool canWrite = false;
        switch (result)
        {
           case 1:
               Debug.Log("There is no user for : " + userData.userName + " We added as new user");
               canWrite = true;
               break;
            case 0:
               Debug.Log("Updated : " + userData.userName + " You can check database");
               canWrite = true;
               break;
            case -5:
               Debug.Log("Error :  We couldn't update for : " + userData.userName );
               break;
        }

        // The local copy is written only after a successful request, named after the user. For
        // example, a user named bot1 is saved as BotEditorAssets/Resources/BotData/bot1.json under
        // Application.dataPath.
        if (canWrite)
        {
            string dataAsJson = Newtonsoft.Json.JsonConvert.SerializeObject(userData);
            EditorMenu.SaveToDisk(Application.dataPath + "/BotEditorAssets/" + "Resources/" + "BotData/" + userData.userName + ".json", 
                dataAsJson, null, null);
        }
    }
    
    private async void UploadUsers()
    {
        // Loads every TextAsset from Resources/BotData folders, which includes files written by
        // UpdateUser. Each one is sent with its own awaited request, one after another.
        TextAsset[] assets = Resources.LoadAll<TextAsset>("BotData");
        foreach (TextAsset asset in assets)
        {
            UserData userData = Newtonsoft.Json.JsonConvert.DeserializeObject<UserData>(asset.text);
            int result = await Game.Editor.Instance.UpdateUserData(userData);
            switch (result)
            {
                case 1:
                    Debug.Log("There is no user for : " + userData.userName + " We added as new user");
                    break;
                case 0:
                    Debug.Log("Updated : " + userData.userName + " You can check database");
                    break;
                case -5:
                    Debug.Log("Error :  We couldn't update for : " + userData.userName );
                    break;
            }
        }
    }

    private async void DeleteUser()
    {
        // Only result 0 deletes the local JSON file; -1 and -5 are logged, and other codes are
        // ignored.
        int result = await Game.Editor.Instance.DeleteUserData(userNameField.text);
        bool canDelete = false;
        switch (result)
        {
            case -1:
                Debug.Log("There is no user for : " + userNameField.text + " We added as new user");
                break;
            case 0:
                Debug.Log("Deleted : " + userNameField.text + " You can check database");
                canDelete = true;
                break;
            case -5:
                Debug.Log("Error :  We couldn't delete for : " + userNameField.text );
                break;
        }

        if (canDelete)
        {
            // The path is built from the current field text, so that text must still match the
            // deleted user's name.
            EditorMenu.DeleteFile(Application.dataPath + "/BotEditorAssets/" + "Resources/" + "BotData/" + userNameField.text + ".json", null);
        }
    }
    /// <summary>
    /// The unitType argument is not used; EditorUpgradePopup reads it from the UI context in
    /// OnBeforeAppear.
    /// </summary>
    public void OnUpgradePopupUi(UiEntity entity, string unitType)
    {
        menuManager.Present<EditorUpgradePopup>(false);
    }
    
    /// <summary>
    /// Overwrites the file at path. Exceptions are logged, and passed to onFailure when one is
    /// given.
    /// </summary>
    public static void SaveToDisk(string path, String data, Action onSuccess, Action<Exception> onFailure)
    {
        Debug.Log("Added bot json to path : " + path);
        try
        {
            // Missing folders are created first, so the first save into BotData doesn't make
            // StreamWriter fail.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (StreamWriter writer = new StreamWriter(path))
            {
                writer.Write(data);
                writer.Close();
                // Runs inside the try block, so an exception thrown by onSuccess is logged and
                // passed on like a write failure.
                onSuccess?.Invoke();
            }
        }
        catch(Exception e)
        {
            Debug.Log("save exception : " +e);
            if (onFailure != null)
            {
                onFailure(e);
            }
        }
    }
    /// <summary>
    /// Deletes the file at path. File.Delete does not throw for a missing file, and other errors go
    /// only to onFailure, or are dropped when it is null.
    /// </summary>
    public static void DeleteFile(string path, Action<Exception> onFailure)
    {
        try
        {
            System.IO.File.Delete(@path);
        }
        catch(Exception e)
        {
            if (onFailure != null)
            {
                onFailure(e);
            }
        }
    }
    
    /// <summary>
    /// Reads the whole file and passes the text to onSuccess. Any exception, including one thrown
    /// by onSuccess, goes to onFailure when it is given.
    /// </summary>
    public static void LoadFromDisk(string path, Action<string> onSuccess, Action<Exception> onFailure)
    {

        try
        {
            using (StreamReader reader = new StreamReader(path))
            {
                string data = reader.ReadToEnd();
                reader.Close();
                if (onSuccess != null)
                {
                    onSuccess(data);
                }
            }
        }
        catch (Exception e)
        {
            if (onFailure != null)
            {
                onFailure(e);
            }
        }
    }
 
}
