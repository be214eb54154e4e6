/*
 * Static helpers exposed to Lua scripts: a lazily built set of define strings, string and encoding
 * utilities, transform and layout helpers, DOTween wrappers, and UI event hooks that call back
 * into LuaFunction objects. It also gives access to the Android keyboard and notifications, and
 * captures and shares screenshots. Most methods are thin wrappers. The ones that keep state are
 * the define set, created on the first CheckDefine, and the notification flag. Screenshots run as
 * coroutines started through Coroutines.Start and capture at the end of the frame.
 */
using System;
using System.Text;
using System.Reflection;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using LuaInterface;
using System.Globalization;
using DG.Tweening;
using UnityEngine.EventSystems;
using System.Collections;
using System.IO;
using Assets.SimpleAndroidNotifications;
using Ionic.Zlib;

//可以對App內Lua做的事Delegate
public static class LuaHelper
{                
    // 每次預設防區至少含一個APK會用到的Lua Method Version
    public const int ApkMethodForLuaVer = 20190411;
    /// <summary>
    /// Looks only in the executing assembly, so a class name from another assembly returns null.
    /// </summary>
    public static System.Type GetType(string classname)
    {
        return Assembly.GetExecutingAssembly().GetType(classname);
    }

    // 302 Lua Define設定
    static HashSet<string> defines = null;
    /// <summary>
    /// Seeds the define set; only CheckDefine calls it, and only while the set is still null.
    /// </summary>
    private static void InitAppDefine()
    {
        defines = new HashSet<string>();
        defines.Add("TW");
        defines.Add("FBSDK");
        defines.Add("Release");
        defines.Add("ADJUST_SDK");
    }

    /// <summary>
    /// 檢查APK Lua Method目前版本,避免呼叫Lua提供的全新Method導致不是之前安裝的App而無法執行
    /// ex:確認1.0.0的App不可以呼叫2.0.0新增可呼叫的Method
    /// 不用紀錄App版本,紀錄Lua提供的Method版本號碼
    /// </summary>
    /// <param name="date"></param>
    /// <returns></returns>
    public static bool CheckApkMethodVer(int date)
    { 

        // Lua passes the method version date as an integer, and any date up to the constant
        // passes: 20190301 is accepted, 20190501 is not.
        return date <= ApkMethodForLuaVer;
    }

    /// <summary>
    /// 新增一個define
    /// </summary>
    /// <param name="define"></param>
    public static void AddDefine(string define)
    {
        // Going through CheckDefine makes sure the set exists before it is changed; RemoveDefine
        // relies on the same thing.
        if (!CheckDefine(define))
        {
            defines.Add(define);
        }
    }

    /// <summary>
    /// 移除一個define
    /// </summary>
    /// <param name="define"></param>
    public static void RemoveDefine(string define)
    {
        if (CheckDefine(define))
        {
            defines.Remove(define);
        }
    }

    /// <summary>
    /// 檢查是否有此define
    /// </summary>
    /// <param name="define"></param>
    /// <returns></returns>
    public static bool CheckDefine(string define)
    {
        if (defines == null) InitAppDefine();   //第一次創建
        return defines.Contains(define);
    }

    //SDK Platform Define
    public static bool isApplePlatform => false;
    /// <summary>
    /// Platform flags are fixed values for this Android build and do not query the runtime.
    /// </summary>
    public static bool isAndroidPlatform { get { return true; } }
    public static bool isStandalone { get { return false; } }
    public static bool isEditor { get { return false; } }

    /// <summary>
    /// Raycasts every UI target under the pointer and returns the name of the first result that is
    /// not the pointer's current hit object. Returns an empty string when nothing else is hit.
    /// </summary>
    public static string CheckOverHitObjectName(PointerEventData data)
    {
        List<RaycastResult> results = new List<RaycastResult>();
        UnityEngine.EventSystems.EventSystem.current.RaycastAll(data, results);
        GameObject hitObj = data.pointerCurrentRaycast.gameObject;
        for (int i = 0; i < results.Count; i++)
        {
            if (hitObj != results[i].gameObject)
            {             
                return results[i].gameObject.name;
            }
        }
        return string.Empty;
    }

    public static string GetUnicodeString(byte[] bytes)
    {
        return Encoding.Unicode.GetString(bytes);
    }

    /// <summary>
    /// Counts UTF-16 code units, so a character outside the basic plane counts as two.
    /// </summary>
    public static int GetUnicodeLength(string value)
    {
        return value.Length;
    }

