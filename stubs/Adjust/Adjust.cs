// Adjust SDK stand-in (com.adjust.sdk): no analytics service is reached. The config and the event
// keep what they are given (readable through their properties); the response classes read the
// SDK's JSON; AdjustUtils converts for real (JSON through System.Text.Json).
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace com.adjust.sdk
{
    public enum AdjustEnvironment
    {
        Sandbox,
        Production,
    }

    public enum AdjustLogLevel
    {
        Verbose,
        Debug,
        Info,
        Warn,
        Error,
        Assert,
        Suppress,
    }

    /// <summary>The attribution the SDK reports to AttributionChangedDelegate.</summary>
    public class AdjustAttribution { }

    public class AdjustConfig
    {
        public AdjustConfig(string appToken, AdjustEnvironment environment) : this(appToken, environment, false) { }

        public AdjustConfig(string appToken, AdjustEnvironment environment, bool allowSuppressLogLevel)
        {
            AppToken = appToken;
            Environment = environment;
            AllowSuppressLogLevel = allowSuppressLogLevel;
        }

        public string AppToken { get; private set; }
        public AdjustEnvironment Environment { get; private set; }
        public bool AllowSuppressLogLevel { get; private set; }
        public AdjustLogLevel? LogLevel { get; private set; }
        public string DefaultTracker { get; private set; }
        public bool? LaunchDeferredDeeplink { get; private set; }
        public bool? SendInBackground { get; private set; }
        public bool? EventBufferingEnabled { get; private set; }
        public double? DelayStart { get; private set; }
        public string UserAgent { get; private set; }
        public bool? IsDeviceKnown { get; private set; }
        public long[] AppSecret { get; private set; }
        public string ProcessName { get; private set; }
        public Action<string> LogDelegate { get; private set; }

        Action<string> deferredDeeplinkDelegate;
        Action<AdjustAttribution> attributionChangedDelegate;
        Action<AdjustEventSuccess> eventSuccessDelegate;
        Action<AdjustEventFailure> eventFailureDelegate;
        Action<AdjustSessionSuccess> sessionSuccessDelegate;
        Action<AdjustSessionFailure> sessionFailureDelegate;

        public void setLogLevel(AdjustLogLevel logLevel) { LogLevel = logLevel; }
        public void setDefaultTracker(string defaultTracker) { DefaultTracker = defaultTracker; }
        public void setLaunchDeferredDeeplink(bool launchDeferredDeeplink) { LaunchDeferredDeeplink = launchDeferredDeeplink; }
        public void setSendInBackground(bool sendInBackground) { SendInBackground = sendInBackground; }
        public void setEventBufferingEnabled(bool eventBufferingEnabled) { EventBufferingEnabled = eventBufferingEnabled; }
        public void setDelayStart(double delayStart) { DelayStart = delayStart; }
        public void setUserAgent(string userAgent) { UserAgent = userAgent; }
        public void setIsDeviceKnown(bool isDeviceKnown) { IsDeviceKnown = isDeviceKnown; }
        public void setProcessName(string processName) { ProcessName = processName; }
        public void setLogDelegate(Action<string> logDelegate) { LogDelegate = logDelegate; }

        public void setAppSecret(long secretId, long info1, long info2, long info3, long info4)
        {
            AppSecret = new[] { secretId, info1, info2, info3, info4 };
        }

        public void setDeferredDeeplinkDelegate(Action<string> deferredDeeplinkDelegate, string sceneName = "Adjust") { this.deferredDeeplinkDelegate = deferredDeeplinkDelegate; }
        public Action<string> getDeferredDeeplinkDelegate() { return deferredDeeplinkDelegate; }
        public void setAttributionChangedDelegate(Action<AdjustAttribution> attributionChangedDelegate, string sceneName = "Adjust") { this.attributionChangedDelegate = attributionChangedDelegate; }
        public Action<AdjustAttribution> getAttributionChangedDelegate() { return attributionChangedDelegate; }
        public void setEventSuccessDelegate(Action<AdjustEventSuccess> eventSuccessDelegate, string sceneName = "Adjust") { this.eventSuccessDelegate = eventSuccessDelegate; }
        public Action<AdjustEventSuccess> getEventSuccessDelegate() { return eventSuccessDelegate; }
        public void setEventFailureDelegate(Action<AdjustEventFailure> eventFailureDelegate, string sceneName = "Adjust") { this.eventFailureDelegate = eventFailureDelegate; }
        public Action<AdjustEventFailure> getEventFailureDelegate() { return eventFailureDelegate; }
        public void setSessionSuccessDelegate(Action<AdjustSessionSuccess> sessionSuccessDelegate, string sceneName = "Adjust") { this.sessionSuccessDelegate = sessionSuccessDelegate; }
        public Action<AdjustSessionSuccess> getSessionSuccessDelegate() { return sessionSuccessDelegate; }
        public void setSessionFailureDelegate(Action<AdjustSessionFailure> sessionFailureDelegate, string sceneName = "Adjust") { this.sessionFailureDelegate = sessionFailureDelegate; }
        public Action<AdjustSessionFailure> getSessionFailureDelegate() { return sessionFailureDelegate; }
    }

    public class AdjustEvent
    {
        public AdjustEvent(string eventToken) { EventToken = eventToken; }

        public string EventToken { get; private set; }
        public double? Revenue { get; private set; }
        public string Currency { get; private set; }
        public string TransactionId { get; private set; }
        public string CallbackId { get; private set; }
        public Dictionary<string, string> CallbackParameters { get; } = new Dictionary<string, string>();
        public Dictionary<string, string> PartnerParameters { get; } = new Dictionary<string, string>();

        public void setRevenue(double amount, string currency)
        {
            Revenue = amount;
            Currency = currency;
        }

        public void addCallbackParameter(string key, string value) { CallbackParameters[key] = value; }
        public void addPartnerParameter(string key, string value) { PartnerParameters[key] = value; }
        public void setTransactionId(string transactionId) { TransactionId = transactionId; }
        public void setCallbackId(string callbackId) { CallbackId = callbackId; }
    }

    /// <summary>What the four response classes share: the fields read from the SDK's JSON (a JSON text or its key/value strings) and the JSON response.</summary>
    public abstract class AdjustResponse
    {
        protected AdjustResponse() { }

        protected AdjustResponse(string jsonString)
        {
            JSONNode node = JSONNode.Parse(jsonString);
            Read(key => AdjustUtils.GetJsonString(node, key));
            JSONClass response = node[AdjustUtils.KeyJsonResponse] as JSONClass;
            if (response == null) return;
            JsonResponse = new Dictionary<string, object>();
            AdjustUtils.WriteJsonResponseDictionary(response, JsonResponse);
        }

        protected AdjustResponse(Dictionary<string, string> jsonDict)
        {
            Read(key => AdjustUtils.TryGetValue(jsonDict, key));
            string response = AdjustUtils.TryGetValue(jsonDict, AdjustUtils.KeyJsonResponse);
            if (response != null) BuildJsonResponseFromString(response);
        }

        public string Adid { get; set; }
        public string Message { get; set; }
        public string Timestamp { get; set; }
        public Dictionary<string, object> JsonResponse { get; set; }

        protected virtual void Read(Func<string, string> value)
        {
            Adid = value(AdjustUtils.KeyAdid);
            Message = value(AdjustUtils.KeyMessage);
            Timestamp = value(AdjustUtils.KeyTimestamp);
        }

        public void BuildJsonResponseFromString(string jsonResponseString)
        {
            JSONClass response = JSONNode.Parse(jsonResponseString) as JSONClass;
            if (response == null) return;
            JsonResponse = new Dictionary<string, object>();
            AdjustUtils.WriteJsonResponseDictionary(response, JsonResponse);
        }

        public string GetJsonResponse() { return AdjustUtils.GetJsonResponseCompact(JsonResponse); }
    }

    public class AdjustEventSuccess : AdjustResponse
    {
        public AdjustEventSuccess() { }
        public AdjustEventSuccess(string jsonString) : base(jsonString) { }
        public AdjustEventSuccess(Dictionary<string, string> jsonDict) : base(jsonDict) { }

        public string EventToken { get; set; }
        public string CallbackId { get; set; }

        protected override void Read(Func<string, string> value)
        {
            base.Read(value);
            EventToken = value(AdjustUtils.KeyEventToken);
            CallbackId = value(AdjustUtils.KeyCallbackId);
        }
    }

    public class AdjustEventFailure : AdjustResponse
    {
        public AdjustEventFailure() { }
        public AdjustEventFailure(string jsonString) : base(jsonString) { }
        public AdjustEventFailure(Dictionary<string, string> jsonDict) : base(jsonDict) { }

        public string EventToken { get; set; }
        public string CallbackId { get; set; }
        public bool WillRetry { get; set; }

        protected override void Read(Func<string, string> value)
        {
            base.Read(value);
            EventToken = value(AdjustUtils.KeyEventToken);
            CallbackId = value(AdjustUtils.KeyCallbackId);
            WillRetry = value(AdjustUtils.KeyWillRetry) == "true";
        }
    }

    public class AdjustSessionSuccess : AdjustResponse
    {
        public AdjustSessionSuccess() { }
        public AdjustSessionSuccess(string jsonString) : base(jsonString) { }
        public AdjustSessionSuccess(Dictionary<string, string> jsonDict) : base(jsonDict) { }
    }

    public class AdjustSessionFailure : AdjustResponse
    {
        public AdjustSessionFailure() { }
        public AdjustSessionFailure(string jsonString) : base(jsonString) { }
        public AdjustSessionFailure(Dictionary<string, string> jsonDict) : base(jsonDict) { }

        public bool WillRetry { get; set; }

        protected override void Read(Func<string, string> value)
        {
            base.Read(value);
            WillRetry = value(AdjustUtils.KeyWillRetry) == "true";
        }
    }

    public class AdjustUtils
    {
        public static string KeyAdid = "adid";
        public static string KeyMessage = "message";
        public static string KeyNetwork = "network";
        public static string KeyAdgroup = "adgroup";
        public static string KeyCampaign = "campaign";
        public static string KeyCreative = "creative";
        public static string KeyWillRetry = "willRetry";
        public static string KeyTimestamp = "timestamp";
        public static string KeyCallbackId = "callbackId";
        public static string KeyEventToken = "eventToken";
        public static string KeyClickLabel = "clickLabel";
        public static string KeyTrackerName = "trackerName";
        public static string KeyTrackerToken = "trackerToken";
        public static string KeyJsonResponse = "jsonResponse";
        public static string KeyTestOptionsBaseUrl = "baseUrl";
        public static string KeyTestOptionsGdprUrl = "gdprUrl";
        public static string KeyTestOptionsBasePath = "basePath";
        public static string KeyTestOptionsGdprPath = "gdprPath";
        public static string KeyTestOptionsDeleteState = "deleteState";
        public static string KeyTestOptionsUseTestConnectionOptions = "useTestConnectionOptions";
        public static string KeyTestOptionsTimerIntervalInMilliseconds = "timerIntervalInMilliseconds";
        public static string KeyTestOptionsTimerStartInMilliseconds = "timerStartInMilliseconds";
        public static string KeyTestOptionsSessionIntervalInMilliseconds = "sessionIntervalInMilliseconds";
        public static string KeyTestOptionsSubsessionIntervalInMilliseconds = "subsessionIntervalInMilliseconds";
        public static string KeyTestOptionsTeardown = "teardown";
        public static string KeyTestOptionsNoBackoffWait = "noBackoffWait";
        public static string KeyTestOptionsiAdFrameworkEnabled = "iAdFrameworkEnabled";

        /// <summary>The level's number, or -1 when none is given.</summary>
        public static int ConvertLogLevel(AdjustLogLevel? logLevel) { return logLevel.HasValue ? (int)logLevel.Value : -1; }

        /// <summary>1 for true, 0 for false, -1 when none is given.</summary>
        public static int ConvertBool(bool? value) { return value.HasValue ? (value.Value ? 1 : 0) : -1; }

        public static double ConvertDouble(double? value) { return value ?? -1; }

        public static long ConvertLong(long? value) { return value ?? -1; }

        /// <summary>A JSON array of the strings, or null for no list.</summary>
        public static string ConvertListToJson(List<string> list) { return list == null ? null : JsonSerializer.Serialize(list); }

        /// <summary>The dictionary as one-line JSON (nested dictionaries as objects), or null.</summary>
        public static string GetJsonResponseCompact(Dictionary<string, object> dictionary) { return dictionary == null ? null : JsonSerializer.Serialize(dictionary); }

        public static string GetJsonString(JSONNode node, string key)
        {
            JSONNode value = node[key];
            return value != null ? value.Value : null;
        }

        /// <summary>Copies a JSON object into output: objects as nested dictionaries, other values as their text.</summary>
        public static void WriteJsonResponseDictionary(JSONClass jsonObject, Dictionary<string, object> output)
        {
            foreach (KeyValuePair<string, JSONNode> pair in jsonObject)
            {
                JSONClass child = pair.Value as JSONClass;
                if (child == null) output[pair.Key] = pair.Value.Value;
                else
                {
                    Dictionary<string, object> nested = new Dictionary<string, object>();
                    WriteJsonResponseDictionary(child, nested);
                    output[pair.Key] = nested;
                }
            }
        }

        public static string TryGetValue(Dictionary<string, string> dictionary, string key)
        {
            string value;
            return dictionary.TryGetValue(key, out value) ? value : null;
        }
    }

    /// <summary>A parsed JSON value (the SDK's bundled SimpleJSON): an object is a JSONClass, any other value keeps its text in Value.</summary>
    public class JSONNode
    {
        public virtual string Value { get; set; }

        public virtual JSONNode this[string aKey] { get { return null; } set { } }

        public static JSONNode Parse(string aJSON)
        {
            using (JsonDocument document = JsonDocument.Parse(aJSON)) return From(document.RootElement);
        }

        static JSONNode From(JsonElement element)
        {
            if (element.ValueKind == JsonValueKind.Object)
            {
                JSONClass node = new JSONClass();
                foreach (JsonProperty property in element.EnumerateObject()) node[property.Name] = From(property.Value);
                return node;
            }
            if (element.ValueKind == JsonValueKind.String) return new JSONNode { Value = element.GetString() };
            return new JSONNode { Value = element.ValueKind == JsonValueKind.Null ? null : element.GetRawText() };
        }
    }

    public class JSONClass : JSONNode, IEnumerable<KeyValuePair<string, JSONNode>>
    {
        readonly Dictionary<string, JSONNode> nodes = new Dictionary<string, JSONNode>();

        public override JSONNode this[string aKey]
        {
            get
            {
                JSONNode node;
                return nodes.TryGetValue(aKey, out node) ? node : null;
            }
            set { nodes[aKey] = value; }
        }

        public IEnumerator<KeyValuePair<string, JSONNode>> GetEnumerator() { return nodes.GetEnumerator(); }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}
