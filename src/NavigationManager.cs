using System.Collections.Generic;

/// <summary>
/// The menu history that MenuManager pushes and pops; the menu on top is the one shown.
/// </summary>
public class NavigationManager
{
    Stack<BaseMenu> history = new Stack<BaseMenu>();

    public BaseMenu Top
    {
        get { return history.Count > 0 ? history.Peek() : null; }
    }

    public void Push(BaseMenu menu)
    {
        history.Push(menu);
    }

    public BaseMenu Pop()
    {
        return history.Pop();
    }
}
