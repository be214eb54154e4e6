using System;
using System.Collections.Generic;
using LuaInterface;

public partial class DelegateFactory
{
    public delegate Delegate DelegateCreate(LuaFunction func, LuaTable self, bool flag);

    public static Dictionary<Type, DelegateCreate> dict = new Dictionary<Type, DelegateCreate>();
    static DelegateFactory factory = new DelegateFactory();

    class System_Action_Event : LuaDelegate
    {
        public System_Action_Event(LuaFunction func) : base(func) { }
        public System_Action_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call()
        {
            func.Call();
        }

        public void CallWithSelf()
        {
            func.Call(self);
        }
    }

    class UnityEngine_Events_UnityAction_Event : LuaDelegate
    {
        public UnityEngine_Events_UnityAction_Event(LuaFunction func) : base(func) { }
        public UnityEngine_Events_UnityAction_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call()
        {
            func.Call();
        }

        public void CallWithSelf()
        {
            func.Call(self);
        }
    }

    class System_Predicate_int_Event : LuaDelegate
    {
        public System_Predicate_int_Event(LuaFunction func) : base(func) { }
        public System_Predicate_int_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public bool Call(int param0)
        {
            return func.Invoke<int, bool>(param0);
        }

        public bool CallWithSelf(int param0)
        {
            return func.Invoke<LuaTable, int, bool>(self, param0);
        }
    }

    class System_Action_int_Event : LuaDelegate
    {
        public System_Action_int_Event(LuaFunction func) : base(func) { }
        public System_Action_int_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(int param0)
        {
            func.Call<int>(param0);
        }

        public void CallWithSelf(int param0)
        {
            func.Call(self, param0);
        }
    }

    class System_Comparison_int_Event : LuaDelegate
    {
        public System_Comparison_int_Event(LuaFunction func) : base(func) { }
        public System_Comparison_int_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public int Call(int param0, int param1)
        {
            return func.Invoke<int, int, int>(param0, param1);
        }

        public int CallWithSelf(int param0, int param1)
        {
            return func.Invoke<LuaTable, int, int, int>(self, param0, param1);
        }
    }

    class DG_Tweening_TweenCallback_Event : LuaDelegate
    {
        public DG_Tweening_TweenCallback_Event(LuaFunction func) : base(func) { }
        public DG_Tweening_TweenCallback_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call()
        {
            func.Call();
        }

        public void CallWithSelf()
        {
            func.Call(self);
        }
    }

    class System_Action_System_Net_Sockets_SocketError_Event : LuaDelegate
    {
        public System_Action_System_Net_Sockets_SocketError_Event(LuaFunction func) : base(func) { }
        public System_Action_System_Net_Sockets_SocketError_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(System.Net.Sockets.SocketError param0)
        {
            func.Call<System.Net.Sockets.SocketError>(param0);
        }

        public void CallWithSelf(System.Net.Sockets.SocketError param0)
        {
            func.Call(self, param0);
        }
    }

    class DG_Tweening_Core_DOGetter_float_Event : LuaDelegate
    {
        public DG_Tweening_Core_DOGetter_float_Event(LuaFunction func) : base(func) { }
        public DG_Tweening_Core_DOGetter_float_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public float Call()
        {
            return func.Invoke<float>();
        }

        public float CallWithSelf()
        {
            return func.Invoke<LuaTable, float>(self);
        }
    }

    class DG_Tweening_Core_DOSetter_float_Event : LuaDelegate
    {
        public DG_Tweening_Core_DOSetter_float_Event(LuaFunction func) : base(func) { }
        public DG_Tweening_Core_DOSetter_float_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(float param0)
        {
            func.Call<float>(param0);
        }

        public void CallWithSelf(float param0)
        {
            func.Call(self, param0);
        }
    }

    class DG_Tweening_Core_DOGetter_double_Event : LuaDelegate
    {
        public DG_Tweening_Core_DOGetter_double_Event(LuaFunction func) : base(func) { }
        public DG_Tweening_Core_DOGetter_double_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public double Call()
        {
            return func.Invoke<double>();
        }

        public double CallWithSelf()
        {
            return func.Invoke<LuaTable, double>(self);
        }
    }

    class DG_Tweening_Core_DOSetter_double_Event : LuaDelegate
    {
        public DG_Tweening_Core_DOSetter_double_Event(LuaFunction func) : base(func) { }
        public DG_Tweening_Core_DOSetter_double_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(double param0)
        {
            func.Call<double>(param0);
        }

        public void CallWithSelf(double param0)
        {
            func.Call(self, param0);
        }
    }

    class DG_Tweening_Core_DOGetter_int_Event : LuaDelegate
    {
        public DG_Tweening_Core_DOGetter_int_Event(LuaFunction func) : base(func) { }
        public DG_Tweening_Core_DOGetter_int_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public int Call()
        {
            return func.Invoke<int>();
        }

        public int CallWithSelf()
        {
            return func.Invoke<LuaTable, int>(self);
        }
    }

    class DG_Tweening_Core_DOSetter_int_Event : LuaDelegate
    {
        public DG_Tweening_Core_DOSetter_int_Event(LuaFunction func) : base(func) { }
        public DG_Tweening_Core_DOSetter_int_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(int param0)
        {
            func.Call<int>(param0);
        }

        public void CallWithSelf(int param0)
        {
            func.Call(self, param0);
        }
    }

    class DG_Tweening_Core_DOGetter_uint_Event : LuaDelegate
    {
        public DG_Tweening_Core_DOGetter_uint_Event(LuaFunction func) : base(func) { }
        public DG_Tweening_Core_DOGetter_uint_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public uint Call()
        {
            return func.Invoke<uint>();
        }

        public uint CallWithSelf()
        {
            return func.Invoke<LuaTable, uint>(self);
        }
    }

    class DG_Tweening_Core_DOSetter_uint_Event : LuaDelegate
    {
        public DG_Tweening_Core_DOSetter_uint_Event(LuaFunction func) : base(func) { }
        public DG_Tweening_Core_DOSetter_uint_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(uint param0)
        {
            func.Call<uint>(param0);
        }

        public void CallWithSelf(uint param0)
        {
            func.Call(self, param0);
        }
    }

    class DG_Tweening_Core_DOGetter_long_Event : LuaDelegate
    {
        public DG_Tweening_Core_DOGetter_long_Event(LuaFunction func) : base(func) { }
        public DG_Tweening_Core_DOGetter_long_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public long Call()
        {
            return func.Invoke<long>();
        }

        public long CallWithSelf()
        {
            return func.Invoke<LuaTable, long>(self);
        }
    }

    class DG_Tweening_Core_DOSetter_long_Event : LuaDelegate
    {
        public DG_Tweening_Core_DOSetter_long_Event(LuaFunction func) : base(func) { }
        public DG_Tweening_Core_DOSetter_long_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(long param0)
        {
            func.Call<long>(param0);
        }

        public void CallWithSelf(long param0)
        {
            func.Call(self, param0);
        }
    }

    class DG_Tweening_Core_DOGetter_ulong_Event : LuaDelegate
    {
        public DG_Tweening_Core_DOGetter_ulong_Event(LuaFunction func) : base(func) { }
        public DG_Tweening_Core_DOGetter_ulong_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public ulong Call()
        {
            return func.Invoke<ulong>();
        }

        public ulong CallWithSelf()
        {
            return func.Invoke<LuaTable, ulong>(self);
        }
    }

