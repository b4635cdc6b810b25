using UnityEngine;
using Xunit;

// The stand-in's scene and input are static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class IntroTests
{
    [Fact]
    public void EscapeReleasedLoadsTown()
    {
        Scenes.Register();
        Engine.Load("Intro");
        Engine.Frame(0.02f);
        Assert.Equal("Intro", Engine.SceneName);
        Engine.Release("Escape");
        Engine.Frame(0.02f);
        Assert.Equal("Town", Engine.SceneName);
    }
}
