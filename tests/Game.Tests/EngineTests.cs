using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Engine rules the game relies on: lifecycle and timing, destroyed objects as null, serialized references.
public class EngineTests
{
    public class Probe : MonoBehaviour
    {
        public readonly List<string> log = new List<string>();
        public GameObject target;
        public Holder holder;
        public Probe self;
        void Awake() => log.Add("Awake");
        void OnEnable() => log.Add("OnEnable");
        void OnDisable() => log.Add("OnDisable");
        void OnDestroy() => log.Add("OnDestroy");
        void Start() { log.Add("Start"); Invoke("Later", 0.05f); StartCoroutine(Steps()); }
        void Update() { if (!log.Contains("Update")) log.Add("Update"); }
        void Later() => log.Add("Later");
        IEnumerator Steps()
        {
            yield return null;
            log.Add("next frame");
            yield return new WaitForSeconds(0.1f);
            log.Add("waited");
        }
    }

    public class Holder : MonoBehaviour
    {
        public Probe back;
        [SerializeField] Transform mark;
        public Transform Mark => mark;
    }

    [Fact]
    public void LifecycleInvokeAndCoroutinesFollowFrames()
    {
        Player.Load("Title");
        var probe = new GameObject("probe").AddComponent<Probe>();
        Assert.Equal(new[] { "Awake", "OnEnable" }, probe.log);
        Player.Frame();
        Assert.Equal(new[] { "Awake", "OnEnable", "Start", "Update" }, probe.log);
        Player.Frame();
        Assert.Contains("next frame", probe.log);
        Assert.DoesNotContain("waited", probe.log);
        Player.Wait(0.3);
        Assert.Contains("Later", probe.log);
        Assert.Contains("waited", probe.log);
        probe.gameObject.SetActive(false);
        Assert.Equal("OnDisable", probe.log[probe.log.Count - 1]);
        Assert.Null(GameObject.Find("probe"));
    }

    [Fact]
    public void DestroyedObjectCountsAsNullAfterTheFrame()
    {
        Player.Load("Title");
        var probe = new GameObject("probe").AddComponent<Probe>();
        Object.Destroy(probe.gameObject);
        Assert.True(probe != null);
        Assert.NotNull(GameObject.Find("probe"));
        Player.Frame();
        Assert.True(probe == null);
        Assert.False(probe.gameObject);
        Assert.Null(GameObject.Find("probe"));
        Assert.Equal("OnDestroy", probe.log[probe.log.Count - 1]);
    }

    [Fact]
    public void SerializedReferencesAreFilledAndInstantiateRemapsThem()
    {
        Player.Load("Title");
        var probe = new GameObject("probe").AddComponent<Probe>();
        Assert.Equal("target", probe.target.name);
        Assert.Same(probe.transform, probe.holder.transform.parent);
        Assert.Null(probe.self);
        Assert.Null(probe.holder.back);
        Assert.NotNull(GameObject.Find("probe/holder/mark"));
        var copy = ((GameObject)Object.Instantiate(probe.gameObject)).GetComponent<Probe>();
        Assert.Equal("probe(Clone)", copy.name);
        Assert.Same(copy.transform, copy.target.transform.parent);
        Assert.Same(copy.holder.transform, copy.holder.Mark.parent);
        Assert.Equal(new[] { "Awake", "OnEnable" }, copy.log);
    }
}
