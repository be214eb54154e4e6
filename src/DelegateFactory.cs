/*
 * Holds one static slot per delegate type. The types covered are plain System actions, predicates
 * and comparisons; DOTween callbacks and getter/setter pairs; Unity camera, application, audio,
 * video, input and canvas callbacks; UI controller and scroll events; resource-loading callbacks;
 * and Firebase and Adjust SDK callbacks. Every field is declared null. Init, the only method here,
 * does nothing but call Register.
 */
using System;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;
using DG.Tweening.Core;
using UnityEngine.AI;
using UnityEngine.EventSystems;
using UnityEngine.Audio;
using UnityEngine.Rendering;
using UnityEngine.Video;
using Firebase.Messaging;
using com.adjust.sdk;

public partial class DelegateFactory
{
    /// <summary>
    /// Each field is static, so a single slot per delegate type is shared by all code in the
    /// process. It stays null until something stores a delegate in it.
    /// </summary>
    static System.Action s_t0 = null;
    static UnityEngine.Events.UnityAction s_t1 = null;
    static System.Predicate<System.Int32> s_t2 = null;
    static System.Action<System.Int32> s_t3 = null;
    static System.Comparison<System.Int32> s_t5 = null;
    static TweenCallback s_t6 = null;
    static System.Action<SocketError> s_t7 = null;
    /// <summary>
    /// From here through s_t36 the fields come in getter/setter pairs, one pair per value type.
    /// These are the two delegate kinds DOTween's generic tweens take: the getter supplies the
    /// current value and the setter receives each interpolated value.
    /// </summary>
    static DG.Tweening.Core.DOGetter<System.Single> s_t9 = null;
    static DG.Tweening.Core.DOSetter<System.Single> s_t10 = null;
    static DG.Tweening.Core.DOGetter<System.Double> s_t11 = null;
    static DG.Tweening.Core.DOSetter<System.Double> s_t12 = null;
    static DG.Tweening.Core.DOGetter<System.Int32> s_t13 = null;
    static DG.Tweening.Core.DOSetter<System.Int32> s_t14 = null;
    static DG.Tweening.Core.DOGetter<System.UInt32> s_t15 = null;
    static DG.Tweening.Core.DOSetter<System.UInt32> s_t16 = null;
    static DG.Tweening.Core.DOGetter<System.Int64> s_t17 = null;
    static DG.Tweening.Core.DOSetter<System.Int64> s_t18 = null;
    static DG.Tweening.Core.DOGetter<System.UInt64> s_t19 = null;
    static DG.Tweening.Core.DOSetter<System.UInt64> s_t20 = null;
    static DG.Tweening.Core.DOGetter<System.String> s_t21 = null;
    static DG.Tweening.Core.DOSetter<System.String> s_t22 = null;
    static DG.Tweening.Core.DOGetter<UnityEngine.Vector2> s_t23 = null;
    static DG.Tweening.Core.DOSetter<UnityEngine.Vector2> s_t24 = null;
    static DG.Tweening.Core.DOGetter<UnityEngine.Vector3> s_t25 = null;
    static DG.Tweening.Core.DOSetter<UnityEngine.Vector3> s_t26 = null;
    static DG.Tweening.Core.DOGetter<UnityEngine.Vector4> s_t27 = null;
    static DG.Tweening.Core.DOSetter<UnityEngine.Vector4> s_t28 = null;
    static DG.Tweening.Core.DOGetter<UnityEngine.Quaternion> s_t29 = null;
    static DG.Tweening.Core.DOSetter<UnityEngine.Quaternion> s_t30 = null;
    static DG.Tweening.Core.DOGetter<UnityEngine.Color> s_t31 = null;
    static DG.Tweening.Core.DOSetter<UnityEngine.Color> s_t32 = null;
    static DG.Tweening.Core.DOGetter<UnityEngine.Rect> s_t33 = null;
    static DG.Tweening.Core.DOSetter<UnityEngine.Rect> s_t34 = null;
    /// <summary>
    /// RectOffset is a class, unlike the struct types tweened above, so a getter of this type can
    /// return null.
    /// </summary>
    static DG.Tweening.Core.DOGetter<UnityEngine.RectOffset> s_t35 = null;
    static DG.Tweening.Core.DOSetter<UnityEngine.RectOffset> s_t36 = null;
    static DG.Tweening.TweenCallback<int> s_t37 = null;
    /// <summary>
    /// Through s_t52 the slots use Unity's own nested delegate types for engine-level callbacks, as
    /// opposed to the System generic delegates used elsewhere.
    /// </summary>
    static UnityEngine.Camera.CameraCallback s_t38 = null;
    static UnityEngine.Application.LowMemoryCallback s_t39 = null;
    static UnityEngine.Application.AdvertisingIdentifierCallback s_t40 = null;
    static UnityEngine.Application.LogCallback s_t41 = null;
    static UnityEngine.AudioClip.PCMReaderCallback s_t42 = null;
    static UnityEngine.AudioClip.PCMSetPositionCallback s_t43 = null;
    static System.Action<UnityEngine.AsyncOperation> s_t44 = null;
    static UnityEngine.RectTransform.ReapplyDrivenProperties s_t45 = null;
    static UnityEngine.Video.VideoPlayer.EventHandler s_t46 = null;
    static UnityEngine.Video.VideoPlayer.ErrorEventHandler s_t47 = null;
    static UnityEngine.Video.VideoPlayer.TimeEventHandler s_t48 = null;
    static UnityEngine.Video.VideoPlayer.FrameReadyEventHandler s_t49 = null;
    /// <summary>
    /// OnValidateInput receives the current text, the insertion index and the typed character, and
    /// returns the character actually inserted.
    /// </summary>
    static InputField.OnValidateInput s_t50 = null;
    static UnityEngine.Events.UnityAction<System.String> s_t51 = null;
    static UnityEngine.Canvas.WillRenderCanvases s_t52 = null;
    /// <summary>
    /// The slots from here to s_t60 use delegate types nested in UIController, UIScrollContent and
    /// UIScrollOnCenter.
    /// </summary>
    static UIController.OnOpen s_t53 = null;
    static UIController.OnClose s_t54 = null;
    static UIController.OnHide s_t55 = null;
    static System.Action<UIEvent> s_t56 = null;
    static UIScrollContent.OnInitialize s_t57 = null;
    static UIScrollContent.OnItemChange s_t58 = null;
    static UIScrollContent.OnRootChange s_t59 = null;
    static UIScrollOnCenter.OnUpdatePage s_t60 = null;

