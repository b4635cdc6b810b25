using UnityEngine;
using Xunit;

// The stand-in's scene and input are static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class IntroTests
{
    [Fact]
    public void EscapeReleasedLoadsTown()
    {
        Engine.Scenes["Intro"] = () => new GameObject("Intro").AddComponent<Intro>();
        Engine.Scenes["Town"] = () => { };
        Engine.Load("Intro");
        Engine.Frame(0.02f);
        Assert.Equal("Intro", Engine.SceneName);
        Engine.Release("Escape");
        Engine.Frame(0.02f);
        Assert.Equal("Town", Engine.SceneName);
    }
}
