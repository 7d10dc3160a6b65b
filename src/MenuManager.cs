using UnityEngine;

/// <summary>
/// Shows one menu panel at a time. The state is recorded before the panel is shown, so the panel's
/// OnEnable and Start see the new state.
/// </summary>
public class MenuManager : MonoBehaviour
{
    public static MenuManager Instance;
    public BaseMenu[] menus;

    void Awake()
    {
        Instance = this;
        // The initial state's menu is shown and first on the stack, without raising the state event.
        BaseMenu first = MenuFor(GameManager.Instance.initialState);
        foreach (BaseMenu menu in menus)
        {
            menu.gameObject.SetActive(menu == first);
        }
        GameManager.Instance.navigationManager.Push(first);
    }

    BaseMenu MenuFor(GameManager.GameState state)
    {
        foreach (BaseMenu menu in menus)
        {
            if (menu.state == state)
                return menu;
        }
        return null;
    }

    public void PushMenu(GameManager.GameState state)
    {
        NavigationManager navigation = GameManager.Instance.navigationManager;
        navigation.Top.gameObject.SetActive(false);
        BaseMenu menu = MenuFor(state);
        navigation.Push(menu);
        Show(menu);
    }

    public void PopMenu()
    {
        NavigationManager navigation = GameManager.Instance.navigationManager;
        navigation.Pop().gameObject.SetActive(false);
        Show(navigation.Top);
    }

    void Show(BaseMenu menu)
    {
        GameManager.Instance.ChangeGameStateTo(menu.state);
        menu.gameObject.SetActive(true);
    }
}
