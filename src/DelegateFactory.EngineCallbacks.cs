/*
 * Turns Lua functions into typed .NET delegates for a set of tweening, engine, audio, video, UI
 * and controller callback types. It also gives the binding layer a check routine and a push
 * routine for each of those types. Every factory method takes the same three-way path: a null
 * function yields an inert delegate of the right signature; a true flag wraps the function
 * together with a Lua table in a per-type _Event object bound through CallWithSelf; a false flag
 * wraps the function alone, bound through Call. Before returning, the wrapper receives the
 * MethodInfo of the delegate just built, so the wrapper must be constructed before the delegate
 * and updated after it. None of the methods read or write fields of the factory itself.
 */
using System;
using UnityEngine.Events;

public partial class DelegateFactory
{

    /// <summary>
    /// Builds a DOSetter&lt;RectOffset&gt; that hands each RectOffset value to the Lua side, with
    /// flag choosing whether self goes along with func. Every branch returns a non-null delegate,
    /// so callers can invoke or subscribe the result without checking for null.
    /// </summary>
    public DG.Tweening.Core.DOSetter<UnityEngine.RectOffset> DG_Tweening_Core_DOSetter_UnityEngine_RectOffset(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag)
    {
        // A null func is not treated as an error. The result is a setter that accepts the value
        // and discards it, so invoking it never reaches Lua.
        if (func == null)
        {
            DG.Tweening.Core.DOSetter<UnityEngine.RectOffset> dele = (UnityEngine.RectOffset param0) =>
            {

            };

            return dele;
        }

        // When flag is true, the table in self is stored in the wrapper next to func and the
        // delegate is bound to CallWithSelf. When flag is false, self is never read, even if it is
        // not null.
        if (flag)
        {
            DG_Tweening_Core_DOSetter_UnityEngine_RectOffset_Event target = new DG_Tweening_Core_DOSetter_UnityEngine_RectOffset_Event(func, self);
            DG.Tweening.Core.DOSetter<UnityEngine.RectOffset> dele = new DG.Tweening.Core.DOSetter<UnityEngine.RectOffset>(target.CallWithSelf);
            // dele.Method is the MethodInfo of CallWithSelf on this wrapper type. It can only be
            // written back after the delegate exists, and the delegate can only exist once the
            // wrapper has been constructed to bind to.
            target.method = dele.Method;

            // Each call builds a fresh wrapper, so two calls with the same func return delegates
            // that do not compare equal, because delegate equality also compares the target
            // instance.
            return dele;
        }
        else
        {
            // The single-argument constructor is used here, so the wrapper holds no table and the
            // delegate is bound to Call instead of CallWithSelf.
            DG_Tweening_Core_DOSetter_UnityEngine_RectOffset_Event target = new DG_Tweening_Core_DOSetter_UnityEngine_RectOffset_Event(func);
            DG.Tweening.Core.DOSetter<UnityEngine.RectOffset> dele = new DG.Tweening.Core.DOSetter<UnityEngine.RectOffset>(target.Call);
            target.method = dele.Method;

            return dele;
        }
    }

