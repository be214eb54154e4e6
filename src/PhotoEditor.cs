/*
 * Manages player headshot pictures: uploading a picked photo, deleting it on the server, and
 * downloading pictures by a key built from kind, server id, player id and version. Downloaded
 * pictures are kept in a local file cache and in static in-memory caches that share that key.
 * TakePhotoPick saves the ids and asks the Android activity to open a picker, and HeadImage then
 * passes them to UploadImage, whose UploadJPG coroutine reports its result code to the Lua
 * function UpdateUIPhoto. loadTexture serves a single callback from the weak-reference cache or
 * through DownloadHeadshot. loadGameObjectTexture and loadGameObjectAssTexture gather every
 * GameObject waiting on one key, so a single download answers them all through
 * ReturnAllGameobjectTexturet. HeadShotControler, set by CreateObject, turns most public entry
 * points off, and AddTempTexture may resize and compress each picture before caching it.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

/// <summary>
/// 頭像上傳 頭像擷取
/// </summary>

public class PhotoEditor : MonoBehaviour
{
	#region 上傳用
	private static string HeashotFile = "file://" + Application.persistentDataPath + "/headshot/";
	private const string HeadshotPic = "MyHeadShot.jpg";
	/// <summary>
	/// Seconds that each upload, delete or remote download may run before it is abandoned;
	/// CreateObject overwrites it with its aTimeout argument.
	/// </summary>
	private static float MAXWAITINGTIME = 5.0f;
	/// <summary>
	/// JPEG bytes for the upload in progress; UploadJPG fills it before building the form and sets
	/// it back to null afterwards.
	/// </summary>
	private byte[] m_UploadData;

	private const string OtherHSFile = "Other/";

	/// <summary>
	/// When false, most public methods return at once or answer their callbacks with null.
	/// </summary>
	private static bool HeadShotControler = true;

	//传输URL
	private const string m_UpLoadURL = "/AvatarUpLoad/PlayerAvatar.php";
	private const string m_DeleteURL = "/AvatarUpLoad/delete.php";
	private const string m_DownLoadURL = "/Avatar/";
	private const string m_TokenStr = "YOUR_VERIFICATION_TOKEN";
	/// <summary>
	/// Appended to every request with the current time as an OLE Automation date, for example
	/// "?timestamp=45000.5", so each request URL carries a different query.
	/// </summary>
	private const string SendTimestamp = "?timestamp={0}";
	/// <summary>
	/// Subfolder passed to RMSGlobal.GetLocalFilePath for the disk cache; each cached picture is
	/// stored there under its bare key, with no extension.
	/// </summary>
	private const string tempFolderName = "temp/";

	//上傳用
	static bool tempResult;
	/// <summary>
	/// Base URLs set by CreateObject; the upload and delete scripts hang off uploadAddress, and
	/// picture files hang off downloadAddress.
	/// </summary>
	static string uploadAddress;
	static string downloadAddress;
	static string picName;
	/// <summary>
	/// Last server result, shared by the upload and delete coroutines; "7" marks a failure, and
	/// UploadJPG treats a first character of "9" as success.
	/// </summary>
	static string aRes;
	#endregion
	
	#region 暫存用
	/// <summary>
	/// Key to a weak reference to the processed texture. Entries die when the texture is collected,
	/// so every reader checks IsAlive or Target, and the entry count plus tempCallback's count is
	/// held against TextureAmountLimit.
	/// </summary>
	private static Dictionary<string,WeakReference> tempTexture = new Dictionary<string,WeakReference>();
	/// <summary>
	/// Keys whose download produced no picture; every value stored here is null, so callbacks
	/// served from this map receive null.
	/// </summary>
	private static Dictionary<string, Texture2D> tempNoPhoto = new Dictionary<string, Texture2D>();
	/// <summary>
	/// First sex value given for a key whose GameObject download is still pending.
	/// </summary>
	private static Dictionary<string,int> tempSex = new Dictionary<string,int>();
	/// <summary>
	/// GameObjects waiting for each key's download; all of them are answered together by
	/// ReturnAllGameobjectTexturet.
	/// </summary>
	private static Dictionary<string,List<GameObject>> tempGameObject = new Dictionary<string,List<GameObject>>();
	/// <summary>
	/// Callback stored for a pending key. The presence of a key here marks its download as in
	/// flight, and this entry, tempSex and tempGameObject are removed together when it finishes.
	/// </summary>
	private static Dictionary<string,DownloadGameobjectTextureCallBack> tempCallback = new Dictionary<string,DownloadGameobjectTextureCallBack>();
	private static GameObject m_gameobject;
	
	/// <summary>
	/// Ids saved by TakePhotoPick and used by HeadImage; the int overload does not set myKind.
	/// </summary>
	private static string myKind;
	private static string mySID;
	private static string myID;
	private static string myVer;

	#endregion

	#region 資產圖示編輯
	/// <summary>
	/// Weak references to kind "2" pictures, kept by UpdateAssPicInfo and read first by
	/// loadGameObjectAssTexture.
	/// </summary>
	private static Dictionary<string, WeakReference> tempAssPic = new Dictionary<string,WeakReference>();
	#endregion
	
	#region Singleton
	private static PhotoEditor m_Instance;

	/// <value>The instance.</value>
	public static PhotoEditor instance
	{
		get
		{
			if(m_Instance == null)
			{
				if(m_Instance == null)
				{
					// Creates a new GameObject named after the type and adds the component; Awake
					// then assigns the same instance.
					m_Instance = new GameObject(typeof(PhotoEditor).ToString()).AddComponent<PhotoEditor>();
				}
			}
			return m_Instance;
		}
	}
	
	void Awake()
	{
		// A PhotoEditor placed in a scene also takes over the instance, replacing any earlier one.
		m_Instance = this;
	}
	
	void Start()
	{
	}

	void OnDestroy()
	{
	}


	#endregion

	public static bool ResizeUploadTexture = true;
	public static bool ResizeDownloadTexture = true;
	/// <summary>
	/// 頭像尺寸
	/// </summary>
	public static int TextureSize = 512;
	/// <summary>
	/// 頭像數量上限
	/// </summary>
	public static int TextureAmountLimit = 100;
	/// <summary>
	/// 是否壓縮頭像資料大小（啟用 ETC 壓縮）
	/// </summary>
	public static bool CompressTexture = true;
	/// <summary>
	/// 是否要求高品質頭像壓縮（會降低效能）
	/// </summary>
	public static bool CompressTexture_HighQuality = true;
	/// <summary>
	/// 檢查此頭像是否仍在使用中的間隔（以秒為單位）
	/// </summary>
	/// <value>The check texture interval.</value>
	public static float CheckTextureInterval = 10F;
	/// <summary>
	/// Earliest realtimeSinceStartup at which the over-limit cleanup may run again; it starts at 0,
	/// so the first over-limit request cleans up at once.
	/// </summary>
	private static float NextCheckTextureStateTime = 0;
	
	/// <summary>
	/// Creates the object.
	/// </summary>
	/// <param name="upAddr">Up address.</param>
	/// <param name="downAddr">Down address.</param>
	/// <param name="aTimeout">A timeout.</param>
	/// <param name="HSControl">If set to <c>true</c> h scontrol.</param>
	public static void CreateObject(string upAddr,string downAddr,float aTimeout = 5.0f,bool HSControl = true)
	{
		// A null or blank upAddr selects built-in addresses, ignores downAddr and forces the
		// feature off whatever HSControl says.
		if(upAddr == null || upAddr.Trim() == string.Empty)
		{
			uploadAddress = "http://avatar-upload.example/LBM//" + "TW" + "/BigHead";
			downloadAddress = "http://avatar-download.example/LBM//" + "TW" + "/BigHead";
			HSControl = false;
		}
		else
		{
			uploadAddress = upAddr;
			downloadAddress = downAddr;
		}
		Debug.Log("Create PhotoEditor");
		HeadShotControler = HSControl;
		
		// Sets the Lua-side define to match the gate, so Lua code can see whether custom headshots
		// are enabled.
		if(HeadShotControler)
		{
            LuaHelper.AddDefine("CustomizedHeadshot");
		}
		else
		{
            LuaHelper.RemoveDefine("CustomizedHeadshot");
		}
		// The new timeout applies to every request started after this call.
		MAXWAITINGTIME = aTimeout;
	}

	/// <summary>
	/// 進入遊戲場景, 會清除temptexture
	/// </summary>
	public static void ClearPhoto()
	{
		// Only drops the cache entries; unlike ClearTempTexture, it destroys no textures.
		tempTexture.Clear();
		tempAssPic.Clear();
	}
	
	private static string getKey(string akind, string serverID, string ManID, string ver)
	{
		// For example, kind "1", server "3", player "42" and version "5" give "1__3__42__5"; the
		// same string names the disk cache file and, with ".jpg", the server file.
		return akind + "__" + serverID + "__" + ManID + "__" + ver;
	}

	/// <summary>
	/// 請求 Android 端開啟拍照或選擇照片
	/// </summary>
	/// <param name='serverID'>
	/// Server I.
	/// </param>
	/// <param name='ManID'>
	/// Man I.
	/// </param>
	public static void TakePhotoPick(string akind, string serverID, string ManID, string ver)
	{
		// The ids are stored before the gate check, so they are replaced even when the feature is
		// off.
		myKind = akind;
		mySID = serverID;
		myID = ManID;
		myVer = ver;

		if(!HeadShotControler)
			return;
	
		// Calls TakePickChoose on the current Unity Android activity and passes it the persistent
		// data path; this only works in an Android player whose activity defines that method.
		AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject Currentactivity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		Currentactivity.Call("TakePickChoose", new object[] {Application.persistentDataPath});
	}

	/// <summary>
	/// This overload stores the ids for the later HeadImage upload; it has no kind, so the kind is
	/// whatever the string overload saved last.
	/// </summary>
	public static void TakePhotoPick(int serverID, int ManID, int ver)
	{	
		mySID = serverID.ToString();
		myID = ManID.ToString();
		myVer = ver.ToString();

		if(!HeadShotControler)
			return;
		
		Debug.LogWarning("android TakePhotoPick " + string.Format("serverid: {0:D} manid: {1:D}  ver: {2:D}", serverID, ManID, ver));
		AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject Currentactivity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		Currentactivity.Call("TakePickChoose", new object[] {Application.persistentDataPath});
	}

	/// <summary>
	/// The string argument is only logged. The upload uses the ids saved by TakePhotoPick, which
	/// are then emptied, so a second call without a new pick uploads with empty ids.
	/// </summary>
	void HeadImage(string str)
	{	
		if(!HeadShotControler)
			return;
		Debug.LogWarning("android " + str);
		PhotoEditor.UploadImage(myKind, mySID, myID, myVer);
		myKind = string.Empty;
		mySID = string.Empty;
		myID = string.Empty;
		myVer = string.Empty;
	}

	/// <summary>
	/// Uploads the image.
	/// </summary>
	/// <param name='serverID'>
	/// Server I.
	/// </param>
	/// <param name='ManID'>
	/// Man I.
	/// </param>
	public static int UploadImage(string akind, string serverID, string ManID, string ver)
	{
		if(!HeadShotControler)
			return 7;
		
		// The file name travels to UploadJPG as an argument, so picName is emptied right after the
		// coroutine starts.
		picName = PhotoEditor.HeadshotPic;
		Coroutines.Start(PhotoEditor.instance.UploadJPG(akind, serverID, ManID, ver, picName));
		picName = string.Empty;
		// Returns aRes as it stands when this line runs; the result of this upload reaches Lua
		// through UpdateUIPhoto when the coroutine ends.
		return CommonUtils.ToInt(aRes);
	}

	public static void DeletePhoto(string akind, string serverID, string ManID, string ver)
	{
		if(!HeadShotControler)
			return;
		
		Coroutines.Start(PhotoEditor.instance.DeleteFTPPhoto(akind, serverID, ManID, ver));

		// The cache entry is dropped at once, without waiting for the server's answer;
		// DeleteFTPPhoto drops it again and also deletes the local file.
		string akey = getKey(akind, serverID, ManID, ver);
		if(tempTexture.ContainsKey(akey))
			tempTexture.Remove(akey);
	}
	
	IEnumerator UploadJPG(string aKind, string sid, string mid, string ver, string filename)
	{//MyHeadshot.jpg
		string path;
		// The path is always the fixed headshot file; the filename parameter only names the form
		// field's file.
		path = PhotoEditor.HeashotFile + PhotoEditor.HeadshotPic;
		Debug.Log("Strat loading photo:" + path);
		
		Texture2D tex = null;
		var www = new WWW(path);
		yield return www;

		if (www.isDone && www.error == null)
		{
			tex = www.texture;
			// Pictures wider than TextureSize are resampled to a TextureSize-square texture at u =
			// i/TextureSize, so a 1024×768 photo becomes 512×512 and its aspect ratio is not kept;
			// the original is destroyed afterwards.
			if (ResizeUploadTexture && tex.width > TextureSize)
			{
				var source = tex;
				tex = new Texture2D(TextureSize, TextureSize, TextureFormat.RGB24, false);
				var distance = 1.0f / TextureSize;
				for (var i = 0; i < TextureSize; i++)
				{
					for (var j = 0; j < TextureSize; j++)
					{
						tex.SetPixel(i, j, source.GetPixelBilinear(i * distance, j * distance));
					}
				}
				UnityEngine.Object.Destroy(source);
			}
			m_UploadData = tex.EncodeToJPG();
		}
		else
		{
			// Fallback when the WWW load fails: the file bytes are read directly, and LoadImage
			// replaces the 128×128 placeholder size with the decoded image size.
			var data = System.IO.File.ReadAllBytes(path.Substring("file://".Length));
			tex = new Texture2D(128, 128, TextureFormat.RGBA32, false);
			tex.name = "Temp Upload Texture";
			if (tex.LoadImage(data))
				m_UploadData = tex.EncodeToJPG();
			else
			{
				// A picture that does not decode is not uploaded; the UI is told the upload failed.
				UnityEngine.Object.Destroy(tex);
				aRes = "7";
				Lua.DoFunction("UI", "UpdateUIPhoto", new object[] {CommonUtils.ToInt(aRes)});
				yield break;
			}
		}
		// Only the encoded bytes are needed from here on, so the texture is released.
		UnityEngine.Object.Destroy(tex);
		
		Debug.Log("UploadJPG");
		// Preset to the failure code so aRes reads as a failure while the request is running.
		aRes = "7";

		WWWForm form = new WWWForm();
		form.AddField("verificationToken", m_TokenStr);
		form.AddField("photoKind", aKind);
		form.AddField("serverID", sid);
		form.AddField("playerID", mid);
		form.AddField("ver", ver);
		form.AddBinaryData("fileUpload", m_UploadData, filename, "image/jpg"); 
		string timemark = string.Format(SendTimestamp, DateTime.Now.ToOADate().ToString());
		
		float timer = 0;
		bool failed = false;
		
		string address = uploadAddress + PhotoEditor.m_UpLoadURL + timemark;
		Debug.LogWarning("UploadJPG address = " + address);
		WWW w = new WWW(address, form);
		// Time.deltaTime is added once per frame, so with the default 5 s the request is abandoned
		// on the first frame after five seconds have passed.
		while (!w.isDone)
		{
			if(timer > PhotoEditor.MAXWAITINGTIME)
			{
				Debug.LogError("UploadJPG timerout");
				failed = true;
				break;
			}
			timer += Time.deltaTime;
			yield return null;
		}
		
		if(failed)
			w.Dispose();
		else
			yield return w;
		// A timeout or a transport error becomes "7"; otherwise the response body becomes the
		// result.
		if(failed || !String.IsNullOrEmpty(w.error))
		{
			aRes = "7";
		}
		else
		{
			aRes = w.text;
		}
		Debug.Log("aRes = " + aRes);
		w.Dispose();
		w = null;
		m_UploadData = null;
		Debug.Log("finish UploadJPG");
		// Only the first character is kept, so a reply of "9ok" becomes "9".
		if (!string.IsNullOrEmpty(aRes))
			aRes = aRes.Substring(0,1);
		string key = getKey(aKind, sid, mid, ver);
		// On success the cached textures and the cached local file for this key are dropped, so
		// the next load fetches the new picture from the server.
		if (aRes == "9")
		{
			if(tempTexture.ContainsKey(key))
				tempTexture.Remove(key);
			
			if(tempAssPic.ContainsKey(key))
				tempAssPic.Remove(key);
			Debug.Log("上傳照片成功");
			string localPath = RMSGlobal.GetLocalFilePath(tempFolderName + key).Trim();
			if(File.Exists(localPath))
				File.Delete(localPath);
		}
		else
		{
			Debug.Log("上傳照片失敗  回傳碼:" + aRes);
		}
		Lua.DoFunction("UI", "UpdateUIPhoto", new object[] {CommonUtils.ToInt(aRes)});
	}
	
	#region 通用用
	
	/// <summary>
	/// 不用置物件
	/// </summary>
	/// <param name="serverID"></param>
	/// <param name="ManId"></param>
	/// <param name="ver"></param>
	/// <param name="aCallBack"></param>
	/// <param name="aforceDownload">If set to <c>true</c> aforce download.</param>
	public static void loadTexture(string aKind, string serverID, string ManId, string ver, DownloadTextureCallBack aCallBack, bool aforceDownload = false)
	{
		// When the feature is off the callback gets null, but the invalid-argument check below
		// returns without calling the callback at all.
		if(!HeadShotControler)
		{
			aCallBack(null);
			return;
		}
		
		if(serverID == null || serverID.Trim() == string.Empty ||
		   ManId == null || ManId.Trim() == string.Empty ||
		   aCallBack == null || ver == "0" ||
		   ver == null)
			return;

		string akey = getKey(aKind, serverID, ManId, ver);
		// A live cached texture is returned synchronously; a dead entry is removed so that a
		// download follows.
		if(tempTexture.ContainsKey(akey))
		{
			if(tempTexture[akey].IsAlive)
			{
				aCallBack(tempTexture[akey].Target as Texture2D);
				return;
			}
			else
				tempTexture.Remove(akey);
		}
		if(!tempTexture.ContainsKey(akey))
		{
			// The limit counts cached textures plus pending GameObject downloads. At most once per
			// CheckTextureInterval, collection runs in Lua and .NET and unused assets are unloaded
			// so weak targets can die, dead entries are pruned, and the count is checked again;
			// with the default limit of 100, a count still at 100 answers null.
			if(tempTexture.Count + tempCallback.Count >= TextureAmountLimit)
			{
				if (Time.realtimeSinceStartup > NextCheckTextureStateTime)
				{
					NextCheckTextureStateTime = Time.realtimeSinceStartup + CheckTextureInterval;
					Lua.MemoryCollect();
					System.GC.Collect();
					Resources.UnloadUnusedAssets();
					foreach (var t in tempTexture.ToArray())
					{
						if (!t.Value.IsAlive)
							tempTexture.Remove(t.Key);
					}
				}
				
				if(tempTexture.Count + tempCallback.Count >= TextureAmountLimit)
				{
					aCallBack(null);
					return;
				}
			}
		}
		// Each download answers the caller that started it.
		Coroutines.Start(PhotoEditor.instance.DownloadHeadshot(aKind, serverID, ManId, ver, aforceDownload, aCallBack));
	}
	
	IEnumerator DownloadHeadshot(string aKind, string sid, string mid, string ver, bool forceDownload, DownloadTextureCallBack aCallBack)
	{
		string timemark = string.Format(SendTimestamp, DateTime.Now.ToOADate().ToString());
		
		string key = getKey(aKind, sid, mid, ver);

		float timer = 0;
		bool failed = false;
		string localPath = RMSGlobal.GetLocalFilePath(tempFolderName + key).Trim();
		// A picture in the disk cache is used unless forceDownload is set.
		if(File.Exists(localPath) && !forceDownload)
		{
			Debug.LogWarning("Load localHeadshot  = " + localPath);
			var www = new WWW("file://" + localPath);
			while (!www.isDone)
			{
				// Local loads are polled each fixed update and have no timeout.
				yield return new WaitForFixedUpdate();
			}
			if(aCallBack != null)
			{
				if(www.error != null)
				{
					aCallBack(null);
				}
				else
				{
					// AddTempTexture may swap in a resized copy, or keep an existing entry, so the
					// callback gets whatever the cache holds afterwards, which is null if nothing
					// was added.
					AddTempTexture(key, www.texture);
					WeakReference wr = null;
					Texture2D tex = null;
					if (tempTexture.TryGetValue(key, out wr))
						tex = wr.Target as Texture2D;
					aCallBack(tex);
					// Kind "2" pictures are also recorded in tempAssPic for
					// loadGameObjectAssTexture.
					if(aKind == "2")
						UpdateAssPicInfo(aKind, sid, mid, ver, tex);
				}
			}
			www.Dispose();
		}
		else
		{
			string address = downloadAddress + m_DownLoadURL + key + ".jpg"  + timemark;
			Debug.LogWarning("DownloadHeadshot address = " + address);
			var www = new WWW(address);

			while (!www.isDone)
			{
				if(timer > PhotoEditor.MAXWAITINGTIME)
				{
					Debug.LogError("DownloadHeadshot timerout");
					failed = true;
					break;
				}
				timer += Time.deltaTime;
				yield return null;
			}
			
			if(failed)
				www.Dispose();
			else
				yield return www;
			if(aCallBack != null)
			{
				if(failed || www.error != null)
				{
					aCallBack(null);
				}
				else
				{
					key = getKey(aKind, sid, mid, ver);
					AddTempTexture(key, www.texture);
					WeakReference wr = null;
					Texture2D tex = null;
					if (tempTexture.TryGetValue(key, out wr))
						tex = wr.Target as Texture2D;
					aCallBack(tex);
					if(aKind == "2")
						UpdateAssPicInfo(aKind, sid, mid, ver, tex);
					
					// The raw downloaded bytes are written to the disk cache, creating the folder
					// first, so the next request for this key loads from disk.
					localPath = RMSGlobal.GetLocalFilePath(tempFolderName + key).Trim();
					string localDir = Path.GetDirectoryName(localPath);
					if(!Directory.Exists(localDir))
						Directory.CreateDirectory(localDir);
					File.WriteAllBytes(localPath, www.bytes);
				}
			}
			www.Dispose();
		}
	}
	
	/// <summary>
	/// 有置物件用
	/// </summary>
	/// <param name="serverID"></param>
	/// <param name="ManId"></param>
	/// <param name="ver"></param>
	/// <param name="item"></param>
	/// <param name="aCallBack"></param>
	/// <param name="aforceDownload">If set to <c>true</c> aforce download.</param>
	public static void loadGameObjectTexture(string aKind, string serverID, string ManId, int aSex, string ver, GameObject item, DownloadGameobjectTextureCallBack aCallBack, string confirm, bool aforceDownload = false)
	{
		if(!HeadShotControler)
		{
			aCallBack(aSex, item, null, confirm);
			return;
		}
		
		if(serverID == null || serverID.Trim() == string.Empty ||
		   ManId == null || ManId.Trim() == string.Empty ||
		   aCallBack == null || ver == "0" ||
		   ver == null)
		{
			// Unlike loadTexture, invalid arguments are answered with null.
			aCallBack(aSex, item, null, confirm);
			return;
		}
		
		// Removes this item from every pending list, so an object requested again for a new key is
		// not also answered for an older one.
		CheckGameObjectExists(item);
		
		string key = getKey(aKind, serverID, ManId, ver);
		if(tempTexture.ContainsKey(key))
		{
			if(tempTexture[key].IsAlive)
			{
				aCallBack(aSex, item, tempTexture[key].Target as Texture2D, confirm);
				return;
			}
			else
				tempTexture.Remove(key);
		}
		
		if(!tempTexture.ContainsKey(key))
		{
			if(tempTexture.Count + tempCallback.Count >= TextureAmountLimit)
			{
				if (Time.realtimeSinceStartup > NextCheckTextureStateTime)
				{
					NextCheckTextureStateTime = Time.realtimeSinceStartup + CheckTextureInterval;
					Lua.MemoryCollect();
					System.GC.Collect();
					Resources.UnloadUnusedAssets();
					foreach (var t in tempTexture.ToArray())
					{
						if (!t.Value.IsAlive)
							tempTexture.Remove(t.Key);
					}
				}
				
				if(tempTexture.Count + tempCallback.Count >= TextureAmountLimit)
				{
					aCallBack(aSex, item, null, confirm);
					return;
				}
			}
		}
		// A known no-photo key answers null at once but does not return, so the item is still
		// queued and another download may run.
		if(tempNoPhoto.ContainsKey(key))
		{
			Debug.LogWarning("return default");
			aCallBack(aSex, item, tempNoPhoto[key], confirm);
		}
		// Only the first request for a key starts a download; later items join that key's list.
		if(CheckNeedDownload(aKind, serverID, ManId, aSex, ver, item, aCallBack))
		{
			// Reseeds Unity's shared Random state and picks a delay of 0 to 49 ms to spread out
			// download starts.
			UnityEngine.Random.seed = Guid.NewGuid().GetHashCode();
			int delay = UnityEngine.Random.Range(0, 50);
			// The download waits out this delay before it starts.
			Coroutines.Start(PhotoEditor.instance.DownloadGameObjectHeadshot(aKind, serverID, ManId, aSex, ver, item, confirm, aforceDownload, delay));
		}
	}
	
	IEnumerator DownloadGameObjectHeadshot(string aKind, string sid, string mid, int aSex, string ver, GameObject item, string confirm, bool forceDownload, int delay)
	{
		// The delay is in milliseconds, so 30 waits 0.03 s.
		yield return SleepBeforeDownload(delay);
		Debug.LogWarning("DownloadGameObjectHeadshot start");
		string timemark = string.Format(SendTimestamp, DateTime.Now.ToOADate().ToString());
		
		string key = getKey(aKind, sid, mid, ver);
		
		float timer = 0;
		bool failed = false;
		string localPath = RMSGlobal.GetLocalFilePath(tempFolderName + key).Trim();
		if(File.Exists(localPath) && !forceDownload)
		{
			Debug.LogWarning("Load localHeadshot  = " + localPath);
			var www = new WWW("file://" + localPath);
			while (!www.isDone)
			{
				yield return new WaitForFixedUpdate();
			}
			// Results are delivered only while the key is still pending in tempCallback.
			if(tempCallback.ContainsKey(key) && tempCallback[key] != null)
			{
				if(www.error != null)
				{
					ReturnAllGameobjectTexturet(aKind, sid, mid, ver, null, confirm);
				}
				else
				{
					// The raw texture is passed on; ReturnAllGameobjectTexturet caches it through
					// AddTempTexture.
					ReturnAllGameobjectTexturet(aKind, sid, mid, ver, www.texture, confirm);
				}
			}
			www.Dispose();
		}
		else
		{
			string address = downloadAddress + m_DownLoadURL + key + ".jpg" + timemark;
			Debug.LogWarning("DownloadGameObjectHeadshot address = " + address);
			var www = new WWW(address);
			
			while (!www.isDone)
			{
				if(timer > PhotoEditor.MAXWAITINGTIME)
				{
					Debug.LogError("DownloadGameObjectHeadshot timerout");
					failed = true;
					break;
				}
				timer += Time.deltaTime;
				yield return null;
			}
			
			if(failed)
				www.Dispose();
			else
				yield return www;
			if(tempCallback.ContainsKey(key) && tempCallback[key] != null)
			{
				if(failed || www.error != null)
				{
					ReturnAllGameobjectTexturet(aKind, sid, mid, ver, null, confirm);
				}
				else
				{
					ReturnAllGameobjectTexturet(aKind, sid, mid, ver, www.texture, confirm);
					
					localPath = RMSGlobal.GetLocalFilePath(tempFolderName + key).Trim();
					string localDir = Path.GetDirectoryName(localPath);
					if(!Directory.Exists(localDir))
						Directory.CreateDirectory(localDir);
					File.WriteAllBytes(localPath, www.bytes);
				}
			}
			www.Dispose();
		}
	}
	
	static void CheckGameObjectExists(GameObject item)
	{
		foreach (KeyValuePair<string, List<GameObject>> pair in tempGameObject)
		{
			List<GameObject> views = pair.Value;
			// Iterates backwards so that removing entries does not skip the ones after them; lists
			// left empty stay in the dictionary.
			for (int index = views.Count -1; index >= 0; index--)
			{
				if(views[index].Equals(item))
					views.Remove(views[index]);
			}
		}
	}

	static bool CheckNeedDownload(string aKind, string sid, string mid, int aSex, string ver, GameObject item, DownloadGameobjectTextureCallBack aCallBack)
	{
		string key = getKey(aKind, sid, mid, ver);
		// Only the first caller's sex and callback are kept, so every item queued for a key is
		// answered through the first callback.
		bool isNewDownload = true;
		if(tempCallback.ContainsKey(key))
		{
			isNewDownload = false;
		}
		else
		{
			isNewDownload = true;
		}
		if(!tempSex.ContainsKey(key))
			tempSex.Add(key, aSex);
		if(tempGameObject.ContainsKey(key))
		{
			tempGameObject[key].Add(item);
		}
		else
		{
			List<GameObject> items = new List<GameObject>();
			items.Add(item);
			tempGameObject.Add(key, items);
			
		}
		if(!tempCallback.ContainsKey(key))
			tempCallback.Add(key, aCallBack);
		return isNewDownload;
	}

	IEnumerator SleepBeforeDownload(float time)
	{
		// The argument is in milliseconds and is converted to seconds for WaitForSeconds.
		yield return new WaitForSeconds(time / 1000.0f);
	}
	
	/// <summary>
	/// If nothing is pending for the key, the result is only cached. Otherwise a null result marks
	/// the key as no-photo and drops its texture, while a picture clears that mark and is cached.
	/// Each waiting item then gets the texture read back from the cache, and the pending state is
	/// removed so the next request starts a new download.
	/// </summary>
	private void ReturnAllGameobjectTexturet(string aKind, string sid, string mid, string ver, Texture2D sourceTexture, string confirm)
	{
		string key = getKey(aKind, sid, mid, ver);
		Debug.LogWarning("try return.");
		int aSex = 0;
		if(tempSex.ContainsKey(key))
		{
			aSex = tempSex[key];
		}
		if(!tempCallback.ContainsKey(key))
		{
			Debug.LogError("in ReturnAllGameobjectTexturet acallback is null");
			if (sourceTexture != null && !tempTexture.ContainsKey(key))
			{
				AddTempTexture(key, sourceTexture);
			}
			else if (sourceTexture == null && !tempNoPhoto.ContainsKey(key))
			{
				tempNoPhoto.Add(key, null);
			}
			
			return;
		}
		// CheckNeedDownload adds the callback and the item list together, so the list exists
		// whenever the callback does.
		List<GameObject> items = tempGameObject[key];
		DownloadGameobjectTextureCallBack aCallBack = tempCallback[key];
		if(sourceTexture == null)
		{
			if(tempTexture.ContainsKey(key))
				tempTexture.Remove(key);
			if(!tempNoPhoto.ContainsKey(key))
				tempNoPhoto.Add(key, null);
			if(aKind == "2")
				UpdateAssPicInfo(aKind, sid, mid, ver, null);
		}
		else
		{
			if(tempNoPhoto.ContainsKey(key))
				tempNoPhoto.Remove(key);
			AddTempTexture(key, sourceTexture);
			WeakReference wr = null;
			Texture2D tex = null;
			if (tempTexture.TryGetValue(key, out wr))
			{
				tex = wr.Target as Texture2D;
			}
			if(aKind == "2")
				UpdateAssPicInfo(aKind, sid, mid, ver, tex);
		}

		WeakReference weakReference = null;
		Texture2D tempTex = null;
		if (tempTexture.TryGetValue(key, out weakReference))
		{
			tempTex = weakReference.Target as Texture2D;
		}
		foreach(GameObject item in items)
		{
			aCallBack(aSex, item, tempTex, confirm);
		}
		
		tempSex.Remove(key);
		tempGameObject.Remove(key);
		tempCallback.Remove(key);
	}
	
	/// <summary>
	/// Posts the same identifying fields to the delete script. Whatever the server replies, the
	/// cached texture and the local file are removed, and Lua's DeleteResult receives aRes, which
	/// is not cut to its first character here.
	/// </summary>
	IEnumerator DeleteFTPPhoto(string akind, string sid, string mid, string ver)
	{
		WWWForm form = new WWWForm();
		form.AddField("verificationToken", m_TokenStr);
		form.AddField("photoKind", akind);
		form.AddField("serverID", sid);
		form.AddField("playerID", mid);
		form.AddField("ver", ver);
		
		string timemark = string.Format(SendTimestamp, DateTime.Now.ToOADate().ToString());
		
		float timer = 0;
		bool failed = false;
		
		string address = uploadAddress + m_DeleteURL + timemark;
		Debug.LogWarning("DeleteFTPPhoto address = " + address);
		WWW w = new WWW(address, form);
		while (!w.isDone)
		{
			if(timer > PhotoEditor.MAXWAITINGTIME)
			{
				Debug.LogError("DeleteFTPPhoto timerout");
				failed = true;
				break;
			}
			timer += Time.deltaTime;
			yield return null;
		}
		
		if(failed)
			w.Dispose();
		else
			yield return w;

		if(failed || !String.IsNullOrEmpty(w.error))
		{
			aRes = "7";
		}
		else
		{
			aRes = w.text;
		}

		string key = getKey(akind, sid, mid, ver);
		if(tempTexture.ContainsKey(key))
			tempTexture.Remove(key);

		string localPath = RMSGlobal.GetLocalFilePath(tempFolderName + key).Trim();
		if(File.Exists(localPath))
			File.Delete(localPath);

		Lua.DoFunction("UI", "DeleteResult", new object[] {CommonUtils.ToInt(aRes)});
	}
	
	/// <summary>
	/// Clears the texture, sex and no-photo maps without destroying textures; tempAssPic and the
	/// pending GameObject maps are left as they are.
	/// </summary>
	public static void ClearPhotoTemp()
	{
		if(!HeadShotControler)
			return;
		
		tempTexture.Clear();
		tempSex.Clear();
		tempNoPhoto.Clear();
		tempSex.Clear();
	}
	
	static void UpdateAssPicInfo(string aKind, string sid, string mid, string ver, Texture2D atexture)
	{
		// Builds the key inline in the same format as getKey.
		string akey = aKind + "__" + sid + "__" + mid + "__" + ver;
		
		if(!HeadShotControler)
			return;
		
		// A new key gets a weak reference even when atexture is null. For an existing key holding
		// a different texture, the old one is destroyed and the reference is retargeted.
		if(!tempAssPic.ContainsKey(akey))
		{
			tempAssPic.Add(akey, new WeakReference(atexture));
		}
		else
		{
			WeakReference wr = tempAssPic[akey];
			if(!object.Equals(wr.Target, atexture))
			{
				if(wr.Target is Texture2D)
					UnityEngine.Object.Destroy(wr.Target as Texture2D);
				wr.Target = atexture;
			}
		}
		
	}

	/// <summary>
	/// Drops this key from the kind-2, no-photo and texture caches without destroying any texture.
	/// </summary>
	public static void DeleteTempPic(string aKind, string sid, string mid, string ver)
	{
		if(!HeadShotControler)
			return;
		
		if(tempAssPic.ContainsKey(aKind + "__" + sid + "__" + mid + "__" + ver))
			tempAssPic.Remove(aKind + "__" + sid + "__" + mid + "__" + ver);
		if(tempNoPhoto.ContainsKey(aKind + "__" + sid + "__" + mid + "__" + ver))
			tempNoPhoto.Remove(aKind + "__" + sid + "__" + mid + "__" + ver);
		if(tempTexture.ContainsKey(aKind + "__" + sid + "__" + mid + "__" + ver))
			tempTexture.Remove(aKind + "__" + sid + "__" + mid + "__" + ver);
	}

	public static void loadGameObjectAssTexture(string serverID, string ManId, string ver, GameObject item,
	                                            DownloadGameobjectTextureCallBack aCallBack, string confirm, bool aforceDownload = false)
	{
		if(!HeadShotControler)
		{
			aCallBack(0, item, null, confirm);
			return;
		}
		
		if(serverID == null || serverID.Trim() == string.Empty ||
		   ManId == null || ManId.Trim()== string.Empty ||
		   aCallBack == null ||
		   ver == "0" || ver == null)
		{
			aCallBack(0, item, null, confirm);
			return;
		}
		
		// The kind is fixed to "2" and the sex passed to callbacks is always 0.
		string key = getKey("2", serverID, ManId, ver);
		
		// A tempAssPic entry is used only while a tempTexture entry exists; the weak target may
		// already be collected, and then the callback gets null.
		if(!tempTexture.ContainsKey(key))
			tempAssPic.Remove(key);

		if(tempAssPic.ContainsKey(key))
		{
			aCallBack(0, item, tempAssPic[key].Target as Texture2D, confirm);
			return;
		}

		if(tempNoPhoto.ContainsKey(key))
		{
			aCallBack(0, item, tempNoPhoto[key], confirm);
		}
		if(CheckNeedDownload("2", serverID, ManId, 0, ver, item, aCallBack))
		{
			UnityEngine.Random.seed = Guid.NewGuid().GetHashCode();
			// The 0 to 149 ms sleep runs as its own coroutine, while the download coroutine waits
			// its own 0 to 799 ms before starting.
			int delay = UnityEngine.Random.Range(0, 150);
			Coroutines.Start(PhotoEditor.instance.SleepBeforeDownload(delay));
			Coroutines.Start(PhotoEditor.instance.DownloadGameObjectAssHeadshot(serverID, ManId, ver, item, confirm, aforceDownload));
		}
	}
	
	IEnumerator DownloadGameObjectAssHeadshot(string sid, string mid, string ver, GameObject item, string confirm, bool forceDownload)
	{
		int delay = UnityEngine.Random.Range(0, 800);
		yield return new WaitForSeconds(delay / 1000.0f);
		Debug.LogWarning("DownloadGameObjectAssHeadshot start");
		string timemark = string.Format(SendTimestamp, DateTime.Now.ToOADate().ToString());
		
		string key = getKey("2", sid, mid, ver);
		
		float timer = 0;
		bool failed = false;
		string localPath = RMSGlobal.GetLocalFilePath(tempFolderName + key).Trim();
		if(File.Exists(localPath) && !forceDownload)
		{
			Debug.LogWarning("Load localHeadshot  = " + localPath);
			var www = new WWW("file://" + localPath);
			while (!www.isDone)
			{
				yield return new WaitForFixedUpdate();
			}
			if(tempCallback.ContainsKey(key) && tempCallback[key] != null)
			{
				if(www.error != null)
				{
					ReturnAllGameobjectTexturet("2", sid, mid, ver, null, confirm);
				}
				else
				{
					ReturnAllGameobjectTexturet("2", sid, mid, ver, www.texture, confirm);
				}
			}
			www.Dispose();
		}
		else
		{
			string address = downloadAddress + m_DownLoadURL + key + ".jpg" + timemark;
			Debug.LogWarning("DownloadGameAssHeadshot = " + address);
			var www = new WWW(address);
			
			while (!www.isDone)
			{
				if(timer > PhotoEditor.MAXWAITINGTIME)
				{
					Debug.LogError("DownloadGameObjectAssHeadshot timerout");
					failed = true;
					break;
				}
				timer += Time.deltaTime;
				yield return null;
			}
			
			if(failed)
				www.Dispose();
			else
				yield return www;

			if(tempCallback.ContainsKey(key) && tempCallback[key] != null)
			{
				if(failed || www.error != null)
				{
					ReturnAllGameobjectTexturet("2", sid, mid, ver, null, confirm);
				}
				else
				{
					ReturnAllGameobjectTexturet("2", sid, mid, ver, www.texture, confirm);
					
					localPath = RMSGlobal.GetLocalFilePath(tempFolderName + key).Trim();
					string localDir = Path.GetDirectoryName(localPath);
					if(!Directory.Exists(localDir))
						Directory.CreateDirectory(localDir);
					File.WriteAllBytes(localPath, www.bytes);
				}
			}
			www.Dispose();
		}
	}

	/// <summary>
	/// When the cache folder holds more than count files, counting subfolders, the whole folder is
	/// deleted: kind 1 uses the path as it is, kind 2 adds a "/private" prefix, and any other kind
	/// does nothing. For example, count 200 with 201 files deletes the folder; deletion errors are
	/// swallowed.
	/// </summary>
	public static void DeleteTemp(int count, int kind = 1)
	{
		string localpath = RMSGlobal.GetLocalFilePath(tempFolderName).Trim();
		if(!Directory.Exists(localpath))
			return;
		System.IO.DirectoryInfo TempDir = new DirectoryInfo(localpath);
		FileInfo[] Files = TempDir.GetFiles("*", System.IO.SearchOption.AllDirectories);
		if(Files.Length > count)
		{
			if(kind == 1)
			{
				try
				{
					Directory.Delete(localpath, true);
				}
				catch{}
			}
			else if(kind == 2)
			{
				try
				{
					Directory.Delete("/private" + localpath, true);
				}
				catch{}
			}
		}

	}
	#endregion
	public static void AddTempTexture(string key, Texture2D sourceTexture, bool replace = false)
	{
		// The Equals(null) check also catches a Unity object that has already been destroyed.
		if (sourceTexture == null || sourceTexture.Equals(null))
			return;

		// An existing entry is kept unless replace is set; with replace, its live texture is
		// destroyed before the new one is stored.
		if (tempTexture.ContainsKey(key)) {
			if (replace) {
				if(tempTexture[key].IsAlive && !tempTexture[key].Target.Equals(null))
					UnityEngine.Object.Destroy (tempTexture[key].Target as Texture2D);
				tempTexture.Remove (key);
			}
			else
				return;
		}
		// Resize Icon
		var texForUI = sourceTexture;
		try
		{
			// Resampled in the same way as an upload; the source is destroyed only when a resized
			// copy replaces it.
			if (ResizeDownloadTexture && sourceTexture.width > TextureSize)
			{
				texForUI = new Texture2D(TextureSize, TextureSize, TextureFormat.RGB24, false);
				var distance = 1.0f / TextureSize;
				for (var i = 0; i < TextureSize; i++)
				{
					for (var j = 0; j < TextureSize; j++)
					{
						texForUI.SetPixel(i, j, sourceTexture.GetPixelBilinear(i * distance, j * distance));
					}
				}
				UnityEngine.Object.Destroy(sourceTexture);
			}
			
			if (CompressTexture)
				texForUI.Compress(CompressTexture_HighQuality);
			// Applying with makeNoLongerReadable set frees the CPU-side pixel copy, so the cached
			// texture can no longer be read with GetPixel.
			texForUI.Apply(false, true);
		}
		catch
		{
			// On failure the texture is still named and cached in whatever state processing left
			// it.
			Debug.LogWarning("PhotoEditor Process Texture Fail. Key:" + key);
		}
		
		texForUI.name = key;
		// Only a weak reference is stored, so the entry stays alive only while the texture object
		// is reachable from elsewhere.
		tempTexture.Add (key, new WeakReference(texForUI));
	}
	
	/// <summary>
	/// 清除快取 在場景交換時必須由 Lua 執行
	/// </summary>
	public void ClearTempTexture()
	{
		// Destroys every texture whose weak reference is still alive before the map is emptied,
		// unlike ClearPhoto and ClearPhotoTemp, which only drop the entries.
		foreach (var reference in tempTexture.Values)
		{
			if (reference.IsAlive)
			{
				if(!reference.Target.Equals(null))
					Destroy(reference.Target as Texture2D);
			}
		}
		tempTexture.Clear();
	}
}
