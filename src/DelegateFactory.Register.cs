/*
 * Builds the lookup tables that the rest of DelegateFactory uses to work with each of a fixed list
 * of delegate types. The first block fills dict, which is keyed by runtime Type, with each type's
 * factory method wrapped in a DelegateCreate. The next three blocks pass the same types to generic
 * static holders. DelegateTraits<T>.Init gets the same plain factory method, TypeTraits<T>.Init
 * gets the Check_ method, and StackTraits<T>.Push is assigned the Push_ method. All four blocks
 * list the same 78 types in the same order, so each type shows up at four matching positions.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using System.Net.Sockets;
using DG.Tweening;
using DG.Tweening.Core;
using UnityEngine.Video;
using UnityEngine.UI;
using LuaInterface;
using Firebase.Messaging;
using com.adjust.sdk;

public partial class DelegateFactory
{
    /// <summary>
    /// Returns nothing, so its whole effect is the state it leaves in dict and in the per-type
    /// static holders. To add a delegate type, add a line to each of the four blocks, with factory
    /// methods named after the type. Dots and generic brackets become underscores:
    /// System.Action&lt;int&gt; becomes System_Action_int, Check_System_Action_int and
    /// Push_System_Action_int. If one block is left out, that lookup path has no entry for the
    /// type.
    /// </summary>
    public static void Register()
    {
        // Every key below is added exactly once, so starting from an empty table means a repeated
        // call to Register never meets keys left over from an earlier call. It also drops any keys
        // put into dict before this point, so when Register returns the table holds only the 78
        // types listed here.
        dict.Clear();
        // Each entry is keyed by the exact Type of the delegate. The matching factory method is
        // wrapped in a DelegateCreate, and that method group converts only because its signature
        // matches DelegateCreate. A lookup with typeof(System.Action) finds this entry alone,
        // because the key is the Type object, not the delegate's shape.
        dict.Add(typeof(System.Action), new DelegateFactory.DelegateCreate(factory.System_Action));
        // UnityAction takes no arguments and returns nothing, just like System.Action on the line
        // above. It is still a separate Type, so it needs its own key and its own factory method.
        // A Type-keyed table has no way to share one entry between two delegate types of the same
        // shape.
        dict.Add(typeof(UnityEngine.Events.UnityAction), new DelegateFactory.DelegateCreate(factory.UnityEngine_Events_UnityAction));
        // Predicate<int> returns a bool for one int. It is the first key here whose delegate type
        // returns a value. Comparison<int>, two lines down, returns an int for two ints.
        dict.Add(typeof(System.Predicate<int>), new DelegateFactory.DelegateCreate(factory.System_Predicate_int));
        // Action<int> is a closed generic type, separate from the System.Action key above and from
        // every other Action<T> in this list.
        dict.Add(typeof(System.Action<int>), new DelegateFactory.DelegateCreate(factory.System_Action_int));
        dict.Add(typeof(System.Comparison<int>), new DelegateFactory.DelegateCreate(factory.System_Comparison_int));
        // DOTween's TweenCallback takes no arguments. Its generic form TweenCallback<int> is
        // registered further down as its own key, because a generic and a non-generic type of the
        // same name are distinct Types.
        dict.Add(typeof(DG.Tweening.TweenCallback), new DelegateFactory.DelegateCreate(factory.DG_Tweening_TweenCallback));
        // Each argument type used with System.Action needs its own line. Action<SocketError> here
        // is a different key from Action<int> above. Later lines add Action<AsyncOperation>,
        // Action<UIEvent>, Action<Color>, Action<Vector3>, Action<string>,
        // Action<FirebaseNotification>, five Adjust result types and Action<Font>.
        dict.Add(typeof(System.Action<System.Net.Sockets.SocketError>), new DelegateFactory.DelegateCreate(factory.System_Action_System_Net_Sockets_SocketError));
        // DOTween getter and setter delegates run from here to the RectOffset pair, always
        // DOGetter<T> first and DOSetter<T> second. They cover fourteen element types: float,
        // double, int, uint, long, ulong, string, Vector2, Vector3, Vector4, Quaternion, Color,
        // Rect and RectOffset. That makes 28 lines. A DOGetter<T> returns a T and a DOSetter<T>
        // takes one.
        dict.Add(typeof(DG.Tweening.Core.DOGetter<float>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOGetter_float));
        dict.Add(typeof(DG.Tweening.Core.DOSetter<float>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOSetter_float));
        // DOGetter<double> is a different closed type from DOGetter<float>, so the two cannot
        // share an entry even though a tween of either would only differ in precision.
        dict.Add(typeof(DG.Tweening.Core.DOGetter<double>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOGetter_double));
        dict.Add(typeof(DG.Tweening.Core.DOSetter<double>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOSetter_double));
        // The int pair is registered apart from uint, long and ulong below. A registration for int
        // alone would leave lookups for DOGetter<long> or DOGetter<uint> with no entry.
        dict.Add(typeof(DG.Tweening.Core.DOGetter<int>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOGetter_int));
        dict.Add(typeof(DG.Tweening.Core.DOSetter<int>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOSetter_int));
        // The unsigned and 64-bit pairs follow the same getter-then-setter order. The later blocks
        // repeat that order, so this entry and its counterpart 79 lines further on name the same
        // type.
        dict.Add(typeof(DG.Tweening.Core.DOGetter<uint>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOGetter_uint));
        dict.Add(typeof(DG.Tweening.Core.DOSetter<uint>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOSetter_uint));
        dict.Add(typeof(DG.Tweening.Core.DOGetter<long>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOGetter_long));
        dict.Add(typeof(DG.Tweening.Core.DOSetter<long>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOSetter_long));
        dict.Add(typeof(DG.Tweening.Core.DOGetter<ulong>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOGetter_ulong));
        dict.Add(typeof(DG.Tweening.Core.DOSetter<ulong>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOSetter_ulong));
        // typeof(DOGetter<string>) is the same Type object whether the source writes string or
        // System.String. The alias does not change the key, and the same holds for the
        // UnityAction<System.String> entry further down.
        dict.Add(typeof(DG.Tweening.Core.DOGetter<string>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOGetter_string));
        dict.Add(typeof(DG.Tweening.Core.DOSetter<string>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOSetter_string));
        // The Unity vector pairs come next: Vector2, Vector3 and Vector4 across six lines. Each is
        // a different struct, and each closed DOGetter and DOSetter built on it is a different
        // key.
        dict.Add(typeof(DG.Tweening.Core.DOGetter<UnityEngine.Vector2>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOGetter_UnityEngine_Vector2));
        dict.Add(typeof(DG.Tweening.Core.DOSetter<UnityEngine.Vector2>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOSetter_UnityEngine_Vector2));
        dict.Add(typeof(DG.Tweening.Core.DOGetter<UnityEngine.Vector3>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOGetter_UnityEngine_Vector3));
        dict.Add(typeof(DG.Tweening.Core.DOSetter<UnityEngine.Vector3>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOSetter_UnityEngine_Vector3));
        dict.Add(typeof(DG.Tweening.Core.DOGetter<UnityEngine.Vector4>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOGetter_UnityEngine_Vector4));
        dict.Add(typeof(DG.Tweening.Core.DOSetter<UnityEngine.Vector4>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOSetter_UnityEngine_Vector4));
        // Quaternion is a separate struct from Vector4, though both hold four floats, so the
        // Quaternion pair needs keys of its own.
        dict.Add(typeof(DG.Tweening.Core.DOGetter<UnityEngine.Quaternion>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOGetter_UnityEngine_Quaternion));
        dict.Add(typeof(DG.Tweening.Core.DOSetter<UnityEngine.Quaternion>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOSetter_UnityEngine_Quaternion));
        // DOSetter<Color> and System.Action<UnityEngine.Color> both take one Color and return
        // nothing. Both are still registered, one here and one a few dozen lines down, because the
        // table cannot map one of them onto the other.
        dict.Add(typeof(DG.Tweening.Core.DOGetter<UnityEngine.Color>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOGetter_UnityEngine_Color));
        dict.Add(typeof(DG.Tweening.Core.DOSetter<UnityEngine.Color>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOSetter_UnityEngine_Color));
        // Rect is a struct and RectOffset is a class. Both pairs are keyed the same way, by the
        // closed generic type, so the difference does not affect how they are registered.
        dict.Add(typeof(DG.Tweening.Core.DOGetter<UnityEngine.Rect>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOGetter_UnityEngine_Rect));
        dict.Add(typeof(DG.Tweening.Core.DOSetter<UnityEngine.Rect>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOSetter_UnityEngine_Rect));
        dict.Add(typeof(DG.Tweening.Core.DOGetter<UnityEngine.RectOffset>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOGetter_UnityEngine_RectOffset));
        dict.Add(typeof(DG.Tweening.Core.DOSetter<UnityEngine.RectOffset>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOSetter_UnityEngine_RectOffset));
        // TweenCallback<int> takes one int and is the generic partner of the non-generic
        // TweenCallback registered earlier. With this line the DOTween keys are complete.
        dict.Add(typeof(DG.Tweening.TweenCallback<int>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_TweenCallback_int));
        // Camera.CameraCallback is a delegate type nested in a Unity class. A nested type is keyed
        // by its own Type, the same as a top-level one. The Application and AudioClip callback
        // types that follow are nested the same way.
        dict.Add(typeof(UnityEngine.Camera.CameraCallback), new DelegateFactory.DelegateCreate(factory.UnityEngine_Camera_CameraCallback));
        // LowMemoryCallback takes no arguments, while AdvertisingIdentifierCallback takes two
        // strings and a bool. Different parameter lists need different factory methods, even for
        // types nested in the same class.
        dict.Add(typeof(UnityEngine.Application.LowMemoryCallback), new DelegateFactory.DelegateCreate(factory.UnityEngine_Application_LowMemoryCallback));
        dict.Add(typeof(UnityEngine.Application.AdvertisingIdentifierCallback), new DelegateFactory.DelegateCreate(factory.UnityEngine_Application_AdvertisingIdentifierCallback));
        // LogCallback takes the log message, the stack trace and a LogType. It is one delegate
        // type with one factory method, whatever kind of message is later passed through it.
        dict.Add(typeof(UnityEngine.Application.LogCallback), new DelegateFactory.DelegateCreate(factory.UnityEngine_Application_LogCallback));
        // PCMReaderCallback takes a float array of samples, and PCMSetPositionCallback, on the
        // next line, takes an int position. They are separate keys, though both are nested in
        // AudioClip.
        dict.Add(typeof(UnityEngine.AudioClip.PCMReaderCallback), new DelegateFactory.DelegateCreate(factory.UnityEngine_AudioClip_PCMReaderCallback));
        dict.Add(typeof(UnityEngine.AudioClip.PCMSetPositionCallback), new DelegateFactory.DelegateCreate(factory.UnityEngine_AudioClip_PCMSetPositionCallback));
        // System.Action<UnityEngine.AsyncOperation> is keyed by its closed type. It takes the
        // AsyncOperation as its only argument.
        dict.Add(typeof(System.Action<UnityEngine.AsyncOperation>), new DelegateFactory.DelegateCreate(factory.System_Action_UnityEngine_AsyncOperation));
        // ReapplyDrivenProperties takes the RectTransform whose driven properties are to be
        // reapplied.
        dict.Add(typeof(UnityEngine.RectTransform.ReapplyDrivenProperties), new DelegateFactory.DelegateCreate(factory.UnityEngine_RectTransform_ReapplyDrivenProperties));
        // All four VideoPlayer handler types take the VideoPlayer first. ErrorEventHandler adds a
        // string message, TimeEventHandler a double time and FrameReadyEventHandler a long frame
        // index. Each needs its own factory method despite the shared first parameter.
        dict.Add(typeof(UnityEngine.Video.VideoPlayer.EventHandler), new DelegateFactory.DelegateCreate(factory.UnityEngine_Video_VideoPlayer_EventHandler));
        dict.Add(typeof(UnityEngine.Video.VideoPlayer.ErrorEventHandler), new DelegateFactory.DelegateCreate(factory.UnityEngine_Video_VideoPlayer_ErrorEventHandler));
        dict.Add(typeof(UnityEngine.Video.VideoPlayer.TimeEventHandler), new DelegateFactory.DelegateCreate(factory.UnityEngine_Video_VideoPlayer_TimeEventHandler));
        dict.Add(typeof(UnityEngine.Video.VideoPlayer.FrameReadyEventHandler), new DelegateFactory.DelegateCreate(factory.UnityEngine_Video_VideoPlayer_FrameReadyEventHandler));
        // OnValidateInput gets the text, the character index and the added char, and returns a
        // char. It is the only key in this list whose delegate type returns a char.
        dict.Add(typeof(UnityEngine.UI.InputField.OnValidateInput), new DelegateFactory.DelegateCreate(factory.UnityEngine_UI_InputField_OnValidateInput));
        // UnityAction<System.String> and System.Action<System.String> both take one string and
        // return nothing. They are still distinct Types, so each has its own entry.
        dict.Add(typeof(UnityEngine.Events.UnityAction<System.String>), new DelegateFactory.DelegateCreate(factory.UnityEngine_Events_UnityAction_string));
        // Canvas.WillRenderCanvases takes no arguments, the same shape as System.Action, but it is
        // keyed separately.
        dict.Add(typeof(UnityEngine.Canvas.WillRenderCanvases), new DelegateFactory.DelegateCreate(factory.UnityEngine_Canvas_WillRenderCanvases));
        // From here the list mixes keys written without a namespace prefix with more System.Action
        // closed types. The shapes of the unprefixed types are not spelled out in this file, so a
        // change to any of them must be matched in the factory methods named for it.
        dict.Add(typeof(UIController.OnOpen), new DelegateFactory.DelegateCreate(factory.UIController_OnOpen));
        dict.Add(typeof(UIController.OnClose), new DelegateFactory.DelegateCreate(factory.UIController_OnClose));
        // The three UIController keys, OnOpen, OnClose and OnHide, are nested types of one class
        // but separate keys. Each has its own factory, Check_ and Push_ method in the blocks
        // below.
        dict.Add(typeof(UIController.OnHide), new DelegateFactory.DelegateCreate(factory.UIController_OnHide));
        // Action<UIEvent> closes System.Action over UIEvent and is therefore a separate key from
        // every other Action<T> here.
        dict.Add(typeof(System.Action<UIEvent>), new DelegateFactory.DelegateCreate(factory.System_Action_UIEvent));
        // The three nested types of UIScrollContent are registered together, and
        // UIScrollOnCenter.OnUpdatePage follows. The same run of four appears at matching places
        // in each block.
        dict.Add(typeof(UIScrollContent.OnInitialize), new DelegateFactory.DelegateCreate(factory.UIScrollContent_OnInitialize));
        dict.Add(typeof(UIScrollContent.OnItemChange), new DelegateFactory.DelegateCreate(factory.UIScrollContent_OnItemChange));
        dict.Add(typeof(UIScrollContent.OnRootChange), new DelegateFactory.DelegateCreate(factory.UIScrollContent_OnRootChange));
        dict.Add(typeof(UIScrollOnCenter.OnUpdatePage), new DelegateFactory.DelegateCreate(factory.UIScrollOnCenter_OnUpdatePage));
        // VelmeNix.CommandHandler is a nested type keyed like the others. Its factory method name
        // joins the outer and inner names with an underscore.
        dict.Add(typeof(VelmeNix.CommandHandler), new DelegateFactory.DelegateCreate(factory.VelmeNix_CommandHandler));
        // Action<Color> and Action<Vector3> are closed over Unity structs. They are separate from
        // the DOSetter keys for the same structs, which take the same single argument.
        dict.Add(typeof(System.Action<UnityEngine.Color>), new DelegateFactory.DelegateCreate(factory.System_Action_UnityEngine_Color));
        dict.Add(typeof(System.Action<UnityEngine.Vector3>), new DelegateFactory.DelegateCreate(factory.System_Action_UnityEngine_Vector3));
        // The three CG keys are written without a namespace, and their factory methods carry the
        // type name unchanged, so System_ or UnityEngine_ style prefixes do not apply here.
        dict.Add(typeof(CGResourceEvent), new DelegateFactory.DelegateCreate(factory.CGResourceEvent));
        dict.Add(typeof(CGDataLoadCallback), new DelegateFactory.DelegateCreate(factory.CGDataLoadCallback));
        dict.Add(typeof(CGResourceLoadCallback), new DelegateFactory.DelegateCreate(factory.CGResourceLoadCallback));
        // Action<System.String> is keyed by its closed type. Written as Action<string> it would be
        // the same Type and the same key.
        dict.Add(typeof(System.Action<System.String>), new DelegateFactory.DelegateCreate(factory.System_Action_string));
        // System.AsyncCallback takes an IAsyncResult and is the completion callback type of the
        // .NET Begin/End asynchronous pattern.
        dict.Add(typeof(System.AsyncCallback), new DelegateFactory.DelegateCreate(factory.System_AsyncCallback));
        // Man_Role_Show_FixPosCallback is used as the key name exactly as spelled, and its
        // factory, Check_ and Push_ methods copy it unchanged.
        dict.Add(typeof(Man_Role_Show_FixPosCallback), new DelegateFactory.DelegateCreate(factory.Man_Role_Show_FixPosCallback));
        // DownloadTextureCallBack and DownloadGameobjectTextureCallBack are spelled with a capital
        // B. The factory method names follow that spelling, so a search for Callback in lower case
        // will not find them.
        dict.Add(typeof(DownloadTextureCallBack), new DelegateFactory.DelegateCreate(factory.DownloadTextureCallBack));
        dict.Add(typeof(DownloadGameobjectTextureCallBack), new DelegateFactory.DelegateCreate(factory.DownloadGameobjectTextureCallBack));
        // Action<FirebaseNotification> is keyed by its closed type. Its factory method name spells
        // out the namespace, Firebase_Messaging, with underscores.
        dict.Add(typeof(System.Action<Firebase.Messaging.FirebaseNotification>), new DelegateFactory.DelegateCreate(factory.System_Action_Firebase_Messaging_FirebaseNotification));
        // Five Adjust SDK result types each close System.Action on their own type: attribution,
        // event success, event failure, session success and session failure. That makes five
        // distinct keys and five factory methods.
        dict.Add(typeof(System.Action<com.adjust.sdk.AdjustAttribution>), new DelegateFactory.DelegateCreate(factory.System_Action_com_adjust_sdk_AdjustAttribution));
        dict.Add(typeof(System.Action<com.adjust.sdk.AdjustEventSuccess>), new DelegateFactory.DelegateCreate(factory.System_Action_com_adjust_sdk_AdjustEventSuccess));
        dict.Add(typeof(System.Action<com.adjust.sdk.AdjustEventFailure>), new DelegateFactory.DelegateCreate(factory.System_Action_com_adjust_sdk_AdjustEventFailure));
        dict.Add(typeof(System.Action<com.adjust.sdk.AdjustSessionSuccess>), new DelegateFactory.DelegateCreate(factory.System_Action_com_adjust_sdk_AdjustSessionSuccess));
        dict.Add(typeof(System.Action<com.adjust.sdk.AdjustSessionFailure>), new DelegateFactory.DelegateCreate(factory.System_Action_com_adjust_sdk_AdjustSessionFailure));
        // FontTextureRebuildCallback and, on the next line, Action<Font> close the list of 78
        // keys. The three later blocks end with the same two types.
        dict.Add(typeof(UnityEngine.Font.FontTextureRebuildCallback), new DelegateFactory.DelegateCreate(factory.UnityEngine_Font_FontTextureRebuildCallback));
        dict.Add(typeof(System.Action<UnityEngine.Font>), new DelegateFactory.DelegateCreate(factory.System_Action_UnityEngine_Font));

        // The second block uses the same types in the same order. Each closed DelegateTraits<T> is
        // handed the same factory method that dict got for that type. Static state in a generic
        // class is separate for each closed type, so DelegateTraits<System.Action> and
        // DelegateTraits<UnityAction> are distinct, and code generic over T reaches them without a
        // Type lookup.
        DelegateTraits<System.Action>.Init(factory.System_Action);
        DelegateTraits<UnityEngine.Events.UnityAction>.Init(factory.UnityEngine_Events_UnityAction);
        // DelegateTraits<Predicate<int>> and DelegateTraits<Action<int>> are two different closed
        // types. Each Init call here affects only its own T.
        DelegateTraits<System.Predicate<int>>.Init(factory.System_Predicate_int);
        DelegateTraits<System.Action<int>>.Init(factory.System_Action_int);
        DelegateTraits<System.Comparison<int>>.Init(factory.System_Comparison_int);
        // This passes the same method group, factory.DG_Tweening_TweenCallback, as the dict entry
        // for TweenCallback, so both lookup paths lead to one factory method.
        DelegateTraits<DG.Tweening.TweenCallback>.Init(factory.DG_Tweening_TweenCallback);
        DelegateTraits<System.Action<System.Net.Sockets.SocketError>>.Init(factory.System_Action_System_Net_Sockets_SocketError);
        // For the getter and setter pairs, the DelegateTraits line and the dict line must name the
        // same factory method. Otherwise a DOGetter<float> built through generic code and one
        // built through a Type lookup would come from different methods.
        DelegateTraits<DG.Tweening.Core.DOGetter<float>>.Init(factory.DG_Tweening_Core_DOGetter_float);
        DelegateTraits<DG.Tweening.Core.DOSetter<float>>.Init(factory.DG_Tweening_Core_DOSetter_float);
        DelegateTraits<DG.Tweening.Core.DOGetter<double>>.Init(factory.DG_Tweening_Core_DOGetter_double);
        DelegateTraits<DG.Tweening.Core.DOSetter<double>>.Init(factory.DG_Tweening_Core_DOSetter_double);
        DelegateTraits<DG.Tweening.Core.DOGetter<int>>.Init(factory.DG_Tweening_Core_DOGetter_int);
        DelegateTraits<DG.Tweening.Core.DOSetter<int>>.Init(factory.DG_Tweening_Core_DOSetter_int);
        DelegateTraits<DG.Tweening.Core.DOGetter<uint>>.Init(factory.DG_Tweening_Core_DOGetter_uint);
        DelegateTraits<DG.Tweening.Core.DOSetter<uint>>.Init(factory.DG_Tweening_Core_DOSetter_uint);
        DelegateTraits<DG.Tweening.Core.DOGetter<long>>.Init(factory.DG_Tweening_Core_DOGetter_long);
        DelegateTraits<DG.Tweening.Core.DOSetter<long>>.Init(factory.DG_Tweening_Core_DOSetter_long);
        DelegateTraits<DG.Tweening.Core.DOGetter<ulong>>.Init(factory.DG_Tweening_Core_DOGetter_ulong);
        DelegateTraits<DG.Tweening.Core.DOSetter<ulong>>.Init(factory.DG_Tweening_Core_DOSetter_ulong);
        DelegateTraits<DG.Tweening.Core.DOGetter<string>>.Init(factory.DG_Tweening_Core_DOGetter_string);
        DelegateTraits<DG.Tweening.Core.DOSetter<string>>.Init(factory.DG_Tweening_Core_DOSetter_string);
        DelegateTraits<DG.Tweening.Core.DOGetter<UnityEngine.Vector2>>.Init(factory.DG_Tweening_Core_DOGetter_UnityEngine_Vector2);
        DelegateTraits<DG.Tweening.Core.DOSetter<UnityEngine.Vector2>>.Init(factory.DG_Tweening_Core_DOSetter_UnityEngine_Vector2);
        DelegateTraits<DG.Tweening.Core.DOGetter<UnityEngine.Vector3>>.Init(factory.DG_Tweening_Core_DOGetter_UnityEngine_Vector3);
        DelegateTraits<DG.Tweening.Core.DOSetter<UnityEngine.Vector3>>.Init(factory.DG_Tweening_Core_DOSetter_UnityEngine_Vector3);
        DelegateTraits<DG.Tweening.Core.DOGetter<UnityEngine.Vector4>>.Init(factory.DG_Tweening_Core_DOGetter_UnityEngine_Vector4);
        DelegateTraits<DG.Tweening.Core.DOSetter<UnityEngine.Vector4>>.Init(factory.DG_Tweening_Core_DOSetter_UnityEngine_Vector4);
        DelegateTraits<DG.Tweening.Core.DOGetter<UnityEngine.Quaternion>>.Init(factory.DG_Tweening_Core_DOGetter_UnityEngine_Quaternion);
        DelegateTraits<DG.Tweening.Core.DOSetter<UnityEngine.Quaternion>>.Init(factory.DG_Tweening_Core_DOSetter_UnityEngine_Quaternion);
        DelegateTraits<DG.Tweening.Core.DOGetter<UnityEngine.Color>>.Init(factory.DG_Tweening_Core_DOGetter_UnityEngine_Color);
        DelegateTraits<DG.Tweening.Core.DOSetter<UnityEngine.Color>>.Init(factory.DG_Tweening_Core_DOSetter_UnityEngine_Color);
        DelegateTraits<DG.Tweening.Core.DOGetter<UnityEngine.Rect>>.Init(factory.DG_Tweening_Core_DOGetter_UnityEngine_Rect);
        DelegateTraits<DG.Tweening.Core.DOSetter<UnityEngine.Rect>>.Init(factory.DG_Tweening_Core_DOSetter_UnityEngine_Rect);
        DelegateTraits<DG.Tweening.Core.DOGetter<UnityEngine.RectOffset>>.Init(factory.DG_Tweening_Core_DOGetter_UnityEngine_RectOffset);
        DelegateTraits<DG.Tweening.Core.DOSetter<UnityEngine.RectOffset>>.Init(factory.DG_Tweening_Core_DOSetter_UnityEngine_RectOffset);
        // TweenCallback<int> here matches its dict entry and, 79 lines on, its TypeTraits entry.
        DelegateTraits<DG.Tweening.TweenCallback<int>>.Init(factory.DG_Tweening_TweenCallback_int);
        DelegateTraits<UnityEngine.Camera.CameraCallback>.Init(factory.UnityEngine_Camera_CameraCallback);
        DelegateTraits<UnityEngine.Application.LowMemoryCallback>.Init(factory.UnityEngine_Application_LowMemoryCallback);
        DelegateTraits<UnityEngine.Application.AdvertisingIdentifierCallback>.Init(factory.UnityEngine_Application_AdvertisingIdentifierCallback);
        DelegateTraits<UnityEngine.Application.LogCallback>.Init(factory.UnityEngine_Application_LogCallback);
        DelegateTraits<UnityEngine.AudioClip.PCMReaderCallback>.Init(factory.UnityEngine_AudioClip_PCMReaderCallback);
        DelegateTraits<UnityEngine.AudioClip.PCMSetPositionCallback>.Init(factory.UnityEngine_AudioClip_PCMSetPositionCallback);
        DelegateTraits<System.Action<UnityEngine.AsyncOperation>>.Init(factory.System_Action_UnityEngine_AsyncOperation);
        DelegateTraits<UnityEngine.RectTransform.ReapplyDrivenProperties>.Init(factory.UnityEngine_RectTransform_ReapplyDrivenProperties);
        DelegateTraits<UnityEngine.Video.VideoPlayer.EventHandler>.Init(factory.UnityEngine_Video_VideoPlayer_EventHandler);
        DelegateTraits<UnityEngine.Video.VideoPlayer.ErrorEventHandler>.Init(factory.UnityEngine_Video_VideoPlayer_ErrorEventHandler);
        DelegateTraits<UnityEngine.Video.VideoPlayer.TimeEventHandler>.Init(factory.UnityEngine_Video_VideoPlayer_TimeEventHandler);
        DelegateTraits<UnityEngine.Video.VideoPlayer.FrameReadyEventHandler>.Init(factory.UnityEngine_Video_VideoPlayer_FrameReadyEventHandler);
        DelegateTraits<UnityEngine.UI.InputField.OnValidateInput>.Init(factory.UnityEngine_UI_InputField_OnValidateInput);
        // DelegateTraits<UnityAction<System.String>> and
        // DelegateTraits<System.Action<System.String>>, sixteen lines down, are separate closed
        // types. Each gets its own factory method.
        DelegateTraits<UnityEngine.Events.UnityAction<System.String>>.Init(factory.UnityEngine_Events_UnityAction_string);
        DelegateTraits<UnityEngine.Canvas.WillRenderCanvases>.Init(factory.UnityEngine_Canvas_WillRenderCanvases);
        // The UIController, UIScrollContent, UIScrollOnCenter and VelmeNix types keep the same
        // relative order as in dict. That keeps the four blocks aligned line for line.
        DelegateTraits<UIController.OnOpen>.Init(factory.UIController_OnOpen);
        DelegateTraits<UIController.OnClose>.Init(factory.UIController_OnClose);
        DelegateTraits<UIController.OnHide>.Init(factory.UIController_OnHide);
        DelegateTraits<System.Action<UIEvent>>.Init(factory.System_Action_UIEvent);
        DelegateTraits<UIScrollContent.OnInitialize>.Init(factory.UIScrollContent_OnInitialize);
        DelegateTraits<UIScrollContent.OnItemChange>.Init(factory.UIScrollContent_OnItemChange);
        DelegateTraits<UIScrollContent.OnRootChange>.Init(factory.UIScrollContent_OnRootChange);
        DelegateTraits<UIScrollOnCenter.OnUpdatePage>.Init(factory.UIScrollOnCenter_OnUpdatePage);
        DelegateTraits<VelmeNix.CommandHandler>.Init(factory.VelmeNix_CommandHandler);
        DelegateTraits<System.Action<UnityEngine.Color>>.Init(factory.System_Action_UnityEngine_Color);
        DelegateTraits<System.Action<UnityEngine.Vector3>>.Init(factory.System_Action_UnityEngine_Vector3);
        // The CG types pass their unprefixed factory methods, just as they do in dict.
        DelegateTraits<CGResourceEvent>.Init(factory.CGResourceEvent);
        DelegateTraits<CGDataLoadCallback>.Init(factory.CGDataLoadCallback);
        DelegateTraits<CGResourceLoadCallback>.Init(factory.CGResourceLoadCallback);
        DelegateTraits<System.Action<System.String>>.Init(factory.System_Action_string);
        DelegateTraits<System.AsyncCallback>.Init(factory.System_AsyncCallback);
        DelegateTraits<Man_Role_Show_FixPosCallback>.Init(factory.Man_Role_Show_FixPosCallback);
        DelegateTraits<DownloadTextureCallBack>.Init(factory.DownloadTextureCallBack);
        DelegateTraits<DownloadGameobjectTextureCallBack>.Init(factory.DownloadGameobjectTextureCallBack);
        DelegateTraits<System.Action<Firebase.Messaging.FirebaseNotification>>.Init(factory.System_Action_Firebase_Messaging_FirebaseNotification);
        DelegateTraits<System.Action<com.adjust.sdk.AdjustAttribution>>.Init(factory.System_Action_com_adjust_sdk_AdjustAttribution);
        DelegateTraits<System.Action<com.adjust.sdk.AdjustEventSuccess>>.Init(factory.System_Action_com_adjust_sdk_AdjustEventSuccess);
        DelegateTraits<System.Action<com.adjust.sdk.AdjustEventFailure>>.Init(factory.System_Action_com_adjust_sdk_AdjustEventFailure);
        DelegateTraits<System.Action<com.adjust.sdk.AdjustSessionSuccess>>.Init(factory.System_Action_com_adjust_sdk_AdjustSessionSuccess);
        DelegateTraits<System.Action<com.adjust.sdk.AdjustSessionFailure>>.Init(factory.System_Action_com_adjust_sdk_AdjustSessionFailure);
        DelegateTraits<UnityEngine.Font.FontTextureRebuildCallback>.Init(factory.UnityEngine_Font_FontTextureRebuildCallback);
        // Last Init of the second block, matching the final dict entry, Action<Font>.
        DelegateTraits<System.Action<UnityEngine.Font>>.Init(factory.System_Action_UnityEngine_Font);

        // The third block hands each closed TypeTraits<T> a method named Check_ followed by the
        // same type-derived suffix as the factory method. The order and the count, 78, are the
        // same as before.
        TypeTraits<System.Action>.Init(factory.Check_System_Action);
        TypeTraits<UnityEngine.Events.UnityAction>.Init(factory.Check_UnityEngine_Events_UnityAction);
        // Check_System_Predicate_int follows the naming rule: Check_ plus the type name with dots
        // and generic brackets turned into underscores.
        TypeTraits<System.Predicate<int>>.Init(factory.Check_System_Predicate_int);
        TypeTraits<System.Action<int>>.Init(factory.Check_System_Action_int);
        TypeTraits<System.Comparison<int>>.Init(factory.Check_System_Comparison_int);
        TypeTraits<DG.Tweening.TweenCallback>.Init(factory.Check_DG_Tweening_TweenCallback);
        TypeTraits<System.Action<System.Net.Sockets.SocketError>>.Init(factory.Check_System_Action_System_Net_Sockets_SocketError);
        // The getter and setter pairs again run DOGetter then DOSetter for each of the fourteen
        // element types, matching the two blocks above.
        TypeTraits<DG.Tweening.Core.DOGetter<float>>.Init(factory.Check_DG_Tweening_Core_DOGetter_float);
        TypeTraits<DG.Tweening.Core.DOSetter<float>>.Init(factory.Check_DG_Tweening_Core_DOSetter_float);
        TypeTraits<DG.Tweening.Core.DOGetter<double>>.Init(factory.Check_DG_Tweening_Core_DOGetter_double);
        TypeTraits<DG.Tweening.Core.DOSetter<double>>.Init(factory.Check_DG_Tweening_Core_DOSetter_double);
        TypeTraits<DG.Tweening.Core.DOGetter<int>>.Init(factory.Check_DG_Tweening_Core_DOGetter_int);
        TypeTraits<DG.Tweening.Core.DOSetter<int>>.Init(factory.Check_DG_Tweening_Core_DOSetter_int);
        TypeTraits<DG.Tweening.Core.DOGetter<uint>>.Init(factory.Check_DG_Tweening_Core_DOGetter_uint);
        TypeTraits<DG.Tweening.Core.DOSetter<uint>>.Init(factory.Check_DG_Tweening_Core_DOSetter_uint);
        TypeTraits<DG.Tweening.Core.DOGetter<long>>.Init(factory.Check_DG_Tweening_Core_DOGetter_long);
        TypeTraits<DG.Tweening.Core.DOSetter<long>>.Init(factory.Check_DG_Tweening_Core_DOSetter_long);
        TypeTraits<DG.Tweening.Core.DOGetter<ulong>>.Init(factory.Check_DG_Tweening_Core_DOGetter_ulong);
        TypeTraits<DG.Tweening.Core.DOSetter<ulong>>.Init(factory.Check_DG_Tweening_Core_DOSetter_ulong);
        TypeTraits<DG.Tweening.Core.DOGetter<string>>.Init(factory.Check_DG_Tweening_Core_DOGetter_string);
        TypeTraits<DG.Tweening.Core.DOSetter<string>>.Init(factory.Check_DG_Tweening_Core_DOSetter_string);
        TypeTraits<DG.Tweening.Core.DOGetter<UnityEngine.Vector2>>.Init(factory.Check_DG_Tweening_Core_DOGetter_UnityEngine_Vector2);
        TypeTraits<DG.Tweening.Core.DOSetter<UnityEngine.Vector2>>.Init(factory.Check_DG_Tweening_Core_DOSetter_UnityEngine_Vector2);
        TypeTraits<DG.Tweening.Core.DOGetter<UnityEngine.Vector3>>.Init(factory.Check_DG_Tweening_Core_DOGetter_UnityEngine_Vector3);
        TypeTraits<DG.Tweening.Core.DOSetter<UnityEngine.Vector3>>.Init(factory.Check_DG_Tweening_Core_DOSetter_UnityEngine_Vector3);
        TypeTraits<DG.Tweening.Core.DOGetter<UnityEngine.Vector4>>.Init(factory.Check_DG_Tweening_Core_DOGetter_UnityEngine_Vector4);
        TypeTraits<DG.Tweening.Core.DOSetter<UnityEngine.Vector4>>.Init(factory.Check_DG_Tweening_Core_DOSetter_UnityEngine_Vector4);
        TypeTraits<DG.Tweening.Core.DOGetter<UnityEngine.Quaternion>>.Init(factory.Check_DG_Tweening_Core_DOGetter_UnityEngine_Quaternion);
        TypeTraits<DG.Tweening.Core.DOSetter<UnityEngine.Quaternion>>.Init(factory.Check_DG_Tweening_Core_DOSetter_UnityEngine_Quaternion);
        TypeTraits<DG.Tweening.Core.DOGetter<UnityEngine.Color>>.Init(factory.Check_DG_Tweening_Core_DOGetter_UnityEngine_Color);
        TypeTraits<DG.Tweening.Core.DOSetter<UnityEngine.Color>>.Init(factory.Check_DG_Tweening_Core_DOSetter_UnityEngine_Color);
        TypeTraits<DG.Tweening.Core.DOGetter<UnityEngine.Rect>>.Init(factory.Check_DG_Tweening_Core_DOGetter_UnityEngine_Rect);
        TypeTraits<DG.Tweening.Core.DOSetter<UnityEngine.Rect>>.Init(factory.Check_DG_Tweening_Core_DOSetter_UnityEngine_Rect);
        TypeTraits<DG.Tweening.Core.DOGetter<UnityEngine.RectOffset>>.Init(factory.Check_DG_Tweening_Core_DOGetter_UnityEngine_RectOffset);
        TypeTraits<DG.Tweening.Core.DOSetter<UnityEngine.RectOffset>>.Init(factory.Check_DG_Tweening_Core_DOSetter_UnityEngine_RectOffset);
        // Check_DG_Tweening_TweenCallback_int belongs to the generic TweenCallback<int>, not to
        // the non-generic TweenCallback checked thirty lines up.
        TypeTraits<DG.Tweening.TweenCallback<int>>.Init(factory.Check_DG_Tweening_TweenCallback_int);
        TypeTraits<UnityEngine.Camera.CameraCallback>.Init(factory.Check_UnityEngine_Camera_CameraCallback);
        TypeTraits<UnityEngine.Application.LowMemoryCallback>.Init(factory.Check_UnityEngine_Application_LowMemoryCallback);
        TypeTraits<UnityEngine.Application.AdvertisingIdentifierCallback>.Init(factory.Check_UnityEngine_Application_AdvertisingIdentifierCallback);
        TypeTraits<UnityEngine.Application.LogCallback>.Init(factory.Check_UnityEngine_Application_LogCallback);
        TypeTraits<UnityEngine.AudioClip.PCMReaderCallback>.Init(factory.Check_UnityEngine_AudioClip_PCMReaderCallback);
        TypeTraits<UnityEngine.AudioClip.PCMSetPositionCallback>.Init(factory.Check_UnityEngine_AudioClip_PCMSetPositionCallback);
        TypeTraits<System.Action<UnityEngine.AsyncOperation>>.Init(factory.Check_System_Action_UnityEngine_AsyncOperation);
        TypeTraits<UnityEngine.RectTransform.ReapplyDrivenProperties>.Init(factory.Check_UnityEngine_RectTransform_ReapplyDrivenProperties);
        TypeTraits<UnityEngine.Video.VideoPlayer.EventHandler>.Init(factory.Check_UnityEngine_Video_VideoPlayer_EventHandler);
        TypeTraits<UnityEngine.Video.VideoPlayer.ErrorEventHandler>.Init(factory.Check_UnityEngine_Video_VideoPlayer_ErrorEventHandler);
        TypeTraits<UnityEngine.Video.VideoPlayer.TimeEventHandler>.Init(factory.Check_UnityEngine_Video_VideoPlayer_TimeEventHandler);
        TypeTraits<UnityEngine.Video.VideoPlayer.FrameReadyEventHandler>.Init(factory.Check_UnityEngine_Video_VideoPlayer_FrameReadyEventHandler);
        // OnValidateInput is checked through its own TypeTraits closed type. Its char return type
        // does not change how it is registered.
        TypeTraits<UnityEngine.UI.InputField.OnValidateInput>.Init(factory.Check_UnityEngine_UI_InputField_OnValidateInput);
        TypeTraits<UnityEngine.Events.UnityAction<System.String>>.Init(factory.Check_UnityEngine_Events_UnityAction_string);
        TypeTraits<UnityEngine.Canvas.WillRenderCanvases>.Init(factory.Check_UnityEngine_Canvas_WillRenderCanvases);
        // The UIController types get their Check_ methods here, under the same names used for
        // their factory methods, with only the Check_ prefix added.
        TypeTraits<UIController.OnOpen>.Init(factory.Check_UIController_OnOpen);
        TypeTraits<UIController.OnClose>.Init(factory.Check_UIController_OnClose);
        TypeTraits<UIController.OnHide>.Init(factory.Check_UIController_OnHide);
        TypeTraits<System.Action<UIEvent>>.Init(factory.Check_System_Action_UIEvent);
        TypeTraits<UIScrollContent.OnInitialize>.Init(factory.Check_UIScrollContent_OnInitialize);
        TypeTraits<UIScrollContent.OnItemChange>.Init(factory.Check_UIScrollContent_OnItemChange);
        TypeTraits<UIScrollContent.OnRootChange>.Init(factory.Check_UIScrollContent_OnRootChange);
        TypeTraits<UIScrollOnCenter.OnUpdatePage>.Init(factory.Check_UIScrollOnCenter_OnUpdatePage);
        TypeTraits<VelmeNix.CommandHandler>.Init(factory.Check_VelmeNix_CommandHandler);
        TypeTraits<System.Action<UnityEngine.Color>>.Init(factory.Check_System_Action_UnityEngine_Color);
        TypeTraits<System.Action<UnityEngine.Vector3>>.Init(factory.Check_System_Action_UnityEngine_Vector3);
        TypeTraits<CGResourceEvent>.Init(factory.Check_CGResourceEvent);
        TypeTraits<CGDataLoadCallback>.Init(factory.Check_CGDataLoadCallback);
        TypeTraits<CGResourceLoadCallback>.Init(factory.Check_CGResourceLoadCallback);
        TypeTraits<System.Action<System.String>>.Init(factory.Check_System_Action_string);
        TypeTraits<System.AsyncCallback>.Init(factory.Check_System_AsyncCallback);
        TypeTraits<Man_Role_Show_FixPosCallback>.Init(factory.Check_Man_Role_Show_FixPosCallback);
        TypeTraits<DownloadTextureCallBack>.Init(factory.Check_DownloadTextureCallBack);
        TypeTraits<DownloadGameobjectTextureCallBack>.Init(factory.Check_DownloadGameobjectTextureCallBack);
        // Check_ method names for the Firebase and Adjust types carry their namespaces with
        // underscores, as the factory methods do.
        TypeTraits<System.Action<Firebase.Messaging.FirebaseNotification>>.Init(factory.Check_System_Action_Firebase_Messaging_FirebaseNotification);
        TypeTraits<System.Action<com.adjust.sdk.AdjustAttribution>>.Init(factory.Check_System_Action_com_adjust_sdk_AdjustAttribution);
        TypeTraits<System.Action<com.adjust.sdk.AdjustEventSuccess>>.Init(factory.Check_System_Action_com_adjust_sdk_AdjustEventSuccess);
        TypeTraits<System.Action<com.adjust.sdk.AdjustEventFailure>>.Init(factory.Check_System_Action_com_adjust_sdk_AdjustEventFailure);
        TypeTraits<System.Action<com.adjust.sdk.AdjustSessionSuccess>>.Init(factory.Check_System_Action_com_adjust_sdk_AdjustSessionSuccess);
        TypeTraits<System.Action<com.adjust.sdk.AdjustSessionFailure>>.Init(factory.Check_System_Action_com_adjust_sdk_AdjustSessionFailure);
        TypeTraits<UnityEngine.Font.FontTextureRebuildCallback>.Init(factory.Check_UnityEngine_Font_FontTextureRebuildCallback);
        // Last Check_ registration. After this line every type in dict also has a
        // TypeTraits<T>.Init call in this method.
        TypeTraits<System.Action<UnityEngine.Font>>.Init(factory.Check_System_Action_UnityEngine_Font);

        // The fourth block assigns rather than calls Init. Each closed StackTraits<T>.Push is set
        // to the Push_ method for that type. An assignment replaces any earlier value, so calling
        // Register again leaves the same methods in place.
        StackTraits<System.Action>.Push = factory.Push_System_Action;
        StackTraits<UnityEngine.Events.UnityAction>.Push = factory.Push_UnityEngine_Events_UnityAction;
        // Push_System_Predicate_int follows the naming rule: Push_ plus the type-derived suffix.
        StackTraits<System.Predicate<int>>.Push = factory.Push_System_Predicate_int;
        StackTraits<System.Action<int>>.Push = factory.Push_System_Action_int;
        StackTraits<System.Comparison<int>>.Push = factory.Push_System_Comparison_int;
        StackTraits<DG.Tweening.TweenCallback>.Push = factory.Push_DG_Tweening_TweenCallback;
        StackTraits<System.Action<System.Net.Sockets.SocketError>>.Push = factory.Push_System_Action_System_Net_Sockets_SocketError;
        // The getter and setter pairs get their Push_ methods in the same getter-then-setter
        // order. Matching lines in all four blocks sit 79 lines apart.
        StackTraits<DG.Tweening.Core.DOGetter<float>>.Push = factory.Push_DG_Tweening_Core_DOGetter_float;
        StackTraits<DG.Tweening.Core.DOSetter<float>>.Push = factory.Push_DG_Tweening_Core_DOSetter_float;
        StackTraits<DG.Tweening.Core.DOGetter<double>>.Push = factory.Push_DG_Tweening_Core_DOGetter_double;
        StackTraits<DG.Tweening.Core.DOSetter<double>>.Push = factory.Push_DG_Tweening_Core_DOSetter_double;
        StackTraits<DG.Tweening.Core.DOGetter<int>>.Push = factory.Push_DG_Tweening_Core_DOGetter_int;
        StackTraits<DG.Tweening.Core.DOSetter<int>>.Push = factory.Push_DG_Tweening_Core_DOSetter_int;
        StackTraits<DG.Tweening.Core.DOGetter<uint>>.Push = factory.Push_DG_Tweening_Core_DOGetter_uint;
        StackTraits<DG.Tweening.Core.DOSetter<uint>>.Push = factory.Push_DG_Tweening_Core_DOSetter_uint;
        StackTraits<DG.Tweening.Core.DOGetter<long>>.Push = factory.Push_DG_Tweening_Core_DOGetter_long;
        StackTraits<DG.Tweening.Core.DOSetter<long>>.Push = factory.Push_DG_Tweening_Core_DOSetter_long;
        StackTraits<DG.Tweening.Core.DOGetter<ulong>>.Push = factory.Push_DG_Tweening_Core_DOGetter_ulong;
        StackTraits<DG.Tweening.Core.DOSetter<ulong>>.Push = factory.Push_DG_Tweening_Core_DOSetter_ulong;
        StackTraits<DG.Tweening.Core.DOGetter<string>>.Push = factory.Push_DG_Tweening_Core_DOGetter_string;
        StackTraits<DG.Tweening.Core.DOSetter<string>>.Push = factory.Push_DG_Tweening_Core_DOSetter_string;
        StackTraits<DG.Tweening.Core.DOGetter<UnityEngine.Vector2>>.Push = factory.Push_DG_Tweening_Core_DOGetter_UnityEngine_Vector2;
        StackTraits<DG.Tweening.Core.DOSetter<UnityEngine.Vector2>>.Push = factory.Push_DG_Tweening_Core_DOSetter_UnityEngine_Vector2;
        StackTraits<DG.Tweening.Core.DOGetter<UnityEngine.Vector3>>.Push = factory.Push_DG_Tweening_Core_DOGetter_UnityEngine_Vector3;
        StackTraits<DG.Tweening.Core.DOSetter<UnityEngine.Vector3>>.Push = factory.Push_DG_Tweening_Core_DOSetter_UnityEngine_Vector3;
        StackTraits<DG.Tweening.Core.DOGetter<UnityEngine.Vector4>>.Push = factory.Push_DG_Tweening_Core_DOGetter_UnityEngine_Vector4;
        StackTraits<DG.Tweening.Core.DOSetter<UnityEngine.Vector4>>.Push = factory.Push_DG_Tweening_Core_DOSetter_UnityEngine_Vector4;
        StackTraits<DG.Tweening.Core.DOGetter<UnityEngine.Quaternion>>.Push = factory.Push_DG_Tweening_Core_DOGetter_UnityEngine_Quaternion;
        StackTraits<DG.Tweening.Core.DOSetter<UnityEngine.Quaternion>>.Push = factory.Push_DG_Tweening_Core_DOSetter_UnityEngine_Quaternion;
        StackTraits<DG.Tweening.Core.DOGetter<UnityEngine.Color>>.Push = factory.Push_DG_Tweening_Core_DOGetter_UnityEngine_Color;
        StackTraits<DG.Tweening.Core.DOSetter<UnityEngine.Color>>.Push = factory.Push_DG_Tweening_Core_DOSetter_UnityEngine_Color;
        StackTraits<DG.Tweening.Core.DOGetter<UnityEngine.Rect>>.Push = factory.Push_DG_Tweening_Core_DOGetter_UnityEngine_Rect;
        StackTraits<DG.Tweening.Core.DOSetter<UnityEngine.Rect>>.Push = factory.Push_DG_Tweening_Core_DOSetter_UnityEngine_Rect;
        StackTraits<DG.Tweening.Core.DOGetter<UnityEngine.RectOffset>>.Push = factory.Push_DG_Tweening_Core_DOGetter_UnityEngine_RectOffset;
        StackTraits<DG.Tweening.Core.DOSetter<UnityEngine.RectOffset>>.Push = factory.Push_DG_Tweening_Core_DOSetter_UnityEngine_RectOffset;
        // Push_DG_Tweening_TweenCallback_int is the push method for the generic
        // TweenCallback<int>. The non-generic TweenCallback's push method was assigned thirty
        // lines up.
        StackTraits<DG.Tweening.TweenCallback<int>>.Push = factory.Push_DG_Tweening_TweenCallback_int;
        StackTraits<UnityEngine.Camera.CameraCallback>.Push = factory.Push_UnityEngine_Camera_CameraCallback;
        StackTraits<UnityEngine.Application.LowMemoryCallback>.Push = factory.Push_UnityEngine_Application_LowMemoryCallback;
        StackTraits<UnityEngine.Application.AdvertisingIdentifierCallback>.Push = factory.Push_UnityEngine_Application_AdvertisingIdentifierCallback;
        StackTraits<UnityEngine.Application.LogCallback>.Push = factory.Push_UnityEngine_Application_LogCallback;
        StackTraits<UnityEngine.AudioClip.PCMReaderCallback>.Push = factory.Push_UnityEngine_AudioClip_PCMReaderCallback;
        StackTraits<UnityEngine.AudioClip.PCMSetPositionCallback>.Push = factory.Push_UnityEngine_AudioClip_PCMSetPositionCallback;
        StackTraits<System.Action<UnityEngine.AsyncOperation>>.Push = factory.Push_System_Action_UnityEngine_AsyncOperation;
        StackTraits<UnityEngine.RectTransform.ReapplyDrivenProperties>.Push = factory.Push_UnityEngine_RectTransform_ReapplyDrivenProperties;
        StackTraits<UnityEngine.Video.VideoPlayer.EventHandler>.Push = factory.Push_UnityEngine_Video_VideoPlayer_EventHandler;
        StackTraits<UnityEngine.Video.VideoPlayer.ErrorEventHandler>.Push = factory.Push_UnityEngine_Video_VideoPlayer_ErrorEventHandler;
        StackTraits<UnityEngine.Video.VideoPlayer.TimeEventHandler>.Push = factory.Push_UnityEngine_Video_VideoPlayer_TimeEventHandler;
        StackTraits<UnityEngine.Video.VideoPlayer.FrameReadyEventHandler>.Push = factory.Push_UnityEngine_Video_VideoPlayer_FrameReadyEventHandler;
        StackTraits<UnityEngine.UI.InputField.OnValidateInput>.Push = factory.Push_UnityEngine_UI_InputField_OnValidateInput;
        // StackTraits<UnityAction<System.String>> and StackTraits<System.Action<System.String>>,
        // sixteen lines down, each take their own Push_ method.
        StackTraits<UnityEngine.Events.UnityAction<System.String>>.Push = factory.Push_UnityEngine_Events_UnityAction_string;
        StackTraits<UnityEngine.Canvas.WillRenderCanvases>.Push = factory.Push_UnityEngine_Canvas_WillRenderCanvases;
        StackTraits<UIController.OnOpen>.Push = factory.Push_UIController_OnOpen;
        StackTraits<UIController.OnClose>.Push = factory.Push_UIController_OnClose;
        StackTraits<UIController.OnHide>.Push = factory.Push_UIController_OnHide;
        StackTraits<System.Action<UIEvent>>.Push = factory.Push_System_Action_UIEvent;
        StackTraits<UIScrollContent.OnInitialize>.Push = factory.Push_UIScrollContent_OnInitialize;
        StackTraits<UIScrollContent.OnItemChange>.Push = factory.Push_UIScrollContent_OnItemChange;
        StackTraits<UIScrollContent.OnRootChange>.Push = factory.Push_UIScrollContent_OnRootChange;
        StackTraits<UIScrollOnCenter.OnUpdatePage>.Push = factory.Push_UIScrollOnCenter_OnUpdatePage;
        StackTraits<VelmeNix.CommandHandler>.Push = factory.Push_VelmeNix_CommandHandler;
        // Action<Color> and Action<Vector3> get Push_ methods separate from those of the DOSetter
        // types built on the same structs.
        StackTraits<System.Action<UnityEngine.Color>>.Push = factory.Push_System_Action_UnityEngine_Color;
        StackTraits<System.Action<UnityEngine.Vector3>>.Push = factory.Push_System_Action_UnityEngine_Vector3;
        StackTraits<CGResourceEvent>.Push = factory.Push_CGResourceEvent;
        StackTraits<CGDataLoadCallback>.Push = factory.Push_CGDataLoadCallback;
        StackTraits<CGResourceLoadCallback>.Push = factory.Push_CGResourceLoadCallback;
        StackTraits<System.Action<System.String>>.Push = factory.Push_System_Action_string;
        StackTraits<System.AsyncCallback>.Push = factory.Push_System_AsyncCallback;
        StackTraits<Man_Role_Show_FixPosCallback>.Push = factory.Push_Man_Role_Show_FixPosCallback;
        StackTraits<DownloadTextureCallBack>.Push = factory.Push_DownloadTextureCallBack;
        StackTraits<DownloadGameobjectTextureCallBack>.Push = factory.Push_DownloadGameobjectTextureCallBack;
        StackTraits<System.Action<Firebase.Messaging.FirebaseNotification>>.Push = factory.Push_System_Action_Firebase_Messaging_FirebaseNotification;
        StackTraits<System.Action<com.adjust.sdk.AdjustAttribution>>.Push = factory.Push_System_Action_com_adjust_sdk_AdjustAttribution;
        StackTraits<System.Action<com.adjust.sdk.AdjustEventSuccess>>.Push = factory.Push_System_Action_com_adjust_sdk_AdjustEventSuccess;
        StackTraits<System.Action<com.adjust.sdk.AdjustEventFailure>>.Push = factory.Push_System_Action_com_adjust_sdk_AdjustEventFailure;
        StackTraits<System.Action<com.adjust.sdk.AdjustSessionSuccess>>.Push = factory.Push_System_Action_com_adjust_sdk_AdjustSessionSuccess;
        StackTraits<System.Action<com.adjust.sdk.AdjustSessionFailure>>.Push = factory.Push_System_Action_com_adjust_sdk_AdjustSessionFailure;
        StackTraits<UnityEngine.Font.FontTextureRebuildCallback>.Push = factory.Push_UnityEngine_Font_FontTextureRebuildCallback;
        // The last assignment completes the fourth block. Every type in dict now has a factory
        // method, a Check_ method and a Push_ method registered by this call.
        StackTraits<System.Action<UnityEngine.Font>>.Push = factory.Push_System_Action_UnityEngine_Font;
    }
}
