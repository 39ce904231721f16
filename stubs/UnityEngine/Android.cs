// Stand-in for Unity's Android bridge and for the game's own Android activity, the ad service that
// shows banners, interstitials and reward videos, sends analytics and opens the store's rating.
// There is no phone here: each call is written on standard output, and the activity answers as it
// does on the phone, by UnitySendMessage to the object named "adsUnity".
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        public void Call(string methodName, params object[] args)
        {
            Console.WriteLine("activity " + methodName + "(" + string.Join(", ", args) + ")");
            if (methodName == "ImaLiVideoReward") UnitySendMessage("adsUnity", "IzAS_statusRewardVideo", "1");
            // The video is watched to its end.
            if (methodName == "ShowRewardVide0") UnitySendMessage("adsUnity", "IzAS_OdgledaoVideo", args[0]);
        }

        static void UnitySendMessage(string objectName, string methodName, object value) =>
            GameObject.Find(objectName)?.SendMessage(methodName, value);

        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        readonly string className;
        public AndroidJavaClass(string className) => this.className = className;

        /// <summary>Only UnityPlayer.currentActivity, the game's activity, is there.</summary>
        public T GetStatic<T>(string fieldName) => className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity"
            ? (T)(object)new AndroidJavaObject()
            : throw new InvalidOperationException("no static field " + className + "." + fieldName);
    }
}