    class DG_Tweening_Core_DOSetter_ulong_Event : LuaDelegate
    {
        public DG_Tweening_Core_DOSetter_ulong_Event(LuaFunction func) : base(func) { }
        public DG_Tweening_Core_DOSetter_ulong_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(ulong param0)
        {
            func.Call<ulong>(param0);
        }

        public void CallWithSelf(ulong param0)
        {
            func.Call(self, param0);
        }
    }

    class DG_Tweening_Core_DOGetter_string_Event : LuaDelegate
    {
        public DG_Tweening_Core_DOGetter_string_Event(LuaFunction func) : base(func) { }
        public DG_Tweening_Core_DOGetter_string_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public string Call()
        {
            return func.Invoke<string>();
        }

        public string CallWithSelf()
        {
            return func.Invoke<LuaTable, string>(self);
        }
    }

    class DG_Tweening_Core_DOSetter_string_Event : LuaDelegate
    {
        public DG_Tweening_Core_DOSetter_string_Event(LuaFunction func) : base(func) { }
        public DG_Tweening_Core_DOSetter_string_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(string param0)
        {
            func.Call<string>(param0);
        }

        public void CallWithSelf(string param0)
        {
            func.Call(self, param0);
        }
    }

    class DG_Tweening_Core_DOGetter_UnityEngine_Vector2_Event : LuaDelegate
    {
        public DG_Tweening_Core_DOGetter_UnityEngine_Vector2_Event(LuaFunction func) : base(func) { }
        public DG_Tweening_Core_DOGetter_UnityEngine_Vector2_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public UnityEngine.Vector2 Call()
        {
            return func.Invoke<UnityEngine.Vector2>();
        }

        public UnityEngine.Vector2 CallWithSelf()
        {
            return func.Invoke<LuaTable, UnityEngine.Vector2>(self);
        }
    }

    class DG_Tweening_Core_DOSetter_UnityEngine_Vector2_Event : LuaDelegate
    {
        public DG_Tweening_Core_DOSetter_UnityEngine_Vector2_Event(LuaFunction func) : base(func) { }
        public DG_Tweening_Core_DOSetter_UnityEngine_Vector2_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(UnityEngine.Vector2 param0)
        {
            func.Call<UnityEngine.Vector2>(param0);
        }

        public void CallWithSelf(UnityEngine.Vector2 param0)
        {
            func.Call(self, param0);
        }
    }

    class DG_Tweening_Core_DOGetter_UnityEngine_Vector3_Event : LuaDelegate
    {
        public DG_Tweening_Core_DOGetter_UnityEngine_Vector3_Event(LuaFunction func) : base(func) { }
        public DG_Tweening_Core_DOGetter_UnityEngine_Vector3_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public UnityEngine.Vector3 Call()
        {
            return func.Invoke<UnityEngine.Vector3>();
        }

        public UnityEngine.Vector3 CallWithSelf()
        {
            return func.Invoke<LuaTable, UnityEngine.Vector3>(self);
        }
    }

    class DG_Tweening_Core_DOSetter_UnityEngine_Vector3_Event : LuaDelegate
    {
        public DG_Tweening_Core_DOSetter_UnityEngine_Vector3_Event(LuaFunction func) : base(func) { }
        public DG_Tweening_Core_DOSetter_UnityEngine_Vector3_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(UnityEngine.Vector3 param0)
        {
            func.Call<UnityEngine.Vector3>(param0);
        }

        public void CallWithSelf(UnityEngine.Vector3 param0)
        {
            func.Call(self, param0);
        }
    }

    class DG_Tweening_Core_DOGetter_UnityEngine_Vector4_Event : LuaDelegate
    {
        public DG_Tweening_Core_DOGetter_UnityEngine_Vector4_Event(LuaFunction func) : base(func) { }
        public DG_Tweening_Core_DOGetter_UnityEngine_Vector4_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public UnityEngine.Vector4 Call()
        {
            return func.Invoke<UnityEngine.Vector4>();
        }

        public UnityEngine.Vector4 CallWithSelf()
        {
            return func.Invoke<LuaTable, UnityEngine.Vector4>(self);
        }
    }

    class DG_Tweening_Core_DOSetter_UnityEngine_Vector4_Event : LuaDelegate
    {
        public DG_Tweening_Core_DOSetter_UnityEngine_Vector4_Event(LuaFunction func) : base(func) { }
        public DG_Tweening_Core_DOSetter_UnityEngine_Vector4_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(UnityEngine.Vector4 param0)
        {
            func.Call<UnityEngine.Vector4>(param0);
        }

        public void CallWithSelf(UnityEngine.Vector4 param0)
        {
            func.Call(self, param0);
        }
    }

    class DG_Tweening_Core_DOGetter_UnityEngine_Quaternion_Event : LuaDelegate
    {
        public DG_Tweening_Core_DOGetter_UnityEngine_Quaternion_Event(LuaFunction func) : base(func) { }
        public DG_Tweening_Core_DOGetter_UnityEngine_Quaternion_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public UnityEngine.Quaternion Call()
        {
            return func.Invoke<UnityEngine.Quaternion>();
        }

        public UnityEngine.Quaternion CallWithSelf()
        {
            return func.Invoke<LuaTable, UnityEngine.Quaternion>(self);
        }
    }

    class DG_Tweening_Core_DOSetter_UnityEngine_Quaternion_Event : LuaDelegate
    {
        public DG_Tweening_Core_DOSetter_UnityEngine_Quaternion_Event(LuaFunction func) : base(func) { }
        public DG_Tweening_Core_DOSetter_UnityEngine_Quaternion_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(UnityEngine.Quaternion param0)
        {
            func.Call<UnityEngine.Quaternion>(param0);
        }

        public void CallWithSelf(UnityEngine.Quaternion param0)
        {
            func.Call(self, param0);
        }
    }

    class DG_Tweening_Core_DOGetter_UnityEngine_Color_Event : LuaDelegate
    {
        public DG_Tweening_Core_DOGetter_UnityEngine_Color_Event(LuaFunction func) : base(func) { }
        public DG_Tweening_Core_DOGetter_UnityEngine_Color_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public UnityEngine.Color Call()
        {
            return func.Invoke<UnityEngine.Color>();
        }

        public UnityEngine.Color CallWithSelf()
        {
            return func.Invoke<LuaTable, UnityEngine.Color>(self);
        }
    }

    class DG_Tweening_Core_DOSetter_UnityEngine_Color_Event : LuaDelegate
    {
        public DG_Tweening_Core_DOSetter_UnityEngine_Color_Event(LuaFunction func) : base(func) { }
        public DG_Tweening_Core_DOSetter_UnityEngine_Color_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(UnityEngine.Color param0)
        {
            func.Call<UnityEngine.Color>(param0);
        }

        public void CallWithSelf(UnityEngine.Color param0)
        {
            func.Call(self, param0);
        }
    }

    class DG_Tweening_Core_DOGetter_UnityEngine_Rect_Event : LuaDelegate
    {
        public DG_Tweening_Core_DOGetter_UnityEngine_Rect_Event(LuaFunction func) : base(func) { }
        public DG_Tweening_Core_DOGetter_UnityEngine_Rect_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public UnityEngine.Rect Call()
        {
            return func.Invoke<UnityEngine.Rect>();
        }

        public UnityEngine.Rect CallWithSelf()
        {
            return func.Invoke<LuaTable, UnityEngine.Rect>(self);
        }
    }

    class DG_Tweening_Core_DOSetter_UnityEngine_Rect_Event : LuaDelegate
    {
        public DG_Tweening_Core_DOSetter_UnityEngine_Rect_Event(LuaFunction func) : base(func) { }
        public DG_Tweening_Core_DOSetter_UnityEngine_Rect_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(UnityEngine.Rect param0)
        {
            func.Call<UnityEngine.Rect>(param0);
        }