    public static string GetUnicodeSubstring(string value, int startIndex)
    {
        return value.Substring(startIndex);
    }

    public static string GetUnicodeSubstring(string value, int startIndex, int length)
    {
        return value.Substring(startIndex, length);
    }

    /// <summary>
    /// UTF-16 uses two bytes per code unit, so "ab" gives 4.
    /// </summary>
    public static int GetUnicodeToBytesLength(string value)
    {
        return Encoding.Unicode.GetBytes(value).Length;
    }

    public static int GetBig5ToCharLength(string value)
    {
        // Big5 stores ASCII in one byte and Chinese characters in two, so "a" plus one Chinese
        // character gives 3.
        Encoding big5 = Encoding.GetEncoding("big5");
        byte[] bytes = big5.GetBytes(value);
        return bytes.Length;
    }

    /// <summary>
    /// Goes depth first over the whole hierarchy; childCount includes inactive children, so they
    /// are changed too.
    /// </summary>
    public static void SetLayerRecursively(Transform transform, int layer)
    {
        transform.gameObject.layer = layer;
        for (int i = 0; i < transform.childCount; ++i)
        {
            SetLayerRecursively(transform.GetChild(i), layer);
        }
    }

    public static Transform[] GetChildRecursively(Transform transform)
    {
        // The result includes the root transform itself and inactive descendants.
        return transform.GetComponentsInChildren<Transform>(true);
    }
    public static readonly TextureFormat TextureFormat_RGBA32 = TextureFormat.RGBA32;
    public static readonly TextureFormat TextureFormat_RGBA4444 = TextureFormat.RGBA4444;

    public static Transform FindChildRecursively(Transform transform, string name)
    {
        // Returns the first exact, case-sensitive match in GetComponentsInChildren order, which
        // can be the root itself; returns null when no name matches.
        Transform[] children = transform.GetComponentsInChildren<Transform>(true);
        for (int i = 0; i < children.Length; i++)
        {
            if (string.Equals(children[i].name, name))
            {
                return children[i];
            }
        }
        
        return null;
    }

    public static float GetAnimationCurveLastTime(AnimationCurve curve)
    {
        // Unity keeps curve keys sorted by time, so the last key holds the end time.
        return curve[curve.length - 1].time;
    }

    public static float [] GetLayerDistances(params object[] layers)
    {
        // Unity has 32 layers, so the array holds one distance per layer, and layers not listed
        // stay 0.
        float[] result = new float[32];
        // Arguments come from Lua as (layer, distance) pairs and a trailing unpaired value is
        // dropped: (8, 50, 9, 100, 3) gives count 2, result[8] = 50 and result[9] = 100.
        int count = Mathf.FloorToInt(layers.Length * 0.5f);
        for (int i = 0; i < count; i++)
        {
            // Lua numbers arrive boxed as double, so each one is unboxed as double before it is
            // converted.
            result[(int)(double)layers[i * 2]] = (float)(double)layers[i * 2 + 1];
        }
        
        return result;
    }

    public static void CopyComponent(Component original, GameObject destination)
    {
        // Copies each public field of the original onto the component of the same type that the
        // destination already has; properties and non-public fields are not copied.
        Type type = original.GetType();
        Component copy = destination.GetComponent(type);        
        FieldInfo[] fields = type.GetFields();
        foreach (FieldInfo field in fields)
        {
            field.SetValue(copy, field.GetValue(original));
        }
    }

    public static void SetLayoutGroupPadding(uint type, GameObject gameObject, int left, int right, int top, int bottom)
    {
        LayoutGroup layout = null;
        // Type codes are 1 vertical, 2 horizontal and 3 grid; any other code, or a missing
        // component, leaves the padding unchanged.
        switch (type)
        {
            case 1:
                layout = gameObject.GetComponent(typeof(VerticalLayoutGroup)) as VerticalLayoutGroup;
                break;
            case 2:
                layout = gameObject.GetComponent(typeof(HorizontalLayoutGroup)) as HorizontalLayoutGroup;
                break;
            case 3:
                layout = gameObject.GetComponent(typeof(GridLayoutGroup)) as GridLayoutGroup;
                break;
        }

        if (layout == null)
        {
            return;
        }

        layout.padding.left = left;
        layout.padding.right = right;
        layout.padding.top = top;
        layout.padding.bottom = bottom;
    }

