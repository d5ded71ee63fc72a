using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace BrataRen.MenuSystem
{
    /// <summary>
    /// Owns the menus. Each one is made from its prefab "Menus/&lt;type name&gt;" under Resources the
    /// first time it is presented, and kept. One menu is current at a time; popups stack above it
    /// and stay when the current menu changes.
    /// </summary>
    public class MenuManager : MonoBehaviour
    {
        private const string MENU_RESOURCE_PATH = "Menus/";

        // A popup prefab has isPopup ticked in the inspector; the placeholders only name their
        // components, so the flag is set here for menus whose type name ends in "Popup".
        private static readonly FieldInfo isPopupField = typeof(Menu).GetField("isPopup", BindingFlags.Instance | BindingFlags.NonPublic);

        private readonly Dictionary<Type, Menu> menus = new Dictionary<Type, Menu>();
        private readonly Dictionary<Menu, TransitionController[]> controllers = new Dictionary<Menu, TransitionController[]>();
        private readonly List<Menu> popups = new List<Menu>();
        private Menu currentMenu;

        /// <summary>
        /// Sets up the menus already placed under the manager; the others are set up when first
        /// presented.
        /// </summary>
        public void Initialize()
        {
            foreach (Menu menu in GetComponentsInChildren<Menu>(true))
            {
                if (!controllers.ContainsKey(menu))
                {
                    Setup(menu);
                }
            }
        }

        /// <summary>
        /// Shows the menu of type T: a popup goes on top of the others, any other menu replaces the
        /// current one. Unanimated, its transitions complete at once. Presenting a menu that is
        /// already shown runs its appearance again.
        /// </summary>
        public void Present<T>(bool animated = true) where T : Menu
        {
            Menu menu = Get(typeof(T));
            if (menu.IsPopup)
            {
                Menu overlaid = Top();
                popups.Remove(menu);
                popups.Add(menu);
                if (overlaid == menu)
                {
                    Appear(menu, animated, null);
                    return;
                }
                if (overlaid != null) overlaid.OnWillBeOverlaid();
                Appear(menu, animated, () =>
                {
                    if (overlaid != null) overlaid.OnIsOverlaid();
                });
            }
            else
            {
                Menu previous = currentMenu;
                currentMenu = menu;
                menu.transform.SetAsFirstSibling();
                if (previous != null && previous != menu) Disappear(previous, animated, null);
                Appear(menu, animated, null);
            }
        }

        public void Close<T>() where T : Menu
        {
            Menu menu;
            if (menus.TryGetValue(typeof(T), out menu) && (menu == currentMenu || popups.Contains(menu)))
            {
                Close(menu);
            }
        }

        public void CloseIfPresenting<T>() where T : Menu
        {
            if (IsPresentingMenu<T>() || IsPresentingPopup<T>())
            {
                Close<T>();
            }
        }

        /// <summary>
        /// Closes the popups, top first, and the current menu.
        /// </summary>
        public void CloseAll()
        {
            for (int i = popups.Count - 1; i >= 0; i--)
            {
                Menu popup = popups[i];
                popups.RemoveAt(i);
                Disappear(popup, true, null);
            }
            if (currentMenu != null)
            {
                Menu menu = currentMenu;
                currentMenu = null;
                Disappear(menu, true, null);
            }
        }

        public bool IsPresentingPopup<T>() where T : Menu
        {
            return popups.Exists(popup => popup.GetType() == typeof(T));
        }

        public bool IsPresentingMenu<T>() where T : Menu
        {
            return currentMenu != null && currentMenu.GetType() == typeof(T);
        }

        /// <summary>
        /// The device's back button: the top menu may handle it; otherwise a popup on top closes.
        /// </summary>
        public void OnBackButton()
        {
            Menu top = Top();
            if (top != null && !top.HandleBackButton() && top.IsPopup)
            {
                Close(top);
            }
        }

        private Menu Top()
        {
            return popups.Count > 0 ? popups[popups.Count - 1] : currentMenu;
        }

        private void Close(Menu menu)
        {
            if (menu == currentMenu)
            {
                currentMenu = null;
                Disappear(menu, true, null);
                return;
            }
            bool wasTop = Top() == menu;
            popups.Remove(menu);
            Menu revealed = wasTop ? Top() : null;
            if (revealed != null) revealed.OnWillBeRevealed();
            Disappear(menu, true, () =>
            {
                if (revealed != null) revealed.OnIsRevealed();
            });
        }

        private Menu Get(Type type)
        {
            Menu menu;
            if (menus.TryGetValue(type, out menu) && menu != null)
            {
                return menu;
            }
            GameObject menuObject = Instantiate(Resources.Load<GameObject>(MENU_RESOURCE_PATH + type.Name), transform);
            menuObject.name = type.Name;
            menu = (Menu)menuObject.GetComponent(type);
            if (type.Name.EndsWith("Popup"))
            {
                isPopupField.SetValue(menu, true);
            }
            Setup(menu);
            return menu;
        }

        // The menu gathers its transition controllers while still active, as instantiated; it then
        // stays inactive until presented.
        private void Setup(Menu menu)
        {
            menus[menu.GetType()] = menu;
            menu.Initialize(this);
            controllers[menu] = menu.GetComponentsInChildren<TransitionController>();
            menu.InitStartBeforeEnable();
            menu.gameObject.SetActive(false);
        }

        // A menu without transition controllers would never hear that its transition finished, so
        // it is finished here at once.
        private void Appear(Menu menu, bool animated, Action onCompleted)
        {
            SetAnimated(menu, animated);
            menu.OnWillAppear(onCompleted);
            if (controllers[menu].Length == 0)
            {
                menu.OnDidAppear();
                if (onCompleted != null) onCompleted();
            }
        }

        private void Disappear(Menu menu, bool animated, Action onCompleted)
        {
            SetAnimated(menu, animated);
            menu.OnWillDisappear(onCompleted);
            if (controllers[menu].Length == 0)
            {
                menu.OnDidDisappear();
                if (onCompleted != null) onCompleted();
            }
        }

        private void SetAnimated(Menu menu, bool animated)
        {
            foreach (TransitionController controller in controllers[menu])
            {
                controller.instant = !animated;
            }
        }
    }
}