        public void CallWithSelf(UnityEngine.Rect param0)
        {
            func.Call(self, param0);
        }
    }

    class DG_Tweening_Core_DOGetter_UnityEngine_RectOffset_Event : LuaDelegate
    {
        public DG_Tweening_Core_DOGetter_UnityEngine_RectOffset_Event(LuaFunction func) : base(func) { }
        public DG_Tweening_Core_DOGetter_UnityEngine_RectOffset_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public UnityEngine.RectOffset Call()
        {
            return func.Invoke<UnityEngine.RectOffset>();
        }

        public UnityEngine.RectOffset CallWithSelf()
        {
            return func.Invoke<LuaTable, UnityEngine.RectOffset>(self);
        }
    }

    class DG_Tweening_Core_DOSetter_UnityEngine_RectOffset_Event : LuaDelegate
    {
        public DG_Tweening_Core_DOSetter_UnityEngine_RectOffset_Event(LuaFunction func) : base(func) { }
        public DG_Tweening_Core_DOSetter_UnityEngine_RectOffset_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(UnityEngine.RectOffset param0)
        {
            func.Call<UnityEngine.RectOffset>(param0);
        }

        public void CallWithSelf(UnityEngine.RectOffset param0)
        {
            func.Call(self, param0);
        }
    }

    class DG_Tweening_TweenCallback_int_Event : LuaDelegate
    {
        public DG_Tweening_TweenCallback_int_Event(LuaFunction func) : base(func) { }
        public DG_Tweening_TweenCallback_int_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(int param0)
        {
            func.Call<int>(param0);
        }

        public void CallWithSelf(int param0)
        {
            func.Call(self, param0);
        }
    }

    class UnityEngine_Camera_CameraCallback_Event : LuaDelegate
    {
        public UnityEngine_Camera_CameraCallback_Event(LuaFunction func) : base(func) { }
        public UnityEngine_Camera_CameraCallback_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(UnityEngine.Camera param0)
        {
            func.Call<UnityEngine.Camera>(param0);
        }

        public void CallWithSelf(UnityEngine.Camera param0)
        {
            func.Call(self, param0);
        }
    }

    class UnityEngine_Application_LowMemoryCallback_Event : LuaDelegate
    {
        public UnityEngine_Application_LowMemoryCallback_Event(LuaFunction func) : base(func) { }
        public UnityEngine_Application_LowMemoryCallback_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call()
        {
            func.Call();
        }

        public void CallWithSelf()
        {
            func.Call(self);
        }
    }

    class UnityEngine_Application_AdvertisingIdentifierCallback_Event : LuaDelegate
    {
        public UnityEngine_Application_AdvertisingIdentifierCallback_Event(LuaFunction func) : base(func) { }
        public UnityEngine_Application_AdvertisingIdentifierCallback_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(string param0, bool param1, string param2)
        {
            func.Call(param0, param1, param2);
        }

        public void CallWithSelf(string param0, bool param1, string param2)
        {
            func.Call(self, param0, param1, param2);
        }
    }

    class UnityEngine_Application_LogCallback_Event : LuaDelegate
    {
        public UnityEngine_Application_LogCallback_Event(LuaFunction func) : base(func) { }
        public UnityEngine_Application_LogCallback_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(string param0, string param1, UnityEngine.LogType param2)
        {
            func.Call(param0, param1, param2);
        }

        public void CallWithSelf(string param0, string param1, UnityEngine.LogType param2)
        {
            func.Call(self, param0, param1, param2);
        }
    }

    class UnityEngine_AudioClip_PCMReaderCallback_Event : LuaDelegate
    {
        public UnityEngine_AudioClip_PCMReaderCallback_Event(LuaFunction func) : base(func) { }
        public UnityEngine_AudioClip_PCMReaderCallback_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(float[] param0)
        {
            func.Call<float[]>(param0);
        }

        public void CallWithSelf(float[] param0)
        {
            func.Call(self, param0);
        }
    }

    class UnityEngine_AudioClip_PCMSetPositionCallback_Event : LuaDelegate
    {
        public UnityEngine_AudioClip_PCMSetPositionCallback_Event(LuaFunction func) : base(func) { }
        public UnityEngine_AudioClip_PCMSetPositionCallback_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(int param0)
        {
            func.Call<int>(param0);
        }

        public void CallWithSelf(int param0)
        {
            func.Call(self, param0);
        }
    }

    class System_Action_UnityEngine_AsyncOperation_Event : LuaDelegate
    {
        public System_Action_UnityEngine_AsyncOperation_Event(LuaFunction func) : base(func) { }
        public System_Action_UnityEngine_AsyncOperation_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(UnityEngine.AsyncOperation param0)
        {
            func.Call<UnityEngine.AsyncOperation>(param0);
        }

        public void CallWithSelf(UnityEngine.AsyncOperation param0)
        {
            func.Call(self, param0);
        }
    }

    class UnityEngine_RectTransform_ReapplyDrivenProperties_Event : LuaDelegate
    {
        public UnityEngine_RectTransform_ReapplyDrivenProperties_Event(LuaFunction func) : base(func) { }
        public UnityEngine_RectTransform_ReapplyDrivenProperties_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(UnityEngine.RectTransform param0)
        {
            func.Call<UnityEngine.RectTransform>(param0);
        }

        public void CallWithSelf(UnityEngine.RectTransform param0)
        {
            func.Call(self, param0);
        }
    }

    class UnityEngine_Video_VideoPlayer_EventHandler_Event : LuaDelegate
    {
        public UnityEngine_Video_VideoPlayer_EventHandler_Event(LuaFunction func) : base(func) { }
        public UnityEngine_Video_VideoPlayer_EventHandler_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(UnityEngine.Video.VideoPlayer param0)
        {
            func.Call<UnityEngine.Video.VideoPlayer>(param0);
        }

        public void CallWithSelf(UnityEngine.Video.VideoPlayer param0)
        {
            func.Call(self, param0);
        }
    }

    class UnityEngine_Video_VideoPlayer_ErrorEventHandler_Event : LuaDelegate
    {
        public UnityEngine_Video_VideoPlayer_ErrorEventHandler_Event(LuaFunction func) : base(func) { }
        public UnityEngine_Video_VideoPlayer_ErrorEventHandler_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(UnityEngine.Video.VideoPlayer param0, string param1)
        {
            func.Call(param0, param1);
        }

        public void CallWithSelf(UnityEngine.Video.VideoPlayer param0, string param1)
        {
            func.Call(self, param0, param1);
        }
    }

    class UnityEngine_Video_VideoPlayer_TimeEventHandler_Event : LuaDelegate
    {
        public UnityEngine_Video_VideoPlayer_TimeEventHandler_Event(LuaFunction func) : base(func) { }
        public UnityEngine_Video_VideoPlayer_TimeEventHandler_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(UnityEngine.Video.VideoPlayer param0, double param1)
        {
            func.Call(param0, param1);
        }

        public void CallWithSelf(UnityEngine.Video.VideoPlayer param0, double param1)
        {
            func.Call(self, param0, param1);
        }
    }

    class UnityEngine_Video_VideoPlayer_FrameReadyEventHandler_Event : LuaDelegate
    {
        public UnityEngine_Video_VideoPlayer_FrameReadyEventHandler_Event(LuaFunction func) : base(func) { }
        public UnityEngine_Video_VideoPlayer_FrameReadyEventHandler_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(UnityEngine.Video.VideoPlayer param0, long param1)
        {
            func.Call(param0, param1);
        }