    /// <summary>
    /// Reports whether the Lua value at stack index pos in state L can serve as a
    /// DOSetter&lt;RectOffset&gt;. The answer comes wholly from TypeChecker.CheckDelegateType for
    /// that exact closed generic type.
    /// </summary>
    bool Check_DG_Tweening_Core_DOSetter_UnityEngine_RectOffset(IntPtr L, int pos)
    {
        return LuaInterface.TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOSetter<UnityEngine.RectOffset>), L, pos);
    }

    /// <summary>
    /// Puts o on the Lua stack of L through ToLua.Push. Any handling of a null o is left to that
    /// call.
    /// </summary>
    void Push_DG_Tweening_Core_DOSetter_UnityEngine_RectOffset(IntPtr L, DG.Tweening.Core.DOSetter<UnityEngine.RectOffset> o)
    {
        LuaInterface.ToLua.Push(L, o);
    }

    /// <summary>
    /// Wraps func as a TweenCallback&lt;int&gt; using the same three branches. Only the delegate
    /// type and the wrapper class differ from the setter above.
    /// </summary>
    public DG.Tweening.TweenCallback<int> DG_Tweening_TweenCallback_int(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag)
    {
        // With no function, the callback ignores its int argument. For example, invoking it with 5
        // returns immediately and has no effect.
        if (func == null)
        {
            DG.Tweening.TweenCallback<int> dele = (int param0) =>
            {

            };

            return dele;
        }

        // When flag is true, self is kept for CallWithSelf. Otherwise only func is captured.
        if (flag)
        {
            DG_Tweening_TweenCallback_int_Event target = new DG_Tweening_TweenCallback_int_Event(func, self);
            DG.Tweening.TweenCallback<int> dele = new DG.Tweening.TweenCallback<int>(target.CallWithSelf);
            target.method = dele.Method;

            return dele;
        }
        else
        {
            DG_Tweening_TweenCallback_int_Event target = new DG_Tweening_TweenCallback_int_Event(func);
            DG.Tweening.TweenCallback<int> dele = new DG.Tweening.TweenCallback<int>(target.Call);
            target.method = dele.Method;

            return dele;
        }
    }

    /// <summary>
    /// Asks the type checker whether the value at pos fits TweenCallback&lt;int&gt;. The generic
    /// argument is part of the checked type, so a callback of another closed type is judged
    /// separately.
    /// </summary>
    bool Check_DG_Tweening_TweenCallback_int(IntPtr L, int pos)
    {
        return LuaInterface.TypeChecker.CheckDelegateType(typeof(DG.Tweening.TweenCallback<int>), L, pos);
    }

    /// <summary>
    /// Pushes the int callback onto the Lua stack of L unchanged.
    /// </summary>
    void Push_DG_Tweening_TweenCallback_int(IntPtr L, DG.Tweening.TweenCallback<int> o)
    {
        LuaInterface.ToLua.Push(L, o);
    }

    /// <summary>
    /// Produces a Camera.CameraCallback, which takes a single Camera. The null-func case receives
    /// the camera and does nothing with it.
    /// </summary>
    public UnityEngine.Camera.CameraCallback UnityEngine_Camera_CameraCallback(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag)
    {
        if (func == null)
        {
            UnityEngine.Camera.CameraCallback dele = (UnityEngine.Camera param0) =>
            {

            };

            return dele;
        }

        // The flag picks CallWithSelf with self stored alongside func, or Call with func alone.
        // The same rule applies in every factory in this class.
        if (flag)
        {
            UnityEngine_Camera_CameraCallback_Event target = new UnityEngine_Camera_CameraCallback_Event(func, self);
            UnityEngine.Camera.CameraCallback dele = new UnityEngine.Camera.CameraCallback(target.CallWithSelf);
            target.method = dele.Method;

            return dele;
        }
        else
        {
            UnityEngine_Camera_CameraCallback_Event target = new UnityEngine_Camera_CameraCallback_Event(func);
            UnityEngine.Camera.CameraCallback dele = new UnityEngine.Camera.CameraCallback(target.Call);
            target.method = dele.Method;

            return dele;
        }
    }

    /// <summary>
    /// Checks the value at pos against Camera.CameraCallback.
    /// </summary>
    bool Check_UnityEngine_Camera_CameraCallback(IntPtr L, int pos)
    {
        return LuaInterface.TypeChecker.CheckDelegateType(typeof(UnityEngine.Camera.CameraCallback), L, pos);
    }

    /// <summary>
    /// Pushes a CameraCallback onto the Lua stack of L.
    /// </summary>
    void Push_UnityEngine_Camera_CameraCallback(IntPtr L, UnityEngine.Camera.CameraCallback o)
    {
        LuaInterface.ToLua.Push(L, o);
    }

    /// <summary>
    /// LowMemoryCallback takes no arguments, so the fallback for a null func is a parameterless
    /// lambda with an empty body.
    /// </summary>
    public UnityEngine.Application.LowMemoryCallback UnityEngine_Application_LowMemoryCallback(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag)
    {
        if (func == null)
        {
            UnityEngine.Application.LowMemoryCallback dele = () =>
            {

            };

            return dele;
        }

        if (flag)
        {
            // Apart from the parameterless signature, the wrapper here is built and linked to its
            // delegate exactly as in the other factories.
            UnityEngine_Application_LowMemoryCallback_Event target = new UnityEngine_Application_LowMemoryCallback_Event(func, self);
            UnityEngine.Application.LowMemoryCallback dele = new UnityEngine.Application.LowMemoryCallback(target.CallWithSelf);
            target.method = dele.Method;

            return dele;
        }
        else
        {
            UnityEngine_Application_LowMemoryCallback_Event target = new UnityEngine_Application_LowMemoryCallback_Event(func);
            UnityEngine.Application.LowMemoryCallback dele = new UnityEngine.Application.LowMemoryCallback(target.Call);
            target.method = dele.Method;

            return dele;
        }
    }

    /// <summary>
    /// Checks the value at pos against Application.LowMemoryCallback.
    /// </summary>
    bool Check_UnityEngine_Application_LowMemoryCallback(IntPtr L, int pos)
    {
        return LuaInterface.TypeChecker.CheckDelegateType(typeof(UnityEngine.Application.LowMemoryCallback), L, pos);
    }

    /// <summary>
    /// Pushes a LowMemoryCallback onto the Lua stack of L.
    /// </summary>
    void Push_UnityEngine_Application_LowMemoryCallback(IntPtr L, UnityEngine.Application.LowMemoryCallback o)
    {
        LuaInterface.ToLua.Push(L, o);
    }

    /// <summary>
    /// AdvertisingIdentifierCallback carries a string, a bool and a string. The fallback accepts
    /// all three and discards them.
    /// </summary>
    public UnityEngine.Application.AdvertisingIdentifierCallback UnityEngine_Application_AdvertisingIdentifierCallback(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag)
    {
        if (func == null)
        {
            UnityEngine.Application.AdvertisingIdentifierCallback dele = (string param0, bool param1, string param2) =>
            {

            };

            return dele;
        }

        if (flag)
        {
            // Paired with self, the wrapper's CallWithSelf must match the three-parameter
            // signature for the delegate constructor to compile.
            UnityEngine_Application_AdvertisingIdentifierCallback_Event target = new UnityEngine_Application_AdvertisingIdentifierCallback_Event(func, self);
            UnityEngine.Application.AdvertisingIdentifierCallback dele = new UnityEngine.Application.AdvertisingIdentifierCallback(target.CallWithSelf);
            target.method = dele.Method;

            return dele;
        }
        else
        {
            UnityEngine_Application_AdvertisingIdentifierCallback_Event target = new UnityEngine_Application_AdvertisingIdentifierCallback_Event(func);
            UnityEngine.Application.AdvertisingIdentifierCallback dele = new UnityEngine.Application.AdvertisingIdentifierCallback(target.Call);
            target.method = dele.Method;

            return dele;
        }
    }

    /// <summary>
    /// Checks the value at pos against Application.AdvertisingIdentifierCallback.
    /// </summary>
    bool Check_UnityEngine_Application_AdvertisingIdentifierCallback(IntPtr L, int pos)
    {
        return LuaInterface.TypeChecker.CheckDelegateType(typeof(UnityEngine.Application.AdvertisingIdentifierCallback), L, pos);
    }

    /// <summary>
    /// Pushes an AdvertisingIdentifierCallback onto the Lua stack of L.
    /// </summary>
    void Push_UnityEngine_Application_AdvertisingIdentifierCallback(IntPtr L, UnityEngine.Application.AdvertisingIdentifierCallback o)
    {
        LuaInterface.ToLua.Push(L, o);
    }

    /// <summary>
    /// Application.LogCallback has the signature (string, string, LogType). With no Lua function,
    /// each reported entry is dropped without any call into Lua.
    /// </summary>
    public UnityEngine.Application.LogCallback UnityEngine_Application_LogCallback(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag)
    {
        if (func == null)
        {
            UnityEngine.Application.LogCallback dele = (string param0, string param1, UnityEngine.LogType param2) =>
            {

            };

            return dele;
        }

        if (flag)
        {
            // With flag true, every forwarded entry goes through CallWithSelf on a wrapper that
            // also holds self.
            UnityEngine_Application_LogCallback_Event target = new UnityEngine_Application_LogCallback_Event(func, self);
            UnityEngine.Application.LogCallback dele = new UnityEngine.Application.LogCallback(target.CallWithSelf);
            target.method = dele.Method;

            return dele;
        }
        else
        {
            UnityEngine_Application_LogCallback_Event target = new UnityEngine_Application_LogCallback_Event(func);
            UnityEngine.Application.LogCallback dele = new UnityEngine.Application.LogCallback(target.Call);
            target.method = dele.Method;

            return dele;
        }
    }

    /// <summary>
    /// Checks the value at pos against Application.LogCallback.
    /// </summary>
    bool Check_UnityEngine_Application_LogCallback(IntPtr L, int pos)
    {
        return LuaInterface.TypeChecker.CheckDelegateType(typeof(UnityEngine.Application.LogCallback), L, pos);
    }

    /// <summary>
    /// Pushes a LogCallback onto the Lua stack of L.
    /// </summary>
    void Push_UnityEngine_Application_LogCallback(IntPtr L, UnityEngine.Application.LogCallback o)
    {
        LuaInterface.ToLua.Push(L, o);
    }

    /// <summary>
    /// PCMReaderCallback receives a float array. The null-func version leaves that array untouched,
    /// so whatever the caller placed in the buffer stays as it was.
    /// </summary>
    public UnityEngine.AudioClip.PCMReaderCallback UnityEngine_AudioClip_PCMReaderCallback(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag)
    {
        if (func == null)
        {
            UnityEngine.AudioClip.PCMReaderCallback dele = (float[] param0) =>
            {

            };

            return dele;
        }

        if (flag)
        {
            // Each invocation of the resulting delegate reaches the wrapper's CallWithSelf with
            // the same array reference the caller passed.
            UnityEngine_AudioClip_PCMReaderCallback_Event target = new UnityEngine_AudioClip_PCMReaderCallback_Event(func, self);
            UnityEngine.AudioClip.PCMReaderCallback dele = new UnityEngine.AudioClip.PCMReaderCallback(target.CallWithSelf);
            target.method = dele.Method;

            return dele;
        }
        else
        {
            UnityEngine_AudioClip_PCMReaderCallback_Event target = new UnityEngine_AudioClip_PCMReaderCallback_Event(func);
            UnityEngine.AudioClip.PCMReaderCallback dele = new UnityEngine.AudioClip.PCMReaderCallback(target.Call);
            target.method = dele.Method;

            return dele;
        }
    }

    /// <summary>
    /// Checks the value at pos against AudioClip.PCMReaderCallback.
    /// </summary>
    bool Check_UnityEngine_AudioClip_PCMReaderCallback(IntPtr L, int pos)
    {
        return LuaInterface.TypeChecker.CheckDelegateType(typeof(UnityEngine.AudioClip.PCMReaderCallback), L, pos);
    }

    /// <summary>
    /// Pushes a PCMReaderCallback onto the Lua stack of L.
    /// </summary>
    void Push_UnityEngine_AudioClip_PCMReaderCallback(IntPtr L, UnityEngine.AudioClip.PCMReaderCallback o)
    {
        LuaInterface.ToLua.Push(L, o);
    }

    /// <summary>
    /// PCMSetPositionCallback takes a single int. The fallback ignores it, so a call with 0 or with
    /// 44100 both do nothing.
    /// </summary>
    public UnityEngine.AudioClip.PCMSetPositionCallback UnityEngine_AudioClip_PCMSetPositionCallback(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag)
    {
        if (func == null)
        {
            UnityEngine.AudioClip.PCMSetPositionCallback dele = (int param0) =>
            {

            };

            return dele;
        }

        if (flag)
        {
            // The true-flag branch binds CallWithSelf, so the wrapper needs both constructor
            // arguments here.
            UnityEngine_AudioClip_PCMSetPositionCallback_Event target = new UnityEngine_AudioClip_PCMSetPositionCallback_Event(func, self);
            UnityEngine.AudioClip.PCMSetPositionCallback dele = new UnityEngine.AudioClip.PCMSetPositionCallback(target.CallWithSelf);
            target.method = dele.Method;

            return dele;
        }
        else
        {
            UnityEngine_AudioClip_PCMSetPositionCallback_Event target = new UnityEngine_AudioClip_PCMSetPositionCallback_Event(func);
            UnityEngine.AudioClip.PCMSetPositionCallback dele = new UnityEngine.AudioClip.PCMSetPositionCallback(target.Call);
            target.method = dele.Method;

            return dele;
        }
    }

    /// <summary>
    /// Checks the value at pos against AudioClip.PCMSetPositionCallback.
    /// </summary>
    bool Check_UnityEngine_AudioClip_PCMSetPositionCallback(IntPtr L, int pos)
    {
        return LuaInterface.TypeChecker.CheckDelegateType(typeof(UnityEngine.AudioClip.PCMSetPositionCallback), L, pos);
    }

    /// <summary>
    /// Pushes a PCMSetPositionCallback onto the Lua stack of L.
    /// </summary>
    void Push_UnityEngine_AudioClip_PCMSetPositionCallback(IntPtr L, UnityEngine.AudioClip.PCMSetPositionCallback o)
    {
        LuaInterface.ToLua.Push(L, o);
    }

    /// <summary>
    /// Builds a plain System.Action&lt;AsyncOperation&gt;. The routing of func and self is
    /// unchanged from the engine-specific delegate types.
    /// </summary>
    public System.Action<UnityEngine.AsyncOperation> System_Action_UnityEngine_AsyncOperation(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag)
    {
        if (func == null)
        {
            // When no function is given, the operation passed in is received and ignored.
            System.Action<UnityEngine.AsyncOperation> dele = (UnityEngine.AsyncOperation param0) =>
            {

            };

            return dele;
        }

        if (flag)
        {
            System_Action_UnityEngine_AsyncOperation_Event target = new System_Action_UnityEngine_AsyncOperation_Event(func, self);
            System.Action<UnityEngine.AsyncOperation> dele = new System.Action<UnityEngine.AsyncOperation>(target.CallWithSelf);
            target.method = dele.Method;

            return dele;
        }
        else
        {
            System_Action_UnityEngine_AsyncOperation_Event target = new System_Action_UnityEngine_AsyncOperation_Event(func);
            System.Action<UnityEngine.AsyncOperation> dele = new System.Action<UnityEngine.AsyncOperation>(target.Call);
            target.method = dele.Method;

            return dele;
        }
    }

    /// <summary>
    /// Checks the value at pos against Action&lt;AsyncOperation&gt;. This is a different closed
    /// type from any other Action instantiation.
    /// </summary>
    bool Check_System_Action_UnityEngine_AsyncOperation(IntPtr L, int pos)
    {
        return LuaInterface.TypeChecker.CheckDelegateType(typeof(System.Action<UnityEngine.AsyncOperation>), L, pos);
    }

    /// <summary>
    /// Pushes an Action&lt;AsyncOperation&gt; onto the Lua stack of L.
    /// </summary>
    void Push_System_Action_UnityEngine_AsyncOperation(IntPtr L, System.Action<UnityEngine.AsyncOperation> o)
    {
        LuaInterface.ToLua.Push(L, o);
    }

    /// <summary>
    /// RectTransform.ReapplyDrivenProperties receives the RectTransform involved. The null-func
    /// fallback accepts it and returns without acting.
    /// </summary>
    public UnityEngine.RectTransform.ReapplyDrivenProperties UnityEngine_RectTransform_ReapplyDrivenProperties(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag)
    {
        if (func == null)
        {
            UnityEngine.RectTransform.ReapplyDrivenProperties dele = (UnityEngine.RectTransform param0) =>
            {

            };

            return dele;
        }

        if (flag)
        {
            // Here self is captured only because flag is true. With the same func and flag false,
            // the table would not be stored at all.
            UnityEngine_RectTransform_ReapplyDrivenProperties_Event target = new UnityEngine_RectTransform_ReapplyDrivenProperties_Event(func, self);
            UnityEngine.RectTransform.ReapplyDrivenProperties dele = new UnityEngine.RectTransform.ReapplyDrivenProperties(target.CallWithSelf);
            target.method = dele.Method;

            return dele;
        }
        else
        {
            UnityEngine_RectTransform_ReapplyDrivenProperties_Event target = new UnityEngine_RectTransform_ReapplyDrivenProperties_Event(func);
            UnityEngine.RectTransform.ReapplyDrivenProperties dele = new UnityEngine.RectTransform.ReapplyDrivenProperties(target.Call);
            target.method = dele.Method;

            return dele;
        }
    }

    /// <summary>
    /// Checks the value at pos against RectTransform.ReapplyDrivenProperties.
    /// </summary>
    bool Check_UnityEngine_RectTransform_ReapplyDrivenProperties(IntPtr L, int pos)
    {
        return LuaInterface.TypeChecker.CheckDelegateType(typeof(UnityEngine.RectTransform.ReapplyDrivenProperties), L, pos);
    }

    /// <summary>
    /// Pushes a ReapplyDrivenProperties delegate onto the Lua stack of L.
    /// </summary>
    void Push_UnityEngine_RectTransform_ReapplyDrivenProperties(IntPtr L, UnityEngine.RectTransform.ReapplyDrivenProperties o)
    {
        LuaInterface.ToLua.Push(L, o);
    }

    /// <summary>
    /// VideoPlayer.EventHandler passes only the player. This is the simplest of the four video
    /// handler shapes built in this class.
    /// </summary>
    public UnityEngine.Video.VideoPlayer.EventHandler UnityEngine_Video_VideoPlayer_EventHandler(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag)
    {
        if (func == null)
        {
            UnityEngine.Video.VideoPlayer.EventHandler dele = (UnityEngine.Video.VideoPlayer param0) =>
            {

            };

            return dele;
        }

        if (flag)
        {
            // Flag true routes through CallWithSelf with the stored table.
            UnityEngine_Video_VideoPlayer_EventHandler_Event target = new UnityEngine_Video_VideoPlayer_EventHandler_Event(func, self);
            UnityEngine.Video.VideoPlayer.EventHandler dele = new UnityEngine.Video.VideoPlayer.EventHandler(target.CallWithSelf);
            target.method = dele.Method;

            return dele;
        }
        else
        {
            UnityEngine_Video_VideoPlayer_EventHandler_Event target = new UnityEngine_Video_VideoPlayer_EventHandler_Event(func);
            UnityEngine.Video.VideoPlayer.EventHandler dele = new UnityEngine.Video.VideoPlayer.EventHandler(target.Call);
            target.method = dele.Method;

            return dele;
        }
    }

    /// <summary>
    /// Checks the value at pos against VideoPlayer.EventHandler.
    /// </summary>
    bool Check_UnityEngine_Video_VideoPlayer_EventHandler(IntPtr L, int pos)
    {
        return LuaInterface.TypeChecker.CheckDelegateType(typeof(UnityEngine.Video.VideoPlayer.EventHandler), L, pos);
    }

    /// <summary>
    /// Pushes a VideoPlayer.EventHandler onto the Lua stack of L.
    /// </summary>
    void Push_UnityEngine_Video_VideoPlayer_EventHandler(IntPtr L, UnityEngine.Video.VideoPlayer.EventHandler o)
    {
        LuaInterface.ToLua.Push(L, o);
    }

    /// <summary>
    /// ErrorEventHandler adds a string after the player. Without a Lua function, both the player
    /// and the message are discarded.
    /// </summary>
    public UnityEngine.Video.VideoPlayer.ErrorEventHandler UnityEngine_Video_VideoPlayer_ErrorEventHandler(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag)
    {
        if (func == null)
        {
            UnityEngine.Video.VideoPlayer.ErrorEventHandler dele = (UnityEngine.Video.VideoPlayer param0, string param1) =>
            {

            };

            return dele;
        }

        if (flag)
        {
            // The method info saved on the wrapper belongs to CallWithSelf of this error-handler
            // wrapper type.
            UnityEngine_Video_VideoPlayer_ErrorEventHandler_Event target = new UnityEngine_Video_VideoPlayer_ErrorEventHandler_Event(func, self);
            UnityEngine.Video.VideoPlayer.ErrorEventHandler dele = new UnityEngine.Video.VideoPlayer.ErrorEventHandler(target.CallWithSelf);
            target.method = dele.Method;

            return dele;
        }
        else
        {
            UnityEngine_Video_VideoPlayer_ErrorEventHandler_Event target = new UnityEngine_Video_VideoPlayer_ErrorEventHandler_Event(func);
            UnityEngine.Video.VideoPlayer.ErrorEventHandler dele = new UnityEngine.Video.VideoPlayer.ErrorEventHandler(target.Call);
            target.method = dele.Method;

            return dele;
        }
    }

    /// <summary>
    /// Checks the value at pos against VideoPlayer.ErrorEventHandler.
    /// </summary>
    bool Check_UnityEngine_Video_VideoPlayer_ErrorEventHandler(IntPtr L, int pos)
    {
        return LuaInterface.TypeChecker.CheckDelegateType(typeof(UnityEngine.Video.VideoPlayer.ErrorEventHandler), L, pos);
    }

    /// <summary>
    /// Pushes an ErrorEventHandler onto the Lua stack of L.
    /// </summary>
    void Push_UnityEngine_Video_VideoPlayer_ErrorEventHandler(IntPtr L, UnityEngine.Video.VideoPlayer.ErrorEventHandler o)
    {
        LuaInterface.ToLua.Push(L, o);
    }

    /// <summary>
    /// TimeEventHandler adds a double after the player. The fallback ignores both arguments.
    /// </summary>
    public UnityEngine.Video.VideoPlayer.TimeEventHandler UnityEngine_Video_VideoPlayer_TimeEventHandler(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag)
    {
        if (func == null)
        {
            UnityEngine.Video.VideoPlayer.TimeEventHandler dele = (UnityEngine.Video.VideoPlayer param0, double param1) =>
            {

            };

            return dele;
        }

        if (flag)
        {
            // Same pairing of func with self as the other video handlers, on this handler's own
            // wrapper type.
            UnityEngine_Video_VideoPlayer_TimeEventHandler_Event target = new UnityEngine_Video_VideoPlayer_TimeEventHandler_Event(func, self);
            UnityEngine.Video.VideoPlayer.TimeEventHandler dele = new UnityEngine.Video.VideoPlayer.TimeEventHandler(target.CallWithSelf);
            target.method = dele.Method;

            return dele;
        }
        else
        {
            UnityEngine_Video_VideoPlayer_TimeEventHandler_Event target = new UnityEngine_Video_VideoPlayer_TimeEventHandler_Event(func);
            UnityEngine.Video.VideoPlayer.TimeEventHandler dele = new UnityEngine.Video.VideoPlayer.TimeEventHandler(target.Call);
            target.method = dele.Method;

            return dele;
        }
    }

    /// <summary>
    /// Checks the value at pos against VideoPlayer.TimeEventHandler.
    /// </summary>
    bool Check_UnityEngine_Video_VideoPlayer_TimeEventHandler(IntPtr L, int pos)
    {
        return LuaInterface.TypeChecker.CheckDelegateType(typeof(UnityEngine.Video.VideoPlayer.TimeEventHandler), L, pos);
    }

    /// <summary>
    /// Pushes a TimeEventHandler onto the Lua stack of L.
    /// </summary>
    void Push_UnityEngine_Video_VideoPlayer_TimeEventHandler(IntPtr L, UnityEngine.Video.VideoPlayer.TimeEventHandler o)
    {
        LuaInterface.ToLua.Push(L, o);
    }

    /// <summary>
    /// FrameReadyEventHandler adds a long after the player. The null-func case drops the frame
    /// value, whether it is 0 or a large count.
    /// </summary>
    public UnityEngine.Video.VideoPlayer.FrameReadyEventHandler UnityEngine_Video_VideoPlayer_FrameReadyEventHandler(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag)
    {
        if (func == null)
        {
            UnityEngine.Video.VideoPlayer.FrameReadyEventHandler dele = (UnityEngine.Video.VideoPlayer param0, long param1) =>
            {

            };

            return dele;
        }

        if (flag)
        {
            // With flag true, the wrapper for frame events keeps self next to func.
            UnityEngine_Video_VideoPlayer_FrameReadyEventHandler_Event target = new UnityEngine_Video_VideoPlayer_FrameReadyEventHandler_Event(func, self);
            UnityEngine.Video.VideoPlayer.FrameReadyEventHandler dele = new UnityEngine.Video.VideoPlayer.FrameReadyEventHandler(target.CallWithSelf);
            target.method = dele.Method;

            return dele;
        }
        else
        {
            UnityEngine_Video_VideoPlayer_FrameReadyEventHandler_Event target = new UnityEngine_Video_VideoPlayer_FrameReadyEventHandler_Event(func);
            UnityEngine.Video.VideoPlayer.FrameReadyEventHandler dele = new UnityEngine.Video.VideoPlayer.FrameReadyEventHandler(target.Call);
            target.method = dele.Method;

            return dele;
        }
    }

    /// <summary>
    /// Checks the value at pos against VideoPlayer.FrameReadyEventHandler.
    /// </summary>
    bool Check_UnityEngine_Video_VideoPlayer_FrameReadyEventHandler(IntPtr L, int pos)
    {
        return LuaInterface.TypeChecker.CheckDelegateType(typeof(UnityEngine.Video.VideoPlayer.FrameReadyEventHandler), L, pos);
    }

    /// <summary>
    /// Pushes a FrameReadyEventHandler onto the Lua stack of L.
    /// </summary>
    void Push_UnityEngine_Video_VideoPlayer_FrameReadyEventHandler(IntPtr L, UnityEngine.Video.VideoPlayer.FrameReadyEventHandler o)
    {
        LuaInterface.ToLua.Push(L, o);
    }

    /// <summary>
    /// InputField.OnValidateInput is the first delegate in this class with a return value, a char,
    /// so even the fallback has to produce one.
    /// </summary>
    public UnityEngine.UI.InputField.OnValidateInput UnityEngine_UI_InputField_OnValidateInput(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag)
    {
        if (func == null)
        {
            // With no function, every call returns default(char), which is '\0', whatever it
            // receives. For example, ("abc", 3, 'x') yields '\0' rather than echoing 'x'.
            UnityEngine.UI.InputField.OnValidateInput dele = (string param0, int param1, char param2) =>
            {
                char result = default(char);
                return result;
            };

            return dele;
        }

        if (flag)
        {
            // When flag is true, the char that reaches the caller is whatever CallWithSelf returns
            // for this wrapper.
            UnityEngine_UI_InputField_OnValidateInput_Event target = new UnityEngine_UI_InputField_OnValidateInput_Event(func, self);
            UnityEngine.UI.InputField.OnValidateInput dele = new UnityEngine.UI.InputField.OnValidateInput(target.CallWithSelf);
            target.method = dele.Method;

            return dele;
        }
        else
        {
            UnityEngine_UI_InputField_OnValidateInput_Event target = new UnityEngine_UI_InputField_OnValidateInput_Event(func);
            UnityEngine.UI.InputField.OnValidateInput dele = new UnityEngine.UI.InputField.OnValidateInput(target.Call);
            target.method = dele.Method;

            return dele;
        }
    }

    /// <summary>
    /// Checks the value at pos against InputField.OnValidateInput.
    /// </summary>
    bool Check_UnityEngine_UI_InputField_OnValidateInput(IntPtr L, int pos)
    {
        return LuaInterface.TypeChecker.CheckDelegateType(typeof(UnityEngine.UI.InputField.OnValidateInput), L, pos);
    }

    /// <summary>
    /// Pushes an OnValidateInput delegate onto the Lua stack of L.
    /// </summary>
    void Push_UnityEngine_UI_InputField_OnValidateInput(IntPtr L, UnityEngine.UI.InputField.OnValidateInput o)
    {
        LuaInterface.ToLua.Push(L, o);
    }

    /// <summary>
    /// Builds a UnityAction&lt;string&gt;. The no-function case accepts the string and does nothing
    /// with it.
    /// </summary>
    public UnityEngine.Events.UnityAction<string> UnityEngine_Events_UnityAction_string(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag)
    {
        if (func == null)
        {
            UnityEngine.Events.UnityAction<string> dele = (string param0) =>
            {

            };

            return dele;
        }

        if (flag)
        {
            // Flag true pairs func with self for CallWithSelf.
            UnityEngine_Events_UnityAction_string_Event target = new UnityEngine_Events_UnityAction_string_Event(func, self);
            UnityEngine.Events.UnityAction<string> dele = new UnityEngine.Events.UnityAction<string>(target.CallWithSelf);
            target.method = dele.Method;

            return dele;
        }
        else
        {
            UnityEngine_Events_UnityAction_string_Event target = new UnityEngine_Events_UnityAction_string_Event(func);
            UnityEngine.Events.UnityAction<string> dele = new UnityEngine.Events.UnityAction<string>(target.Call);
            target.method = dele.Method;

            return dele;
        }
    }

    /// <summary>
    /// Checks the value at pos against UnityAction&lt;string&gt;.
    /// </summary>
    bool Check_UnityEngine_Events_UnityAction_string(IntPtr L, int pos)
    {
        return LuaInterface.TypeChecker.CheckDelegateType(typeof(UnityEngine.Events.UnityAction<string>), L, pos);
    }

    /// <summary>
    /// Pushes a UnityAction&lt;string&gt; onto the Lua stack of L.
    /// </summary>
    void Push_UnityEngine_Events_UnityAction_string(IntPtr L, UnityEngine.Events.UnityAction<string> o)
    {
        LuaInterface.ToLua.Push(L, o);
    }

    /// <summary>
    /// Canvas.WillRenderCanvases takes no arguments, so the fallback is a parameterless lambda with
    /// an empty body.
    /// </summary>
    public UnityEngine.Canvas.WillRenderCanvases UnityEngine_Canvas_WillRenderCanvases(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag)
    {
        if (func == null)
        {
            UnityEngine.Canvas.WillRenderCanvases dele = () =>
            {

            };

            return dele;
        }

        if (flag)
        {
            // The wrapper keeps self for CallWithSelf only on this branch.
            UnityEngine_Canvas_WillRenderCanvases_Event target = new UnityEngine_Canvas_WillRenderCanvases_Event(func, self);
            UnityEngine.Canvas.WillRenderCanvases dele = new UnityEngine.Canvas.WillRenderCanvases(target.CallWithSelf);
            target.method = dele.Method;

            return dele;
        }
        else
        {
            UnityEngine_Canvas_WillRenderCanvases_Event target = new UnityEngine_Canvas_WillRenderCanvases_Event(func);
            UnityEngine.Canvas.WillRenderCanvases dele = new UnityEngine.Canvas.WillRenderCanvases(target.Call);
            target.method = dele.Method;

            return dele;
        }
    }

    /// <summary>
    /// Checks the value at pos against Canvas.WillRenderCanvases.
    /// </summary>
    bool Check_UnityEngine_Canvas_WillRenderCanvases(IntPtr L, int pos)
    {
        return LuaInterface.TypeChecker.CheckDelegateType(typeof(UnityEngine.Canvas.WillRenderCanvases), L, pos);
    }

    /// <summary>
    /// Pushes a WillRenderCanvases delegate onto the Lua stack of L.
    /// </summary>
    void Push_UnityEngine_Canvas_WillRenderCanvases(IntPtr L, UnityEngine.Canvas.WillRenderCanvases o)
    {
        LuaInterface.ToLua.Push(L, o);
    }

    /// <summary>
    /// UIController.OnOpen takes an object array and returns a bool, so each branch must yield a
    /// delegate that produces a bool.
    /// </summary>
    public UIController.OnOpen UIController_OnOpen(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag)
    {
        if (func == null)
        {
            // The null-func fallback returns false for any array it gets, including null or an
            // empty one, so callers always receive false when no Lua function was supplied.
            UIController.OnOpen dele = (object[] param0) =>
            {
                return false;
            };

            return dele;
        }

        if (flag)
        {
            // With flag true, the bool result comes from the wrapper's CallWithSelf, which runs
            // with func and the stored self.
            UIController_OnOpen_Event target = new UIController_OnOpen_Event(func, self);
            UIController.OnOpen dele = new UIController.OnOpen(target.CallWithSelf);
            target.method = dele.Method;

            return dele;
        }
        else
        {
            // With flag false, the result comes from Call on a wrapper that holds func alone.
            UIController_OnOpen_Event target = new UIController_OnOpen_Event(func);
            UIController.OnOpen dele = new UIController.OnOpen(target.Call);
            target.method = dele.Method;

            return dele;
        }
    }

    /// <summary>
    /// Checks the value at pos against UIController.OnOpen through the shared type checker.
    /// </summary>
    bool Check_UIController_OnOpen(IntPtr L, int pos)
    {
        return LuaInterface.TypeChecker.CheckDelegateType(typeof(UIController.OnOpen), L, pos);
    }

    /// <summary>
    /// Pushes an OnOpen delegate onto the Lua stack of L via ToLua.Push.
    /// </summary>
    void Push_UIController_OnOpen(IntPtr L, UIController.OnOpen o)
    {
        LuaInterface.ToLua.Push(L, o);
    }
}