    public static string StringTrim(string text)
    {
        return text.Trim();
    }

    public static string StringReplace(string text, string oldValue, string newValue)
    {
        return text.Replace(oldValue, newValue);
    }
    public static string GetMoneyString(double value)
    {
        // Positive values get thousands separators and no decimals, so 1234567.4 gives
        // "1,234,567"; zero and negatives give "0".
        if (value > 0.0f)
        {
            return value.ToString("#,#", CultureInfo.InvariantCulture);
        }
        return "0";
    }
    public static string EscapeURL(string url)
    {
        return WWW.EscapeURL(url).Replace("+", "%20");
    }

    public static byte[] ToUTF8Bytes(string value)
    {
        return Encoding.UTF8.GetBytes(value);
    }

    public static string MD5(string value)
    {
        // Hashes the UTF-8 bytes of the string through CommonUtils.MD5.
        UTF8Encoding encoding = new UTF8Encoding();
        var data = encoding.GetBytes(value);
        return CommonUtils.MD5(data);
    }

    public static Vector3[] ToArray(params object[] args)
    {
        Vector3[] result = new Vector3[args.Length];
        for (int i = 0; i < args.Length; i++)
        {
            // Each argument must be a boxed Vector3; any other type throws InvalidCastException.
            result[i] = (Vector3)args[i];
        }
        return result;
    }

    public static Tweener TweenColor(Action<Color> setter, Color startValue, Color endValue, float duration, Ease easeType, LuaFunction callback, params object[] args)
    {
        // The getter always returns startValue, so the tween starts there whatever the target's
        // current color is; each step is written back through the setter that Lua passes in.
        Color getter() { return startValue; }
        return
            DOTween.To(getter, x => setter(x), endValue, duration)
                   .SetEase(easeType)
                   .OnComplete(() => callback.Call(args));
    }

    public static Tweener TweenVector3(Action<Vector3> setter, Vector3 startValue, Vector3 endValue, float duration, Ease easeType, LuaFunction callback, params object[] args)
    {
        Vector3 getter() { return startValue; }
        return
            DOTween.To(getter, x => setter(x), endValue, duration)
                   .SetEase(easeType)
                   .OnComplete(() => callback.Call(args));
    }

    public static Tweener TweenVector3s(Action<Vector3> setter, Vector3 startValue, Vector3[] endValues, float duration, Ease easeType, LuaFunction callback, params object[] args)
    {
        int count = endValues.Length;
        // The total duration is split evenly across the waypoints: 3 seconds over three end values
        // gives 1 second per segment.
        duration /= count;
        float[] durations = new float[count];
        for (int i = 0; i < count; i++)
        {
            durations[i] = duration;
        }

        Vector3 getter() { return startValue; }
        // Here the callback is optional and is skipped when null.
        return
            DOTween.ToArray(getter, x => setter(x), endValues, durations)
            .SetEase(easeType)
            .OnComplete(() => { if (callback != null) callback.Call(args); });
    }

    public static bool TweenIsPlaying(Tweener tweener)
    {
        if (tweener == null) return false;
        return tweener.IsPlaying();
    }

    public static void TweenKill(Tweener tweener, bool complete)
    {
        if (tweener == null) return;
        // With complete true, DOTween jumps the tween to its end, which runs its OnComplete
        // callback, before killing it.
        tweener.Kill(complete);
    }

    public static float GetPreferredWidth(RectTransform rectTransform)
    {
        return LayoutUtility.GetPreferredWidth(rectTransform);
    }

    public static Color GetColor(byte r, byte g, byte b, byte a)
    {
        // Color32 converts implicitly, mapping 0–255 onto 0–1, so 255 becomes 1.0 and 51 becomes
        // 0.2.
        return new Color32(r, g, b, a);
    }

    public static void SetColor(Graphic graphic, Color color)
    {
        graphic.color = color;
    }

    public static void AddDropDownOption(Dropdown dropdown, string option)
    {
        // Dropdown.AddOptions takes a list, so the single option is wrapped in one.
        List<string> optionList = new List<string>(1);
        optionList.Add(option);
        dropdown.AddOptions(optionList);
    }

    public static void AddToggleOnValueChangeEvent(Toggle toggle, LuaFunction luaFunction)
    {        
        // Each call adds another listener; registering twice makes the Lua function run twice per
        // change.
        toggle.onValueChanged.AddListener(delegate (bool b)
        {            
            luaFunction.Call(b);
        });
    }