        public void CallWithSelf(UnityEngine.Video.VideoPlayer param0, long param1)
        {
            func.Call(self, param0, param1);
        }
    }

    class UnityEngine_UI_InputField_OnValidateInput_Event : LuaDelegate
    {
        public UnityEngine_UI_InputField_OnValidateInput_Event(LuaFunction func) : base(func) { }
        public UnityEngine_UI_InputField_OnValidateInput_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public char Call(string param0, int param1, char param2)
        {
            return func.Invoke<string, int, char, char>(param0, param1, param2);
        }

        public char CallWithSelf(string param0, int param1, char param2)
        {
            return func.Invoke<LuaTable, string, int, char, char>(self, param0, param1, param2);
        }
    }

    class UnityEngine_Events_UnityAction_string_Event : LuaDelegate
    {
        public UnityEngine_Events_UnityAction_string_Event(LuaFunction func) : base(func) { }
        public UnityEngine_Events_UnityAction_string_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(string param0)
        {
            func.Call<string>(param0);
        }

        public void CallWithSelf(string param0)
        {
            func.Call(self, param0);
        }
    }

    class UnityEngine_Canvas_WillRenderCanvases_Event : LuaDelegate
    {
        public UnityEngine_Canvas_WillRenderCanvases_Event(LuaFunction func) : base(func) { }
        public UnityEngine_Canvas_WillRenderCanvases_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call()
        {
            func.Call();
        }

        public void CallWithSelf()
        {
            func.Call(self);
        }
    }

    class UIController_OnOpen_Event : LuaDelegate
    {
        public UIController_OnOpen_Event(LuaFunction func) : base(func) { }
        public UIController_OnOpen_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public bool Call(object[] param0)
        {
            return func.Invoke<object[], bool>(param0);
        }

        public bool CallWithSelf(object[] param0)
        {
            return func.Invoke<LuaTable, object[], bool>(self, param0);
        }
    }

    class UIController_OnClose_Event : LuaDelegate
    {
        public UIController_OnClose_Event(LuaFunction func) : base(func) { }
        public UIController_OnClose_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public bool Call(object[] param0)
        {
            return func.Invoke<object[], bool>(param0);
        }

        public bool CallWithSelf(object[] param0)
        {
            return func.Invoke<LuaTable, object[], bool>(self, param0);
        }
    }

    class UIController_OnHide_Event : LuaDelegate
    {
        public UIController_OnHide_Event(LuaFunction func) : base(func) { }
        public UIController_OnHide_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(bool param0)
        {
            func.Call<bool>(param0);
        }

        public void CallWithSelf(bool param0)
        {
            func.Call(self, param0);
        }
    }

    class System_Action_UIEvent_Event : LuaDelegate
    {
        public System_Action_UIEvent_Event(LuaFunction func) : base(func) { }
        public System_Action_UIEvent_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(UIEvent param0)
        {
            func.Call<UIEvent>(param0);
        }

        public void CallWithSelf(UIEvent param0)
        {
            func.Call(self, param0);
        }
    }

    class UIScrollContent_OnInitialize_Event : LuaDelegate
    {
        public UIScrollContent_OnInitialize_Event(LuaFunction func) : base(func) { }
        public UIScrollContent_OnInitialize_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(UnityEngine.RectTransform[] param0)
        {
            func.Call<UnityEngine.RectTransform[]>(param0);
        }

        public void CallWithSelf(UnityEngine.RectTransform[] param0)
        {
            func.Call(self, param0);
        }
    }

    class UIScrollContent_OnItemChange_Event : LuaDelegate
    {
        public UIScrollContent_OnItemChange_Event(LuaFunction func) : base(func) { }
        public UIScrollContent_OnItemChange_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public bool Call(int param0, int param1)
        {
            return func.Invoke<int, int, bool>(param0, param1);
        }

        public bool CallWithSelf(int param0, int param1)
        {
            return func.Invoke<LuaTable, int, int, bool>(self, param0, param1);
        }
    }

    class UIScrollContent_OnRootChange_Event : LuaDelegate
    {
        public UIScrollContent_OnRootChange_Event(LuaFunction func) : base(func) { }
        public UIScrollContent_OnRootChange_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(int param0)
        {
            func.Call<int>(param0);
        }

        public void CallWithSelf(int param0)
        {
            func.Call(self, param0);
        }
    }

    class UIScrollOnCenter_OnUpdatePage_Event : LuaDelegate
    {
        public UIScrollOnCenter_OnUpdatePage_Event(LuaFunction func) : base(func) { }
        public UIScrollOnCenter_OnUpdatePage_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(int param0)
        {
            func.Call<int>(param0);
        }

        public void CallWithSelf(int param0)
        {
            func.Call(self, param0);
        }
    }

    class VelmeNix_CommandHandler_Event : LuaDelegate
    {
        public VelmeNix_CommandHandler_Event(LuaFunction func) : base(func) { }
        public VelmeNix_CommandHandler_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(double param0, double param1, Packet param2)
        {
            func.Call(param0, param1, param2);
        }

        public void CallWithSelf(double param0, double param1, Packet param2)
        {
            func.Call(self, param0, param1, param2);
        }
    }

    class System_Action_UnityEngine_Color_Event : LuaDelegate
    {
        public System_Action_UnityEngine_Color_Event(LuaFunction func) : base(func) { }
        public System_Action_UnityEngine_Color_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(UnityEngine.Color param0)
        {
            func.Call<UnityEngine.Color>(param0);
        }

        public void CallWithSelf(UnityEngine.Color param0)
        {
            func.Call(self, param0);
        }
    }

    class System_Action_UnityEngine_Vector3_Event : LuaDelegate
    {
        public System_Action_UnityEngine_Vector3_Event(LuaFunction func) : base(func) { }
        public System_Action_UnityEngine_Vector3_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(UnityEngine.Vector3 param0)
        {
            func.Call<UnityEngine.Vector3>(param0);
        }

        public void CallWithSelf(UnityEngine.Vector3 param0)
        {
            func.Call(self, param0);
        }
    }

    class CGResourceEvent_Event : LuaDelegate
    {
        public CGResourceEvent_Event(LuaFunction func) : base(func) { }
        public CGResourceEvent_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call()
        {
            func.Call();
        }

        public void CallWithSelf()
        {
            func.Call(self);
        }
    }

    class CGDataLoadCallback_Event : LuaDelegate
    {
        public CGDataLoadCallback_Event(LuaFunction func) : base(func) { }
        public CGDataLoadCallback_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(string param0, DataReader param1)
        {
            func.Call(param0, param1);
        }

        public void CallWithSelf(string param0, DataReader param1)
        {
            func.Call(self, param0, param1);
        }
    }

    class CGResourceLoadCallback_Event : LuaDelegate
    {
        public CGResourceLoadCallback_Event(LuaFunction func) : base(func) { }
        public CGResourceLoadCallback_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(string param0, UnityEngine.Object param1, object[] param2)
        {
            func.Call(param0, param1, param2);
        }

        public void CallWithSelf(string param0, UnityEngine.Object param1, object[] param2)
        {
            func.Call(self, param0, param1, param2);
        }
    }

    class System_Action_string_Event : LuaDelegate
    {
        public System_Action_string_Event(LuaFunction func) : base(func) { }
        public System_Action_string_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(string param0)
        {
            func.Call<string>(param0);
        }

        public void CallWithSelf(string param0)
        {
            func.Call(self, param0);
        }
    }

