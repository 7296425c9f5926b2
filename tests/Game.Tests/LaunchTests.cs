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

        Engine.Run(2.9f);
        Assert.Equal(1f, logo.color.a);
        Engine.Run(0.5f);
        Assert.InRange(logo.color.a, 0.01f, 0.99f);
        Assert.Equal(0, Application.loadedLevel);
        Engine.Run(1f);
        Assert.Equal(1, Application.loadedLevel);
    }
}
