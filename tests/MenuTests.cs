/*
 * Checks the menu and settings scripts: pausing with x, a delayed scene load, volume applied on
 * the following step, quality level and quitting.
 */
using UnityEngine;
using UnityEngine.PlayerLoop;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void PauseStopsTimeAndReloadLoadsSceneOne()
    {
        var menu = Wire(Make<YYYY>());
        Host.Step();
        menu.TR();
        // TR shows x and stops time; OFFTR hides it and restarts time.
        Assert.True(menu.x.activeSelf);
        Assert.Equal(0, Time.timeScale);
        menu.OFFTR();
        Assert.False(menu.x.activeSelf);
        Assert.Equal(1, Time.timeScale);
        menu.SC();
        Assert.True(menu.x.activeSelf);
        // The load is expected after 0.9 seconds but within 1.1; until then no scene index is set.
        Host.Run(0.9f);
        Assert.Equal(-1, SceneManager.loadedSceneIndex);
        Host.Run(0.2f);
        Assert.Equal(1, SceneManager.loadedSceneIndex);
        menu.TR();
        menu.SC();
        // Even after TR has stopped time, the load still comes and leaves time at 1.
        Host.Run(1.1f);
        Assert.Equal(1, Time.timeScale);
        menu.TR();
        menu.relSC();
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void SettingsSetVolumeAndQualityAndOUQuits()
    {
        var sound = Wire(Make<AUDIOAD>());
        Host.Step();
        sound.updateVolume(0.25f);
        // updateVolume alone leaves AS at 1, and the new volume lands on the next step.
        Assert.Equal(1, sound.AS.volume);
        Host.Step();
        Assert.Equal(0.25f, sound.AS.volume);
        Make<GTAF>().ChangeQuality(2);
        Assert.Equal(2, QualitySettings.GetQualityLevel());
        bool quit = false;
        // Listening to the quitting event lets the test see OU quit without ending the host.
        Application.quitting += () => quit = true;
        Make<outi>().OU();
        Assert.True(quit);
    }
}