    class System_AsyncCallback_Event : LuaDelegate
    {
        public System_AsyncCallback_Event(LuaFunction func) : base(func) { }
        public System_AsyncCallback_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(System.IAsyncResult param0)
        {
            func.Call<System.IAsyncResult>(param0);
        }

        public void CallWithSelf(System.IAsyncResult param0)
        {
            func.Call(self, param0);
        }
    }

    class Man_Role_Show_FixPosCallback_Event : LuaDelegate
    {
        public Man_Role_Show_FixPosCallback_Event(LuaFunction func) : base(func) { }
        public Man_Role_Show_FixPosCallback_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(UnityEngine.Vector3 param0)
        {
            func.Call<UnityEngine.Vector3>(param0);
        }

        public void CallWithSelf(UnityEngine.Vector3 param0)
        {
            func.Call(self, param0);
        }
    }

    class DownloadTextureCallBack_Event : LuaDelegate
    {
        public DownloadTextureCallBack_Event(LuaFunction func) : base(func) { }
        public DownloadTextureCallBack_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(UnityEngine.Texture2D param0)
        {
            func.Call<UnityEngine.Texture2D>(param0);
        }

        public void CallWithSelf(UnityEngine.Texture2D param0)
        {
            func.Call(self, param0);
        }
    }

    class DownloadGameobjectTextureCallBack_Event : LuaDelegate
    {
        public DownloadGameobjectTextureCallBack_Event(LuaFunction func) : base(func) { }
        public DownloadGameobjectTextureCallBack_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(int param0, UnityEngine.GameObject param1, UnityEngine.Texture2D param2, string param3)
        {
            func.Call(param0, param1, param2, param3);
        }

        public void CallWithSelf(int param0, UnityEngine.GameObject param1, UnityEngine.Texture2D param2, string param3)
        {
            func.Call(self, param0, param1, param2, param3);
        }
    }

    class System_Action_Firebase_Messaging_FirebaseNotification_Event : LuaDelegate
    {
        public System_Action_Firebase_Messaging_FirebaseNotification_Event(LuaFunction func) : base(func) { }
        public System_Action_Firebase_Messaging_FirebaseNotification_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(Firebase.Messaging.FirebaseNotification param0)
        {
            func.Call<Firebase.Messaging.FirebaseNotification>(param0);
        }

        public void CallWithSelf(Firebase.Messaging.FirebaseNotification param0)
        {
            func.Call(self, param0);
        }
    }

    class System_Action_com_adjust_sdk_AdjustAttribution_Event : LuaDelegate
    {
        public System_Action_com_adjust_sdk_AdjustAttribution_Event(LuaFunction func) : base(func) { }
        public System_Action_com_adjust_sdk_AdjustAttribution_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(com.adjust.sdk.AdjustAttribution param0)
        {
            func.Call<com.adjust.sdk.AdjustAttribution>(param0);
        }

        public void CallWithSelf(com.adjust.sdk.AdjustAttribution param0)
        {
            func.Call(self, param0);
        }
    }

    class System_Action_com_adjust_sdk_AdjustEventSuccess_Event : LuaDelegate
    {
        public System_Action_com_adjust_sdk_AdjustEventSuccess_Event(LuaFunction func) : base(func) { }
        public System_Action_com_adjust_sdk_AdjustEventSuccess_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(com.adjust.sdk.AdjustEventSuccess param0)
        {
            func.Call<com.adjust.sdk.AdjustEventSuccess>(param0);
        }

        public void CallWithSelf(com.adjust.sdk.AdjustEventSuccess param0)
        {
            func.Call(self, param0);
        }
    }

    class System_Action_com_adjust_sdk_AdjustEventFailure_Event : LuaDelegate
    {
        public System_Action_com_adjust_sdk_AdjustEventFailure_Event(LuaFunction func) : base(func) { }
        public System_Action_com_adjust_sdk_AdjustEventFailure_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(com.adjust.sdk.AdjustEventFailure param0)
        {
            func.Call<com.adjust.sdk.AdjustEventFailure>(param0);
        }

        public void CallWithSelf(com.adjust.sdk.AdjustEventFailure param0)
        {
            func.Call(self, param0);
        }
    }

    class System_Action_com_adjust_sdk_AdjustSessionSuccess_Event : LuaDelegate
    {
        public System_Action_com_adjust_sdk_AdjustSessionSuccess_Event(LuaFunction func) : base(func) { }
        public System_Action_com_adjust_sdk_AdjustSessionSuccess_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(com.adjust.sdk.AdjustSessionSuccess param0)
        {
            func.Call<com.adjust.sdk.AdjustSessionSuccess>(param0);
        }

        public void CallWithSelf(com.adjust.sdk.AdjustSessionSuccess param0)
        {
            func.Call(self, param0);
        }
    }

    class System_Action_com_adjust_sdk_AdjustSessionFailure_Event : LuaDelegate
    {
        public System_Action_com_adjust_sdk_AdjustSessionFailure_Event(LuaFunction func) : base(func) { }
        public System_Action_com_adjust_sdk_AdjustSessionFailure_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(com.adjust.sdk.AdjustSessionFailure param0)
        {
            func.Call<com.adjust.sdk.AdjustSessionFailure>(param0);
        }

        public void CallWithSelf(com.adjust.sdk.AdjustSessionFailure param0)
        {
            func.Call(self, param0);
        }
    }

    class UnityEngine_Font_FontTextureRebuildCallback_Event : LuaDelegate
    {
        public UnityEngine_Font_FontTextureRebuildCallback_Event(LuaFunction func) : base(func) { }
        public UnityEngine_Font_FontTextureRebuildCallback_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call()
        {
            func.Call();
        }

        public void CallWithSelf()
        {
            func.Call(self);
        }
    }

    class System_Action_UnityEngine_Font_Event : LuaDelegate
    {
        public System_Action_UnityEngine_Font_Event(LuaFunction func) : base(func) { }
        public System_Action_UnityEngine_Font_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(UnityEngine.Font param0)
        {
            func.Call<UnityEngine.Font>(param0);
        }

        public void CallWithSelf(UnityEngine.Font param0)
        {
            func.Call(self, param0);
        }
    }

    public System.Action System_Action(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            System.Action fn = delegate()
            {
                return;
            };
            return fn;
        }

