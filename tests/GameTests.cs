using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    [Fact]
    public void MenuAtStart()
    {
        PlayerPrefs.DeleteAll();
        Engine.Load(Program.BuildScene);
        Assert.True(GuiManger.GUIManagerInstance.GamePanal[0].activeSelf);
    }
}