    public static void SetInputFieldOnValidateInput(InputField inputField, LuaFunction luaFunction)
    {
        // The Lua function receives the text, the caret index and the typed character as a
        // one-character string, and returns the character to insert.
        inputField.onValidateInput += (string text, int charIndex, char addedChar) =>
        {
            string result = luaFunction.Invoke<string, int, string, string>(text, charIndex, addedChar.ToString());            
            // An empty or null result becomes '\0', which InputField treats as rejecting the
            // character; char.Parse throws unless the result is exactly one character.
            return string.IsNullOrEmpty(result) ? '\0' : char.Parse(result);
        };
    }

    public static void AddInputFieldValueChangeEvent(InputField inputField, LuaFunction luaFunction)
    {
        inputField.onValueChanged.AddListener(delegate (string str)
        {
            luaFunction.Call(str);
        });
    }

    public static void AddInputFieldOnEndEdit(InputField inputField, LuaFunction luaFunction)
    {
        inputField.onEndEdit.AddListener(delegate (string input)
        {
            luaFunction.Call(input);
        });
    }

    public static void AddSliderValueChangeEvent(Slider slider, LuaFunction luaFunction)
    {
        slider.onValueChanged.AddListener(delegate (float value)
        {
            luaFunction.Call(value);
        });
    }

    public static void SetMainCameraRaycasterEnabled(bool enabled)
    {
        // Camera.main must exist; a camera without a PhysicsRaycaster is left as it is.
        var raycaster = Camera.main.GetComponent<PhysicsRaycaster>();
        if (raycaster != null)
        {
            raycaster.enabled = enabled;
        }
    }

    public static void SetPreferredWidth(RectTransform item, float Width)
    {
        LayoutElement LayoutElement = item.GetComponent(typeof(LayoutElement)) as LayoutElement;
        if (LayoutElement != null)
        {
            LayoutElement.preferredWidth = Width;
            // Forces a layout pass so layout queries in the same frame see the new width; the
            // height setter does not do this.
            Canvas.ForceUpdateCanvases();
        }
    }

    public static void SetPreferredHeight(RectTransform item, float height)
    {
        LayoutElement LayoutElement = item.GetComponent(typeof(LayoutElement)) as LayoutElement;
        if (LayoutElement != null)
        {
            LayoutElement.preferredHeight = height;
        }
    }

    public static float TouchScreenKeyboardHeightRatio()
    {
        if (!TouchScreenKeyboard.isSupported) 
            return 0;
       
        // Reads the current activity's player object through JNI to reach its view, for the
        // visible frame, and its window's decor view, for the full height.
        using (var unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) 
        {
            AndroidJavaObject view = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity")
                .Get<AndroidJavaObject>("mUnityPlayer")
                .Call<AndroidJavaObject>("getView");
            AndroidJavaObject mUnityPlayer = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity")
                .Get<AndroidJavaObject>("mUnityPlayer")
                .Get<AndroidJavaObject>("b");
            AndroidJavaObject mDecorView = mUnityPlayer.Call<AndroidJavaObject>("getWindow").Call<AndroidJavaObject>("getDecorView");
            // For example, a 1920-pixel decor view with a 1200-pixel visible frame gives (1920 -
            // 1200) / 1920 = 0.375.
            int realheight = mDecorView.Call<int>("getHeight");
            using (var rect = new AndroidJavaObject("android.graphics.Rect"))
            {
                view.Call("getWindowVisibleDisplayFrame", rect);
                // Compares the visible frame height with the decor view's height to get the fraction
                // of the window hidden by the keyboard.
                return (float)(realheight - rect.Call<int>("height")) / realheight; 
            }
        }
    }
    
    public static void PlayMovie(string fileName)
    {
        Handheld.PlayFullScreenMovie(fileName, Color.black, UnityEngine.FullScreenMovieControlMode.Hidden, FullScreenMovieScalingMode.AspectFit);
    }

    public static void SetAnimator(Animator animator, RuntimeAnimatorController animatorController)
    {
        animator.runtimeAnimatorController = animatorController;
    }
	
	public static int DayOfWeek(DateTime dateTime)
	{
		// DayOfWeek counts from Sunday = 0 to Saturday = 6.
		return (int)dateTime.DayOfWeek;
	}

    public static void InitNotification()
    {
        if (initNotification) return;
        initNotification = true;
    }
    static List<int> notificationIndex = new List<int>();
    public static void SaveNotifications(string fileName)
    {

    }

