// Firebase stand-in (app and messaging): no push service is reached. The dependency check answers
// DeviceDependencyStatus; subscriptions are kept in Topics; a run (a test or the host) raises a
// message or a token with ReceiveMessage / ReceiveToken, and the events fire as the service's would.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Firebase
{
    public enum DependencyStatus
    {
        Available,
        UnavailableDisabled,
        UnavailableInvalid,
        UnavilableMissing,
        UnavailablePermission,
        UnavailableUpdaterequired,
        UnavailableUpdating,
        UnavailableOther,
    }

    public sealed class FirebaseApp
    {
        /// <summary>What the dependency check reports on this machine; a run may change it.</summary>
        public static DependencyStatus DeviceDependencyStatus { get; set; } = DependencyStatus.Available;

        public static Task<DependencyStatus> CheckAndFixDependenciesAsync()
        {
            return Task.FromResult(DeviceDependencyStatus);
        }
    }
}

namespace Firebase.Messaging
{
    public sealed class FirebaseNotification : IDisposable
    {
        public string Title { get; set; }
        public string Body { get; set; }
        public string Icon { get; set; }
        public string Sound { get; set; }
        public string Badge { get; set; }
        public string Tag { get; set; }
        public string Color { get; set; }
        public string ClickAction { get; set; }
        public string BodyLocalizationKey { get; set; }
        public IEnumerable<string> BodyLocalizationArgs { get; set; }
        public string TitleLocalizationKey { get; set; }
        public IEnumerable<string> TitleLocalizationArgs { get; set; }

        public void Dispose() { }
    }

    public sealed class FirebaseMessage
    {
        public FirebaseNotification Notification { get; set; }
    }

    public sealed class MessageReceivedEventArgs : EventArgs
    {
        public MessageReceivedEventArgs(FirebaseMessage msg) { Message = msg; }

        public FirebaseMessage Message { get; private set; }
    }

    public sealed class TokenReceivedEventArgs : EventArgs
    {
        public TokenReceivedEventArgs(string token) { Token = token; }

        public string Token { get; private set; }
    }

    public sealed class FirebaseMessaging
    {
        static readonly HashSet<string> topics = new HashSet<string>();

        public static bool TokenRegistrationOnInitEnabled { get; set; }

        public static event EventHandler<MessageReceivedEventArgs> MessageReceived;

        public static event EventHandler<TokenReceivedEventArgs> TokenReceived;

        /// <summary>The topics subscribed to, as the service would keep them.</summary>
        public static IEnumerable<string> Topics { get { return topics; } }

        public static Task RequestPermissionAsync() { return Task.CompletedTask; }

        public static Task SubscribeAsync(string topic)
        {
            topics.Add(topic);
            return Task.CompletedTask;
        }

        public static Task UnsubscribeAsync(string topic)
        {
            topics.Remove(topic);
            return Task.CompletedTask;
        }

        /// <summary>Delivers a message as the push service would.</summary>
        public static void ReceiveMessage(FirebaseMessage message)
        {
            if (MessageReceived != null) MessageReceived(null, new MessageReceivedEventArgs(message));
        }

        /// <summary>Delivers a registration token as the push service would.</summary>
        public static void ReceiveToken(string token)
        {
            if (TokenReceived != null) TokenReceived(null, new TokenReceivedEventArgs(token));
        }
    }
}
