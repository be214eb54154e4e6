/*
 * Connects Firebase Cloud Messaging to Unity's main thread. InitializeFirebase attaches the
 * message and token handlers and starts a per-frame pump. It then runs the dependency check, and
 * once that completes it marks the class initialized and requests notification permission.
 * Firebase callbacks push closures into a locked queue that the pump drains. Task results are
 * polled by coroutines once a frame until the task completes. Topic subscribe and unsubscribe use
 * the same polling path. DataUtils adds an in-place byte array reversal.
 */
using Firebase;
using Firebase.Messaging;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;

/// <summary>
/// Firebase messaging: push notifications, token and topic subscription
/// </summary>
public static class FirebaseMessage
{
    /// <summary>
    /// Gets only the Notification part of an incoming message, invoked from the queue pump.
    /// </summary>
    public static Action<FirebaseNotification> OnMessageReceived;

    public static DependencyStatus DependencyStatus { get; private set; }
    public static bool Initialized { get; private set; } = false;
    /// <summary>
    /// Stops a second InitializeFirebase call while the dependency check is still pending, since
    /// Initialized stays false until it finishes.
    /// </summary>
    private static bool initializing = false;
    /// <summary>
    /// Last token passed to TokenReceived; null until the first one arrives.
    /// </summary>
    public static string Token { get; private set; }

    /// <summary>
    /// Data-only messages without a Notification part are dropped. May run on a Firebase background
    /// thread, so OnMessageReceived runs on the main thread.
    /// </summary>
    static void MessageReceived(object sender, MessageReceivedEventArgs e)
    {
        FirebaseNotification notify = e.Message.Notification;

        if (notify != null && OnMessageReceived != null)
            ToMainThread(() => OnMessageReceived(notify));
    }

    public static Action OnInitialized = null;
    public static Action<string> OnTokenReceived;
    /// <summary>
    /// May run on a Firebase background thread, so OnTokenReceived runs on the main thread.
    /// </summary>
    static void TokenReceived(object sender, TokenReceivedEventArgs token)
    {
        Debug.LogWarning("Token Received: " + token.Token);
        Token = token.Token;

        if (OnTokenReceived != null)
        {
            // The closure captures the event args, so the queued call gets this token even if
            // Token is replaced before the pump runs.
            ToMainThread(() => OnTokenReceived.Invoke(token.Token));
        }
    }

    /// <summary>
    /// Shared between Firebase callback threads and the main thread, so both enqueue and drain lock
    /// on it.
    /// </summary>
    static readonly Queue<Action> mainThreadActions = new Queue<Action>();

    static void ToMainThread(Action action)
    {
        lock (mainThreadActions) mainThreadActions.Enqueue(action);
    }

    /// <summary>
    /// Runs once a frame on the main thread what the event handlers queued.
    /// </summary>
    static IEnumerator MainThreadActions()
    {
        while (true)
        {
            lock (mainThreadActions)
                while (mainThreadActions.Count > 0) mainThreadActions.Dequeue()();
            yield return null;
        }
    }
    static void ToMainThread<T>(Task<T> task, Action<T> action)
    {
        Coroutines.Start(ToMainThreadCorountine(task, action));
    }

    /// <summary>
    /// Checks IsCompleted once a frame, then hands task.Result to action from inside the coroutine.
    /// </summary>
    static IEnumerator ToMainThreadCorountine<T>(Task<T> task, Action<T> action)
    {
        while (!task.IsCompleted)
        {
            yield return null;
        }
        if (action != null)
        {
            action(task.Result);
        }
    }

    static void ToMainThread(Task task, Action  action)
    {
        Coroutines.Start(ToMainThreadCorountine(task, action));
    }

    /// <summary>
    /// Same polling as the generic form, for tasks that carry no result.
    /// </summary>
    static IEnumerator ToMainThreadCorountine(Task task, Action action)
    {
        while (!task.IsCompleted)
        {
            yield return null;
        }
        if (action != null)
        {
            action();
        }
    }

    public static void InitializeFirebase()
    {

        if (Initialized || initializing)
            return;

        initializing = true;
        // Handlers and the pump are set up before the dependency check starts, so tokens or
        // messages arriving during the check are still delivered.
        FirebaseMessaging.TokenRegistrationOnInitEnabled = true;
        FirebaseMessaging.MessageReceived += MessageReceived;
        FirebaseMessaging.TokenReceived += TokenReceived;
        Coroutines.Start(MainThreadActions());
        var task = FirebaseApp.CheckAndFixDependenciesAsync();
        // Initialized is set whatever status comes back; DependencyStatus keeps the actual result.
        ToMainThread(task, (DependencyStatus status) => {
            DependencyStatus = status;
            Debug.Log("Firebase dependencies: " + DependencyStatus);

            Initialized = true;


            if (OnInitialized != null)
            {
                OnInitialized();
            }

            // The permission request starts only after the OnInitialized handlers have returned.
            Task firebaseTask = FirebaseMessaging.RequestPermissionAsync();

            ToMainThread(firebaseTask, () => {
                Debug.Log("RequestPermissionAsync");
            });
        });
    }

    /// <summary>
    /// The callback runs from the polling coroutine once the subscribe task completes.
    /// </summary>
    public static void SubscribueAsync(string topic, Action callBackAction = null)
    {
        Task firebaseTask = FirebaseMessaging.SubscribeAsync(topic);
        ToMainThread(firebaseTask, () => {
            Debug.Log("SubscribeAsync finished");
            if (callBackAction != null)
                callBackAction();
        });
    }

    public static void UnsubscribueAsync(string topic, Action callBackAction = null)
    {
        Task firebaseTask = FirebaseMessaging.UnsubscribeAsync(topic);
        ToMainThread(firebaseTask, () => {
            Debug.Log("UnsubscribeAsync finished");
            if (callBackAction != null)
                callBackAction();
        });
    }
}

public static class DataUtils
{
    /// <summary>
    /// Reverses the same array the caller passed and returns it, so {1,2,3} becomes {3,2,1} for the
    /// caller too.
    /// </summary>
    public static byte[] Reverse(this byte[] bytes)
    {
        Array.Reverse(bytes);
        return bytes;
    }
}
