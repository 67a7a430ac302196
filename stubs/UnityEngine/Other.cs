// Stand-in for UnityEngine.Events, UnityEngine.SceneManagement and the ad service
// UnityEngine.Advertisements. No ad is ever ready here unless a test's own call makes one ready
// and picks how it ends.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        readonly List<(Object target, string method, object arg)> persistent = new List<(Object, string, object)>();

        public void AddListener(UnityAction call) { listeners.Add(call); }

        public void RemoveListener(UnityAction call) { listeners.Remove(call); }

        /// <summary>Scene building hook: a call set in the inspector, copied with its object by Instantiate.</summary>
        public void AddPersistentListener(Object target, string method, object arg = null) { persistent.Add((target, method, arg)); }

        public void Invoke()
        {
            foreach ((Object target, string method, object arg) in persistent.ToArray())
            {
                if (target is GameObject go) Engine.Send(go, method, arg);
                else if (target) Engine.Call((Component)target, method, arg);
            }
            foreach (UnityAction call in listeners.ToArray()) call();
        }

        internal UnityEvent Copy(Func<Object, Object> remap)
        {
            UnityEvent copy = (UnityEvent)Activator.CreateInstance(GetType());
            foreach ((Object target, string method, object arg) in persistent) copy.persistent.Add((remap(target), method, arg));
            return copy;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Loads at the end of the step: every object of this scene is destroyed, then the named one is built.</summary>
        public static void LoadScene(string sceneName) { Engine.RequestScene(sceneName); }
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        /// <summary>Hook for tests only: whether an ad is ready, and how the shown ad ends.</summary>
        public static bool testReady;
        public static ShowResult testResult = ShowResult.Failed;

        public static bool IsReady(string placementId) { return testReady; }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            if (testReady && showOptions != null && showOptions.resultCallback != null) showOptions.resultCallback(testResult);
        }
    }
}
