/*
 * Checks the game scripts against the stub engine: each test builds a fresh scene with
 * Scene.Build, advances it through Engine.Play or Scene.Throw, then asserts on the GameManager's
 * level object name, level text, menu alpha or its static pastLine flag.
 */
using UnityEngine;
using Xunit;

// One class: the scripts' flags are static, so no test may run beside another.
public class GameTests
{
    [Fact]
    public void StartShowsTheFirstLevel()
    {
        var gm = Scene.Build().gm;
        Engine.Play(0.02f);
        Assert.Equal("Level1(Clone)", gm.currentLevelGroup.name);
        Assert.Equal("1", gm.levelText.text);
    }

    [Fact]
    public void FadeOutTakesAboutOneSecond()
    {
        var gm = Scene.Build().gm;
        gm.fadeOut();
        Engine.Play(0.5f);
        Assert.InRange(gm.Menu.GetComponent<CanvasGroup>().alpha, 0.4f, 0.6f);
        Engine.Play(0.6f);
        Assert.Equal(0, gm.Menu.GetComponent<CanvasGroup>().alpha);
    }

    [Fact]
    public void CrossedThrowFacingTheWinBoxGoesToTheNextLevel()
    {
        var bottle = Scene.Build();
        Scene.Throw(bottle, true);
        Assert.Equal("Level2(Clone)", bottle.gm.currentLevelGroup.name);
        Assert.Equal("2", bottle.gm.levelText.text);
        Assert.False(GameManager.pastLine);
    }

    [Fact]
    public void WinningTheLastLevelGoesBackToTheFirst()
    {
        var bottle = Scene.Build();
        Scene.Throw(bottle, true);
        Scene.Throw(bottle, true);
        Assert.Equal("Level1(Clone)", bottle.gm.currentLevelGroup.name);
        Assert.Equal("1", bottle.gm.levelText.text);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void CrossedThrowFacingAnythingElseRestartsTheLevel(bool wallNearer)
    {
        var bottle = Scene.Build();
        if (wallNearer)
            new GameObject("Wall").AddComponent<Collider>().transform.position = new Vector3(0, 1.3f, 1.5f);
        else
            bottle.transform.forward = new Vector3(0, 0, -1);
        Scene.Throw(bottle, true);
        Assert.Equal("Level1(a)", bottle.gm.currentLevelGroup.name);
        Assert.False(GameManager.pastLine);
    }

    [Fact]
    public void ThrowWithoutCrossingLeavesTheLevel()
    {
        var bottle = Scene.Build();
        Scene.Throw(bottle, false);
        Assert.Equal("Level1(Clone)", bottle.gm.currentLevelGroup.name);
    }
}
