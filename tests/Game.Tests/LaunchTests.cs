/*
 * Times the startup screens: each test builds only the scripts it needs, advances the clock in
 * steps, and reads fades from colour alpha and scene changes from the level Application records.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LaunchTests : GameTest
{
    [Fact]
    public void LogoStaysThreeSecondsThenFadesAndRequestsLevelOne()
    {
        Image logo = null;
        Engine.RegisterScene(0, "Logo", () =>
        {
            logo = Make<Image>("Logo");
            Make<LogoScreen>().Logo = logo;
        });
        Engine.RegisterScene(1, "MainMenu", () => { });
        Engine.LoadScene(0);

        // Alpha stays 1 through 2.9 s, is mid-fade at 3.4 s with level 0 still loaded, and level 1
        // is loaded by 4.4 s.
        Engine.Run(2.9f);
        Assert.Equal(1f, logo.color.a);
        Engine.Run(0.5f);
        Assert.InRange(logo.color.a, 0.01f, 0.99f);
        Assert.Equal(0, Application.loadedLevel);
        Engine.Run(1f);
        Assert.Equal(1, Application.loadedLevel);
    }

    static GUITexture Faded(float alpha)
    {
        var texture = Make<GUITexture>("Fade");
        texture.color = new Color(1, 1, 1, alpha);
        return texture;
    }

    [Fact]
    public void FadesOutRemoveThemselvesAndFadesInLoadTheirScene()
    {
        var fadeOut = Faded(1).gameObject.AddComponent<guialpha>();
        Engine.Run(1.2f);
        Assert.InRange(fadeOut.GetComponent<GUITexture>().color.a, 0.5f, 0.9f);
        Engine.Run(0.5f);
        // Passes once guialpha has been destroyed, which must happen by 1.7 s.
        Assert.False(fadeOut);

        var logos = Faded(0).gameObject.AddComponent<guialphalogos>();
        logos.startDelay = 1;
        var boss = Faded(0).gameObject.AddComponent<guialphalogosBoss>();
        boss.startDelay = 2;
        // With start delays of 1 and 2 s, no scene is requested by 5.9 s, and LoadingScene is
        // requested by 6.2 s.
        Engine.Run(5.9f);
        Assert.Null(Application.loadedLevelName);
        Engine.Run(0.3f);
        Assert.Equal("LoadingScene", Application.loadedLevelName);

        // Starting at alpha 0.9 with a 1 s delay, the boss fade requests BattleScene within 1.6 s.
        boss = Faded(0.9f).gameObject.AddComponent<guialphalogosBoss>();
        boss.startDelay = 1;
        Engine.Run(1.6f);
        Assert.Equal("BattleScene", Application.loadedLevelName);
    }

    [Fact]
    public void TempSceneHandsOnAndLoadingMapUnlocksControlsBeforeItGoes()
    {
        Make<TempScene>().sceneNo = 4;
        Engine.Run(0.3f);
        Assert.Equal(4, Application.loadedLevel);

        var loading = Make<LoadingMap>();
        var spinner = new GameObject("CameraB");
        spinner.transform.SetParent(loading.transform);
        Engine.Step();
        Assert.True(CamSrc.lockCtrls);
        // Controls are locked from the first frame until some point between 2.4 and 2.6 s, and the
        // loader is destroyed by 3.1 s.
        Engine.Run(2.4f);
        Assert.True(CamSrc.lockCtrls);
        Engine.Run(0.2f);
        Assert.False(CamSrc.lockCtrls);
        Assert.True(loading);
        Engine.Run(0.5f);
        Assert.False(loading);
    }
}
