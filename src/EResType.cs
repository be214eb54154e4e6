/// <summary>
/// Network status as CGResource.GetNetWrokStatus reports it.
/// </summary>
public enum EResType
{
    EResTypeInvalid = -1,
    EResTypeNotReachable = 0,
    EResTypeWiFi = 1,
    EResTypeMobile = 2,
}
