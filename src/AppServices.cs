/*
 * Starts the app framework and gives static access to its services. Initialize stores a callback,
 * subscribes to the "ggapp-init-complete" event and then starts GGApp. GGApp is given handlers for
 * A/B test events and for deleting device data. When the event fires, InitGGAppCallback sets up
 * the context, registers three services in the service locator and runs the stored callback. The
 * static properties ask the locator on every access, so each returns whatever the locator holds at
 * that moment.
 */
using BrataRen.Framework.Core.App;
using BrataRen.Framework.Core.EventSystem;
using System;
using System.Collections.Generic;
using BrataRen.Framework.Services;
using BrataRen.Framework.Services.ABTest;
using BrataRen.Framework.Services.Analytics;
using BrataRen.Framework.Services.DataPolicy;
using BrataRen.Framework.Services.Audio;
using BrataRen.Framework.Services.Database;
using BrataRen.Framework.Services.Tutorial;
using BrataRen.Framework.Services.User;
using UnityEngine;


public static class AppServices
{
    /// <summary>
    /// Holds the caller's callback between Initialize and the completion event.
    /// </summary>
    private static Action callback;

    public static void Initialize(Action i_callback)
    {
        callback = i_callback;

        // The listener is added before GGApp.Init, so a completion event raised during Init still
        // reaches the handler.
        EventDispatcher.AddEventListener("ggapp-init-complete", InitGGAppCallback, true);
        GGApp.Init(new GGAppConfig(
            appName: "raidnationa",
            onABRegisterSuccess: OnABRegisterSuccess,
            onABRegisterFail: OnABRegisterFail,
            onABUserExitTest: OnABExitTest,
            onABTestBootFlowCompleted: OnABTestBootFlowCompleted,
            onDeleteDataFromDevice: DeleteDataFromDevice));
    }

    /// <summary>
    /// Define a Callback that is going to be calle after GGApp Initialization Complete...
    /// </summary>
    /// <param name="i_eventType"></param>
    /// <param name="i_payload"></param>
    public static void InitGGAppCallback(string i_eventType, Dictionary<string, System.Object> i_payload)
    {
        ContextInitializer.Initialize();

        // The keys must match the types the accessors request: ITutorialService, plus the concrete
        // AudioService and DataService types.
        ServiceLocator.Instance.LoadServices(new Dictionary<Type, IService>
        {
            { typeof(AudioService), new AudioService() },
            { typeof(ITutorialService), new TutorialService() },
            { typeof(DataService), new DataService() }
        });

        if (callback != null)
        {
            callback();
        }

        // Cleared after use, so a later completion event does not run the same callback again.
        callback = null;
    }

    #region Utils to get Service...

    public static IPersistencyService DB
    {
        get
        {
            return ServiceLocator.Instance.GetService<IPersistencyService>();
        }
    }

    public static IAudioService Audio
    {
        get
        {
            // The lookup uses the concrete AudioService type, which matches its registration key,
            // even though the property returns IAudioService.
            return ServiceLocator.Instance.GetService<AudioService>();
        }
    }

    public static IUserService User
    {
        get
        {
            return ServiceLocator.Instance.GetService<IUserService>();
        }
    }

    public static IAnalyticsService Analytics
    {
        get
        {
            return ServiceLocator.Instance.GetService<IAnalyticsService>();
        }
    }

    public static IGDPRClientService GDPR
    {
        get
        {
            return ServiceLocator.Instance.GetService<IGDPRClientService>();
        }
    }

    public static ITutorialService TutorialService
    {
        get
        {
            return ServiceLocator.Instance.GetService<ITutorialService>();
        }
    }

    // Data handlers
    public static DataService Data
    {
        get
        {
            return ServiceLocator.Instance.GetService<DataService>();
        }
    }

    #endregion

    /// <summary>
    /// Sets the DataService flag first, then clears analytics data, persisted storage and
    /// PlayerPrefs. Save writes the PlayerPrefs deletion to disk.
    /// </summary>
    private static void DeleteDataFromDevice()
    {
        Data.hasGDPRRemoveCall = true;
        Analytics.DestroyAnalyticsData();
        DB.DeleteAll();
        PlayerPrefs.DeleteAll();
        PlayerPrefs.Save();
    }

    /// <summary>
    /// AB Test callbacks
    /// </summary>
    static void OnABRegisterSuccess(ABTestInstanceData i_testInstanceData)
    {
    }

    static void OnABRegisterFail(int i_errorCode, string i_errorMessage)
    {
    }

    static void OnABExitTest(string i_testKey, string i_extraPayload = null)
    {
    }

    static void OnABTestBootFlowCompleted()
    {
    }
}
