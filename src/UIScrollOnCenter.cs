/// <summary>
/// The centring scroll view's callback that Lua gives: the page now in the centre.
/// </summary>
public class UIScrollOnCenter
{
    public delegate void OnUpdatePage(int page);
}
