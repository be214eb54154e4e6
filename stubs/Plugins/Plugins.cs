// Stand-ins for device plugins (a device is not rebuilt): NativeGallery (the photo gallery and its
// permission), NativeShare (the share sheet) and Assets.SimpleAndroidNotifications (local
// notifications). Plain: the gallery keeps saved images as PNG files under
// persistentDataPath/Gallery/<album>/, the share sheet and the notification list keep what they
// were given.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class NativeGallery
{
    public enum Permission { Denied = 0, Granted = 1, ShouldAsk = 2 }

    /// <summary>What the device answers when asked (a run may change it).</summary>
    public static Permission DevicePermission { get; set; } = Permission.Granted;

    public static Permission CheckPermission(bool readPermissionOnly) { return DevicePermission; }

    public static Permission RequestPermission(bool readPermissionOnly) { return DevicePermission; }

    public static bool CanOpenSettings() { return true; }

    public static void OpenSettings() { }

    public static Permission SaveImageToGallery(Texture2D image, string album, string filename)
    {
        if (DevicePermission != Permission.Granted) return DevicePermission;
        string folder = Path.Combine(Application.persistentDataPath, "Gallery", album);
        Directory.CreateDirectory(folder);
        File.WriteAllBytes(Path.Combine(folder, filename), image.EncodeToPNG());
        return Permission.Granted;
    }
}

public class NativeShare
{
    /// <summary>Each share the sheet was opened with: its files.</summary>
    public static readonly List<NativeShare> Shared = new List<NativeShare>();

    public readonly List<string> Files = new List<string>();

    public NativeShare AddFile(string filePath) { Files.Add(filePath); return this; }

    public NativeShare SetSubject(string subject) { return this; }

    public NativeShare SetText(string text) { return this; }

    public void Share() { Shared.Add(this); }
}

namespace Assets.SimpleAndroidNotifications
{
    public class NotificationParams
    {
        public int Id;
        public TimeSpan Delay;
        public string Title;
        public string Message;
        public string Ticker;
        public bool Sound;
        public bool Vibrate;
        public bool Light;
        public string LargeIcon;
    }

    public static class NotificationManager
    {
        /// <summary>The notifications waiting to be shown.</summary>
        public static readonly List<NotificationParams> Scheduled = new List<NotificationParams>();

        public static void SendCustom(NotificationParams notificationParams) { Scheduled.Add(notificationParams); }

        public static void CancelAll() { Scheduled.Clear(); }
    }
}
