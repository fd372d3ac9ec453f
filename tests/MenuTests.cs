using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void LoadingTheMenuShowsGoldAndCrystals()
    {
        Run("load UImenu");
        Assert.Equal("2000", Text("Gold_Number"));
        Assert.Equal("50", Text("Cry_Number"));
    }
}