        if (!flag)
        {
            System_Action_Event target = new System_Action_Event(func);
            System.Action d = target.Call;
            target.method = d.Method;
            return d;
        }
        else
        {
            System_Action_Event target = new System_Action_Event(func, self);
            System.Action d = target.CallWithSelf;
            target.method = d.Method;
            return d;
        }
    }

    bool Check_System_Action(IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(System.Action), L, pos);
    }

    void Push_System_Action(IntPtr L, System.Action o)
    {
        ToLua.Push(L, o);
    }

    public UnityEngine.Events.UnityAction UnityEngine_Events_UnityAction(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            UnityEngine.Events.UnityAction fn = delegate()
            {
                return;
            };
            return fn;
        }

        if (!flag)
        {
            UnityEngine_Events_UnityAction_Event target = new UnityEngine_Events_UnityAction_Event(func);
            UnityEngine.Events.UnityAction d = target.Call;
            target.method = d.Method;
            return d;
        }
        else
        {
            UnityEngine_Events_UnityAction_Event target = new UnityEngine_Events_UnityAction_Event(func, self);
            UnityEngine.Events.UnityAction d = target.CallWithSelf;
            target.method = d.Method;
            return d;
        }
    }

    bool Check_UnityEngine_Events_UnityAction(IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(UnityEngine.Events.UnityAction), L, pos);
    }

    void Push_UnityEngine_Events_UnityAction(IntPtr L, UnityEngine.Events.UnityAction o)
    {
        ToLua.Push(L, o);
    }

    public System.Predicate<int> System_Predicate_int(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            System.Predicate<int> fn = delegate(int param0)
            {
                return default(bool);
            };
            return fn;
        }

        if (!flag)
        {
            System_Predicate_int_Event target = new System_Predicate_int_Event(func);
            System.Predicate<int> d = target.Call;
            target.method = d.Method;
            return d;
        }
        else
        {
            System_Predicate_int_Event target = new System_Predicate_int_Event(func, self);
            System.Predicate<int> d = target.CallWithSelf;
            target.method = d.Method;
            return d;
        }
    }

    bool Check_System_Predicate_int(IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(System.Predicate<int>), L, pos);
    }

    void Push_System_Predicate_int(IntPtr L, System.Predicate<int> o)
    {
        ToLua.Push(L, o);
    }

    public System.Action<int> System_Action_int(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            System.Action<int> fn = delegate(int param0)
            {
                return;
            };
            return fn;
        }

        if (!flag)
        {
            System_Action_int_Event target = new System_Action_int_Event(func);
            System.Action<int> d = target.Call;
            target.method = d.Method;
            return d;
        }
        else
        {
            System_Action_int_Event target = new System_Action_int_Event(func, self);
            System.Action<int> d = target.CallWithSelf;
            target.method = d.Method;
            return d;
        }
    }

    bool Check_System_Action_int(IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(System.Action<int>), L, pos);
    }

    void Push_System_Action_int(IntPtr L, System.Action<int> o)
    {
        ToLua.Push(L, o);
    }

    public System.Comparison<int> System_Comparison_int(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            System.Comparison<int> fn = delegate(int param0, int param1)
            {
                return default(int);
            };
            return fn;
        }

        if (!flag)
        {
            System_Comparison_int_Event target = new System_Comparison_int_Event(func);
            System.Comparison<int> d = target.Call;
            target.method = d.Method;
            return d;
        }
        else
        {
            System_Comparison_int_Event target = new System_Comparison_int_Event(func, self);
            System.Comparison<int> d = target.CallWithSelf;
            target.method = d.Method;
            return d;
        }
    }

    bool Check_System_Comparison_int(IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(System.Comparison<int>), L, pos);
    }

    void Push_System_Comparison_int(IntPtr L, System.Comparison<int> o)
    {
        ToLua.Push(L, o);
    }

    public DG.Tweening.TweenCallback DG_Tweening_TweenCallback(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            DG.Tweening.TweenCallback fn = delegate()
            {
                return;
            };
            return fn;
        }

        if (!flag)
        {
            DG_Tweening_TweenCallback_Event target = new DG_Tweening_TweenCallback_Event(func);
            DG.Tweening.TweenCallback d = target.Call;
            target.method = d.Method;
            return d;
        }
        else
        {
            DG_Tweening_TweenCallback_Event target = new DG_Tweening_TweenCallback_Event(func, self);
            DG.Tweening.TweenCallback d = target.CallWithSelf;
            target.method = d.Method;
            return d;
        }
    }

    bool Check_DG_Tweening_TweenCallback(IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(DG.Tweening.TweenCallback), L, pos);
    }

    void Push_DG_Tweening_TweenCallback(IntPtr L, DG.Tweening.TweenCallback o)
    {
        ToLua.Push(L, o);
    }

    public System.Action<System.Net.Sockets.SocketError> System_Action_System_Net_Sockets_SocketError(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            System.Action<System.Net.Sockets.SocketError> fn = delegate(System.Net.Sockets.SocketError param0)
            {
                return;
            };
            return fn;
        }

        if (!flag)
        {
            System_Action_System_Net_Sockets_SocketError_Event target = new System_Action_System_Net_Sockets_SocketError_Event(func);
            System.Action<System.Net.Sockets.SocketError> d = target.Call;
            target.method = d.Method;
            return d;
        }
        else
        {
            System_Action_System_Net_Sockets_SocketError_Event target = new System_Action_System_Net_Sockets_SocketError_Event(func, self);
            System.Action<System.Net.Sockets.SocketError> d = target.CallWithSelf;
            target.method = d.Method;
            return d;
        }
    }

    bool Check_System_Action_System_Net_Sockets_SocketError(IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(System.Action<System.Net.Sockets.SocketError>), L, pos);
    }

    void Push_System_Action_System_Net_Sockets_SocketError(IntPtr L, System.Action<System.Net.Sockets.SocketError> o)
    {
        ToLua.Push(L, o);
    }

    public DG.Tweening.Core.DOGetter<float> DG_Tweening_Core_DOGetter_float(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            DG.Tweening.Core.DOGetter<float> fn = delegate()
            {
                return default(float);
            };
            return fn;
        }

        if (!flag)
        {
            DG_Tweening_Core_DOGetter_float_Event target = new DG_Tweening_Core_DOGetter_float_Event(func);
            DG.Tweening.Core.DOGetter<float> d = target.Call;
            target.method = d.Method;
            return d;
        }
        else
        {
            DG_Tweening_Core_DOGetter_float_Event target = new DG_Tweening_Core_DOGetter_float_Event(func, self);
            DG.Tweening.Core.DOGetter<float> d = target.CallWithSelf;
            target.method = d.Method;
            return d;
        }
    }

    bool Check_DG_Tweening_Core_DOGetter_float(IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOGetter<float>), L, pos);
    }

    void Push_DG_Tweening_Core_DOGetter_float(IntPtr L, DG.Tweening.Core.DOGetter<float> o)
    {
        ToLua.Push(L, o);
    }

    public DG.Tweening.Core.DOSetter<float> DG_Tweening_Core_DOSetter_float(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            DG.Tweening.Core.DOSetter<float> fn = delegate(float param0)
            {
                return;
            };
            return fn;
        }

        if (!flag)
        {
            DG_Tweening_Core_DOSetter_float_Event target = new DG_Tweening_Core_DOSetter_float_Event(func);
            DG.Tweening.Core.DOSetter<float> d = target.Call;
            target.method = d.Method;
            return d;
        }
        else
        {
            DG_Tweening_Core_DOSetter_float_Event target = new DG_Tweening_Core_DOSetter_float_Event(func, self);
            DG.Tweening.Core.DOSetter<float> d = target.CallWithSelf;
            target.method = d.Method;
            return d;
        }
    }

    bool Check_DG_Tweening_Core_DOSetter_float(IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOSetter<float>), L, pos);
    }

    void Push_DG_Tweening_Core_DOSetter_float(IntPtr L, DG.Tweening.Core.DOSetter<float> o)
    {
        ToLua.Push(L, o);
    }

    public DG.Tweening.Core.DOGetter<double> DG_Tweening_Core_DOGetter_double(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            DG.Tweening.Core.DOGetter<double> fn = delegate()
            {
                return default(double);
            };
            return fn;
        }

        if (!flag)
        {
            DG_Tweening_Core_DOGetter_double_Event target = new DG_Tweening_Core_DOGetter_double_Event(func);
            DG.Tweening.Core.DOGetter<double> d = target.Call;
            target.method = d.Method;
            return d;
        }
        else
        {
            DG_Tweening_Core_DOGetter_double_Event target = new DG_Tweening_Core_DOGetter_double_Event(func, self);
            DG.Tweening.Core.DOGetter<double> d = target.CallWithSelf;
            target.method = d.Method;
            return d;
        }
    }

    bool Check_DG_Tweening_Core_DOGetter_double(IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOGetter<double>), L, pos);
    }

    void Push_DG_Tweening_Core_DOGetter_double(IntPtr L, DG.Tweening.Core.DOGetter<double> o)
    {
        ToLua.Push(L, o);
    }

    public DG.Tweening.Core.DOSetter<double> DG_Tweening_Core_DOSetter_double(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            DG.Tweening.Core.DOSetter<double> fn = delegate(double param0)
            {
                return;
            };
            return fn;
        }

        if (!flag)
        {
            DG_Tweening_Core_DOSetter_double_Event target = new DG_Tweening_Core_DOSetter_double_Event(func);
            DG.Tweening.Core.DOSetter<double> d = target.Call;
            target.method = d.Method;
            return d;
        }
        else
        {
            DG_Tweening_Core_DOSetter_double_Event target = new DG_Tweening_Core_DOSetter_double_Event(func, self);
            DG.Tweening.Core.DOSetter<double> d = target.CallWithSelf;
            target.method = d.Method;
            return d;
        }
    }

    bool Check_DG_Tweening_Core_DOSetter_double(IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOSetter<double>), L, pos);
    }

    void Push_DG_Tweening_Core_DOSetter_double(IntPtr L, DG.Tweening.Core.DOSetter<double> o)
    {
        ToLua.Push(L, o);
    }

    public DG.Tweening.Core.DOGetter<int> DG_Tweening_Core_DOGetter_int(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            DG.Tweening.Core.DOGetter<int> fn = delegate()
            {
                return default(int);
            };
            return fn;
        }

        if (!flag)
        {
            DG_Tweening_Core_DOGetter_int_Event target = new DG_Tweening_Core_DOGetter_int_Event(func);
            DG.Tweening.Core.DOGetter<int> d = target.Call;
            target.method = d.Method;
            return d;
        }
        else
        {
            DG_Tweening_Core_DOGetter_int_Event target = new DG_Tweening_Core_DOGetter_int_Event(func, self);
            DG.Tweening.Core.DOGetter<int> d = target.CallWithSelf;
            target.method = d.Method;
            return d;
        }
    }

    bool Check_DG_Tweening_Core_DOGetter_int(IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOGetter<int>), L, pos);
    }

    void Push_DG_Tweening_Core_DOGetter_int(IntPtr L, DG.Tweening.Core.DOGetter<int> o)
    {
        ToLua.Push(L, o);
    }

    public DG.Tweening.Core.DOSetter<int> DG_Tweening_Core_DOSetter_int(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            DG.Tweening.Core.DOSetter<int> fn = delegate(int param0)
            {
                return;
            };
            return fn;
        }

        if (!flag)
        {
            DG_Tweening_Core_DOSetter_int_Event target = new DG_Tweening_Core_DOSetter_int_Event(func);
            DG.Tweening.Core.DOSetter<int> d = target.Call;
            target.method = d.Method;
            return d;
        }
        else
        {
            DG_Tweening_Core_DOSetter_int_Event target = new DG_Tweening_Core_DOSetter_int_Event(func, self);
            DG.Tweening.Core.DOSetter<int> d = target.CallWithSelf;
            target.method = d.Method;
            return d;
        }
    }

    bool Check_DG_Tweening_Core_DOSetter_int(IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOSetter<int>), L, pos);
    }

    void Push_DG_Tweening_Core_DOSetter_int(IntPtr L, DG.Tweening.Core.DOSetter<int> o)
    {
        ToLua.Push(L, o);
    }

    public DG.Tweening.Core.DOGetter<uint> DG_Tweening_Core_DOGetter_uint(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            DG.Tweening.Core.DOGetter<uint> fn = delegate()
            {
                return default(uint);
            };
            return fn;
        }

        if (!flag)
        {
            DG_Tweening_Core_DOGetter_uint_Event target = new DG_Tweening_Core_DOGetter_uint_Event(func);
            DG.Tweening.Core.DOGetter<uint> d = target.Call;
            target.method = d.Method;
            return d;
        }
        else
        {
            DG_Tweening_Core_DOGetter_uint_Event target = new DG_Tweening_Core_DOGetter_uint_Event(func, self);
            DG.Tweening.Core.DOGetter<uint> d = target.CallWithSelf;
            target.method = d.Method;
            return d;
        }
    }

    bool Check_DG_Tweening_Core_DOGetter_uint(IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOGetter<uint>), L, pos);
    }

    void Push_DG_Tweening_Core_DOGetter_uint(IntPtr L, DG.Tweening.Core.DOGetter<uint> o)
    {
        ToLua.Push(L, o);
    }

    public DG.Tweening.Core.DOSetter<uint> DG_Tweening_Core_DOSetter_uint(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            DG.Tweening.Core.DOSetter<uint> fn = delegate(uint param0)
            {
                return;
            };
            return fn;
        }

        if (!flag)
        {
            DG_Tweening_Core_DOSetter_uint_Event target = new DG_Tweening_Core_DOSetter_uint_Event(func);
            DG.Tweening.Core.DOSetter<uint> d = target.Call;
            target.method = d.Method;
            return d;
        }
        else
        {
            DG_Tweening_Core_DOSetter_uint_Event target = new DG_Tweening_Core_DOSetter_uint_Event(func, self);
            DG.Tweening.Core.DOSetter<uint> d = target.CallWithSelf;
            target.method = d.Method;
            return d;
        }
    }

    bool Check_DG_Tweening_Core_DOSetter_uint(IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOSetter<uint>), L, pos);
    }

    void Push_DG_Tweening_Core_DOSetter_uint(IntPtr L, DG.Tweening.Core.DOSetter<uint> o)
    {
        ToLua.Push(L, o);
    }

    public DG.Tweening.Core.DOGetter<long> DG_Tweening_Core_DOGetter_long(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            DG.Tweening.Core.DOGetter<long> fn = delegate()
            {
                return default(long);
            };
            return fn;
        }

        if (!flag)
        {
            DG_Tweening_Core_DOGetter_long_Event target = new DG_Tweening_Core_DOGetter_long_Event(func);
            DG.Tweening.Core.DOGetter<long> d = target.Call;
            target.method = d.Method;
            return d;
        }
        else
        {
            DG_Tweening_Core_DOGetter_long_Event target = new DG_Tweening_Core_DOGetter_long_Event(func, self);
            DG.Tweening.Core.DOGetter<long> d = target.CallWithSelf;
            target.method = d.Method;
            return d;
        }
    }

    bool Check_DG_Tweening_Core_DOGetter_long(IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOGetter<long>), L, pos);
    }

    void Push_DG_Tweening_Core_DOGetter_long(IntPtr L, DG.Tweening.Core.DOGetter<long> o)
    {
        ToLua.Push(L, o);
    }

    public DG.Tweening.Core.DOSetter<long> DG_Tweening_Core_DOSetter_long(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            DG.Tweening.Core.DOSetter<long> fn = delegate(long param0)
            {
                return;
            };
            return fn;
        }

        if (!flag)
        {
            DG_Tweening_Core_DOSetter_long_Event target = new DG_Tweening_Core_DOSetter_long_Event(func);
            DG.Tweening.Core.DOSetter<long> d = target.Call;
            target.method = d.Method;
            return d;
        }
        else
        {
            DG_Tweening_Core_DOSetter_long_Event target = new DG_Tweening_Core_DOSetter_long_Event(func, self);
            DG.Tweening.Core.DOSetter<long> d = target.CallWithSelf;
            target.method = d.Method;
            return d;
        }
    }

    bool Check_DG_Tweening_Core_DOSetter_long(IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOSetter<long>), L, pos);
    }

    void Push_DG_Tweening_Core_DOSetter_long(IntPtr L, DG.Tweening.Core.DOSetter<long> o)
    {
        ToLua.Push(L, o);
    }

    public DG.Tweening.Core.DOGetter<ulong> DG_Tweening_Core_DOGetter_ulong(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            DG.Tweening.Core.DOGetter<ulong> fn = delegate()
            {
                return default(ulong);
            };
            return fn;
        }

        if (!flag)
        {
            DG_Tweening_Core_DOGetter_ulong_Event target = new DG_Tweening_Core_DOGetter_ulong_Event(func);
            DG.Tweening.Core.DOGetter<ulong> d = target.Call;
            target.method = d.Method;
            return d;
        }
        else
        {
            DG_Tweening_Core_DOGetter_ulong_Event target = new DG_Tweening_Core_DOGetter_ulong_Event(func, self);
            DG.Tweening.Core.DOGetter<ulong> d = target.CallWithSelf;
            target.method = d.Method;
            return d;
        }
    }

    bool Check_DG_Tweening_Core_DOGetter_ulong(IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOGetter<ulong>), L, pos);
    }

    void Push_DG_Tweening_Core_DOGetter_ulong(IntPtr L, DG.Tweening.Core.DOGetter<ulong> o)
    {
        ToLua.Push(L, o);
    }

    public System.Action<com.adjust.sdk.AdjustEventFailure> System_Action_com_adjust_sdk_AdjustEventFailure(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            System.Action<com.adjust.sdk.AdjustEventFailure> fn = delegate(com.adjust.sdk.AdjustEventFailure param0)
            {
                return;
            };
            return fn;
        }

        if (!flag)
        {
            System_Action_com_adjust_sdk_AdjustEventFailure_Event target = new System_Action_com_adjust_sdk_AdjustEventFailure_Event(func);
            System.Action<com.adjust.sdk.AdjustEventFailure> d = target.Call;
            target.method = d.Method;
            return d;
        }
        else
        {
            System_Action_com_adjust_sdk_AdjustEventFailure_Event target = new System_Action_com_adjust_sdk_AdjustEventFailure_Event(func, self);
            System.Action<com.adjust.sdk.AdjustEventFailure> d = target.CallWithSelf;
            target.method = d.Method;
            return d;
        }
    }

    bool Check_System_Action_com_adjust_sdk_AdjustEventFailure(IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(System.Action<com.adjust.sdk.AdjustEventFailure>), L, pos);
    }

    void Push_System_Action_com_adjust_sdk_AdjustEventFailure(IntPtr L, System.Action<com.adjust.sdk.AdjustEventFailure> o)
    {
        ToLua.Push(L, o);
    }

    public System.Action<com.adjust.sdk.AdjustSessionSuccess> System_Action_com_adjust_sdk_AdjustSessionSuccess(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            System.Action<com.adjust.sdk.AdjustSessionSuccess> fn = delegate(com.adjust.sdk.AdjustSessionSuccess param0)
            {
                return;
            };
            return fn;
        }

        if (!flag)
        {
            System_Action_com_adjust_sdk_AdjustSessionSuccess_Event target = new System_Action_com_adjust_sdk_AdjustSessionSuccess_Event(func);
            System.Action<com.adjust.sdk.AdjustSessionSuccess> d = target.Call;
            target.method = d.Method;
            return d;
        }
        else
        {
            System_Action_com_adjust_sdk_AdjustSessionSuccess_Event target = new System_Action_com_adjust_sdk_AdjustSessionSuccess_Event(func, self);
            System.Action<com.adjust.sdk.AdjustSessionSuccess> d = target.CallWithSelf;
            target.method = d.Method;
            return d;
        }
    }

    bool Check_System_Action_com_adjust_sdk_AdjustSessionSuccess(IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(System.Action<com.adjust.sdk.AdjustSessionSuccess>), L, pos);
    }

    void Push_System_Action_com_adjust_sdk_AdjustSessionSuccess(IntPtr L, System.Action<com.adjust.sdk.AdjustSessionSuccess> o)
    {
        ToLua.Push(L, o);
    }

    public System.Action<com.adjust.sdk.AdjustSessionFailure> System_Action_com_adjust_sdk_AdjustSessionFailure(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            System.Action<com.adjust.sdk.AdjustSessionFailure> fn = delegate(com.adjust.sdk.AdjustSessionFailure param0)
            {
                return;
            };
            return fn;
        }

        if (!flag)
        {
            System_Action_com_adjust_sdk_AdjustSessionFailure_Event target = new System_Action_com_adjust_sdk_AdjustSessionFailure_Event(func);
            System.Action<com.adjust.sdk.AdjustSessionFailure> d = target.Call;
            target.method = d.Method;
            return d;
        }
        else
        {
            System_Action_com_adjust_sdk_AdjustSessionFailure_Event target = new System_Action_com_adjust_sdk_AdjustSessionFailure_Event(func, self);
            System.Action<com.adjust.sdk.AdjustSessionFailure> d = target.CallWithSelf;
            target.method = d.Method;
            return d;
        }
    }

    bool Check_System_Action_com_adjust_sdk_AdjustSessionFailure(IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(System.Action<com.adjust.sdk.AdjustSessionFailure>), L, pos);
    }

    void Push_System_Action_com_adjust_sdk_AdjustSessionFailure(IntPtr L, System.Action<com.adjust.sdk.AdjustSessionFailure> o)
    {
        ToLua.Push(L, o);
    }

    public UnityEngine.Font.FontTextureRebuildCallback UnityEngine_Font_FontTextureRebuildCallback(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            UnityEngine.Font.FontTextureRebuildCallback fn = delegate()
            {
                return;
            };
            return fn;
        }

        if (!flag)
        {
            UnityEngine_Font_FontTextureRebuildCallback_Event target = new UnityEngine_Font_FontTextureRebuildCallback_Event(func);
            UnityEngine.Font.FontTextureRebuildCallback d = target.Call;
            target.method = d.Method;
            return d;
        }
        else
        {
            UnityEngine_Font_FontTextureRebuildCallback_Event target = new UnityEngine_Font_FontTextureRebuildCallback_Event(func, self);
            UnityEngine.Font.FontTextureRebuildCallback d = target.CallWithSelf;
            target.method = d.Method;
            return d;
        }
    }

    bool Check_UnityEngine_Font_FontTextureRebuildCallback(IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(UnityEngine.Font.FontTextureRebuildCallback), L, pos);
    }

    void Push_UnityEngine_Font_FontTextureRebuildCallback(IntPtr L, UnityEngine.Font.FontTextureRebuildCallback o)
    {
        ToLua.Push(L, o);
    }

    public System.Action<UnityEngine.Font> System_Action_UnityEngine_Font(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            System.Action<UnityEngine.Font> fn = delegate(UnityEngine.Font param0)
            {
                return;
            };
            return fn;
        }

        if (!flag)
        {
            System_Action_UnityEngine_Font_Event target = new System_Action_UnityEngine_Font_Event(func);
            System.Action<UnityEngine.Font> d = target.Call;
            target.method = d.Method;
            return d;
        }
        else
        {
            System_Action_UnityEngine_Font_Event target = new System_Action_UnityEngine_Font_Event(func, self);
            System.Action<UnityEngine.Font> d = target.CallWithSelf;
            target.method = d.Method;
            return d;
        }
    }

    bool Check_System_Action_UnityEngine_Font(IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(System.Action<UnityEngine.Font>), L, pos);
    }

    void Push_System_Action_UnityEngine_Font(IntPtr L, System.Action<UnityEngine.Font> o)
    {
        ToLua.Push(L, o);
    }

}
