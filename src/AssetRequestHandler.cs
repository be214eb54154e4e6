/// <summary>
/// One callback waiting for an asset: a CGResourceLoadCallback or a LuaFunction, with its arguments.
/// </summary>
public class AssetRequestHandler
{
    public object handler;
    public object[] args;

    public AssetRequestHandler(object handler, object[] args)
    {
        this.handler = handler;
        this.args = args;
    }
}