    static VelmeNix.CommandHandler s_t62 = null;
    static System.Action<UnityEngine.Color> s_t63 = null;
    static System.Action<UnityEngine.Vector3> s_t64 = null;
    static CGResourceEvent s_t66 = null;
    static CGDataLoadCallback s_t67 = null;
    static CGResourceLoadCallback s_t68 = null;
    static System.Action<System.String> s_t69 = null;
    static System.AsyncCallback s_t70 = null;
    static Man_Role_Show_FixPosCallback s_t71 = null;
    static DownloadTextureCallBack s_t72 = null;
    static DownloadGameobjectTextureCallBack s_t73 = null;
    /// <summary>
    /// This slot's handler takes a FirebaseNotification, the message type of the Firebase.Messaging
    /// namespace imported above.
    /// </summary>
    static System.Action<FirebaseNotification> s_t74 = null;
    /// <summary>
    /// The Adjust SDK callback slots cover attribution plus a success and a failure variant for
    /// both tracked events and sessions.
    /// </summary>
    static System.Action<com.adjust.sdk.AdjustAttribution> s_t75 = null;
    static System.Action<com.adjust.sdk.AdjustEventSuccess> s_t76 = null;
    static System.Action<com.adjust.sdk.AdjustEventFailure> s_t77 = null;
    static System.Action<com.adjust.sdk.AdjustSessionSuccess> s_t78 = null;
    static System.Action<com.adjust.sdk.AdjustSessionFailure> s_t79 = null;
    /// <summary>
    /// Both font slots deal with font texture rebuilds: one uses Unity's dedicated callback type,
    /// and the other takes the Font being rebuilt.
    /// </summary>
    static UnityEngine.Font.FontTextureRebuildCallback s_t80 = null;
    static System.Action<UnityEngine.Font> s_t81 = null;

    /// <summary>
    /// Init only calls Register, so calling it again simply runs Register again.
    /// </summary>
    public static void Init()
    {
        Register();
    }
}
