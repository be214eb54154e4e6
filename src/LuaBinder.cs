using LuaInterface;

/// <summary>
/// Registers every wrap that the project holds with a Lua state, each in its namespace's module
/// (UnityEngine.ScreenCapture, Firebase.Messaging.FirebaseNotification, com.adjust.sdk.AdjustConfig
/// ...). A part that brings in a wrap adds it here.
/// </summary>
public static class LuaBinder
{
    public static void Bind(LuaState L)
    {
        L.BeginModule(null);
        eDirectionWrap.Register(L);
        eNpc_ActionWrap.Register(L);
        eRole_KindWrap.Register(L);
        FirebaseMessageWrap.Register(L);
        L.BeginModule("Event_Data");
        Event_Data_EventEntityWrap.Register(L);
        L.EndModule();
        L.BeginModule("UnityEngine");
        UnityEngine_ScreenCaptureWrap.Register(L);
        L.EndModule();
        L.BeginModule("Firebase");
        Firebase_DependencyStatusWrap.Register(L);
        L.BeginModule("Messaging");
        Firebase_Messaging_FirebaseNotificationWrap.Register(L);
        L.EndModule();
        L.EndModule();
        L.BeginModule("com");
        L.BeginModule("adjust");
        L.BeginModule("sdk");
        com_adjust_sdk_AdjustConfigWrap.Register(L);
        com_adjust_sdk_AdjustEnvironmentWrap.Register(L);
        com_adjust_sdk_AdjustEventFailureWrap.Register(L);
        com_adjust_sdk_AdjustEventSuccessWrap.Register(L);
        com_adjust_sdk_AdjustEventWrap.Register(L);
        com_adjust_sdk_AdjustLogLevelWrap.Register(L);
        com_adjust_sdk_AdjustSessionFailureWrap.Register(L);
        com_adjust_sdk_AdjustSessionSuccessWrap.Register(L);
        com_adjust_sdk_AdjustUtilsWrap.Register(L);
        L.EndModule();
        L.EndModule();
        L.EndModule();
        L.EndModule();
    }
}
