using UnityEngine.PlayerLoop;
using Xunit;

public class FootballTests : SceneTest
{
    [Fact]
    public void KickSendsTheBallIntoGHsGoalAndGGGShowsThePanel()
    {
        var match = new Match();
        match.Kick();
        for (int frame = 0; frame < 2000 && match.gh.theSScore == 0; frame++) Host.Step();
        Assert.Equal("1", match.gh.scoreText.text);
        Assert.Equal("0", match.ghh.scoreText.text);
        Assert.Equal(match.centre.transform.position, match.ball.transform.position);
        Assert.True(match.gh.gole.isPlaying);
        Assert.Equal("A", match.Panel);
        Assert.False(match.ggg.F.activeSelf || match.ggg.T.activeSelf);
    }
}
