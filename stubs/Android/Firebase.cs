/*
 * Stand-in for Xamarin's Firebase bindings the app uses: FirebaseInstanceId (id and token kept in
 * the host's data folder), FirebaseMessaging topic subscriptions, and the two services FCM calls
 * (token refresh, message received) with RemoteMessage's data.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Hospedagem;
using Android.OS;

namespace Firebase.Iid
{
    public sealed class FirebaseInstanceId : Java.Lang.Object
    {
        public static FirebaseInstanceId Instance { get; } = new FirebaseInstanceId();

        public string Id => Aparelho.FirebaseId;

        public string Token => Aparelho.Token;
    }

    public class FirebaseInstanceIdService : Service
    {
        public virtual void OnTokenRefresh() { }

        public override IBinder OnBind(Intent intent) => null;
    }
}

namespace Firebase.Messaging
{
    public sealed class FirebaseMessaging : Java.Lang.Object
    {
        public static FirebaseMessaging Instance { get; } = new FirebaseMessaging();

        public void SubscribeToTopic(string topic) => Aparelho.Inscrever(topic, true);

        public void UnsubscribeFromTopic(string topic) => Aparelho.Inscrever(topic, false);
    }

    public class FirebaseMessagingService : Service
    {
        public virtual void OnMessageReceived(RemoteMessage message) { }

        public override IBinder OnBind(Intent intent) => null;
    }

    public sealed class RemoteMessage : Java.Lang.Object
    {
        internal RemoteMessage(IDictionary<string, string> data)
        {
            Data = data;
        }

        public IDictionary<string, string> Data { get; }
    }
}
