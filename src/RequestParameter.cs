/// <summary>
/// Value-type set of identity, version, platform and language strings plus a timestamp and hash.
/// </summary>
public struct RequestParameter
{
    public string userId;
    public string appId;
    public string appVersion;
    public string platform;
    public long requestTimestamp;
    public string sdkVersion;
    public string hash;
    public string language;
}