    public static void ClearAllNotifications(string fileName = "")
    {
        Assets.SimpleAndroidNotifications.NotificationManager.CancelAll();
    }
    static bool initNotification = false;
    public static void AddNotifications(long secondsFromNow, string title, string subtitle, string content)
    {
        // Each notification gets a random Id from 0 up to, but not including, int.MaxValue, and
        // fires secondsFromNow seconds after the call.
        Assets.SimpleAndroidNotifications.NotificationManager.SendCustom(new NotificationParams
        {
            Id = UnityEngine.Random.Range(0, int.MaxValue),
            Delay = TimeSpan.FromSeconds(secondsFromNow),
            Title = title,
            Message = subtitle,
            Ticker = content,
            Sound = true,
            Vibrate = true,
            Light = true,
            LargeIcon = "app_icon"
        });
    }

    public static void ShaderKeywordSwitch(GameObject gameObject, string key, bool switchOn)
    {
        Renderer[] renderers = gameObject.GetComponentsInChildren<Renderer>(true);
        foreach (Renderer renderer in renderers)
        {
            // Renderer.materials returns per-renderer material instances, so changing their
            // keywords leaves the shared materials as they are.
            foreach (Material material in renderer.materials)
            {
                List<string> keywords = new List<string>();
                keywords.AddRange(material.shaderKeywords);
                // Adding checks for the key first so it is never listed twice; removing a key that
                // is absent changes nothing.
                if (switchOn)
                {
                    if (!keywords.Contains(key))
                        keywords.Add(key);
                }
                else
                {
                    if (keywords.Contains(key))
                        keywords.Remove(key);
                }

                material.shaderKeywords = keywords.ToArray();
            }
        }
    }

    // Return App BuildVersion
    public static string GetBuildVer()
    {
        // This is the same build tag that Lua.Initialize puts in its download path.
        string BuildAppVersion = "TW";
        return BuildAppVersion;
    }

    /// <summary>
    /// 每次更新來更新的resourceVersion把它回傳給Lua
    /// </summary>
    /// <returns>string.</returns>
    public static string GetResourceVersion()
    {
        return CGResource.resourceVersion;
    }

    public static bool TakeScreenShot(string album, string imgName)
    {
        Debug.Log("檢查權限");
        var permission = NativeGallery.CheckPermission(false);
        // A denied permission opens the app settings when that is possible, and the method returns
        // false.
        if (permission == NativeGallery.Permission.Denied)
        {
            if (NativeGallery.CanOpenSettings())
            {
                NativeGallery.OpenSettings();
            }
            return false;
        }
        else if (permission == NativeGallery.Permission.ShouldAsk)
        {
            // Permission is requested only when settings can be opened; otherwise, or if the
            // request is not granted, nothing is captured.
            if (!NativeGallery.CanOpenSettings())
            {
                return false;
            }
            if (NativeGallery.RequestPermission(false) != NativeGallery.Permission.Granted)
            {
                return false;
            }
        }
        Debug.Log("已經確認完權限，要開始截圖");
        // True means only that the capture was scheduled; the coroutine saves the image later.
        Coroutines.Start(MakeScreenshot(album, imgName));
        return true;
    }

    private static IEnumerator MakeScreenshot(string album, string imgName)
    {
        // ReadPixels must run after the frame has finished rendering, so the capture waits for the
        // end of the frame.
        yield return new WaitForEndOfFrame();

        Texture2D screenShot = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
        screenShot.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
        screenShot.Apply();

        Debug.Log("Permission result: " + NativeGallery.SaveImageToGallery(screenShot, album, imgName));
        // The texture is destroyed after saving so its memory is released.
        UnityEngine.Object.Destroy(screenShot);
    }

    public static void Share()
    {
        Coroutines.Start(TakeSSAndShare());
    }

    private static IEnumerator TakeSSAndShare()
    {
        yield return new WaitForEndOfFrame();

        Texture2D ss = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
        ss.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
        ss.Apply();

        // The file name in the temporary cache is fixed, so each share overwrites the previous
        // image.
        string filePath = Path.Combine(Application.temporaryCachePath, "shared img.png");
        File.WriteAllBytes(filePath, ss.EncodeToPNG());

        // To avoid memory leaks
        UnityEngine.Object.Destroy(ss);

        new NativeShare().AddFile(filePath)
            .SetSubject(string.Empty).SetText(string.Empty)
            .Share();
    }
}
