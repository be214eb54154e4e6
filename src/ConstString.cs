/// <summary>
/// Lazily creates one shared string table; CreateStrInstanceByArea always returns a plain
/// ConstString_Basic.
/// </summary>
public class ConstString
{
    public static ConstString_Basic Inst
    {
        get
        {
            if (_Inst == null)
            {
                _Inst = CreateStrInstanceByArea();
            }

            return _Inst;
        }
    }

    static ConstString_Basic _Inst;

    static ConstString_Basic CreateStrInstanceByArea()
    {
        return new ConstString_Basic();
    }

}
