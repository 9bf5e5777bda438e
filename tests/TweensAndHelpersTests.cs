using System.IO;
using UnityEngine;
using Xunit;

public class TweensAndHelpersTests : GameTest
{
    [Fact]
    public void TweenPositionYLandsOnZordersYWithItsFinalZ()
    {
        Run("wait 0.1");
        JungryuckMulchae ball = Scenes.Prop<JungryuckMulchae>(Program.Find("Beach"), "Ball", 12f, 3f);
        TweenPositionY.Begin(ball.gameObject, 0.5f, 3f, -7f, -9f, false, UITweener.Method.Linear, null);
        Run("wait 0.25");
        Assert.InRange(ball.transform.position.y, -3f, 1f);
        Run("wait 0.3");
        Assert.Equal(new Vector3(12f, -5f, -9f), ball.transform.position);
    }

    [Fact]
    public void TheOtherTweensReachTheirTargets()
    {
        GameObject plain = new GameObject("plain");
        TweenPositionY_NoOrder rise = UITweener.Begin<TweenPositionY_NoOrder>(plain, 0.5f);
        rise.from = 1f;
        rise.to = 2f;
        GameObject panel = new GameObject("panel");
        panel.AddComponent<RectTransform>();
        TweenAnchorPosition.Begin(panel, 0.5f, Vector3.zero, new Vector3(10f, 20f, 0f), 0.2f);
        GameObject text = new GameObject("text");
        UnityEngine.UI.Text label = text.AddComponent<UnityEngine.UI.Text>();
        TweenTextColor.Begin(text, 0.5f, Color.black);
        GameObject image = new GameObject("image");
        UnityEngine.UI.Image picture = image.AddComponent<UnityEngine.UI.Image>();
        TweenTextColor.Begin(image, 0f, Color.blue);
        Assert.Equal(Color.blue, picture.color);
        Run("wait 0.1");
        Assert.Equal(Vector3.zero, panel.GetComponent<RectTransform>().anchoredPosition3D);
        Run("wait 0.7");
        Assert.Equal(2f, plain.transform.localPosition.y);
        Assert.Equal(new Vector3(10f, 20f, 0f), panel.GetComponent<RectTransform>().anchoredPosition3D);
        Assert.Equal(Color.black, label.color);
    }

    [Fact]
    public void TheDictionaryStoresUnderTwoKeysAndTheTestComponentLogsA()
    {
        MultiKeyDictionary<string, int, string> dictionary = new MultiKeyDictionary<string, int, string>();
        dictionary["fruit"][1] = "apple";
        Assert.True(dictionary.ContainsKey("fruit", 1));
        Assert.False(dictionary.ContainsKey("fruit", 2));
        Assert.False(dictionary.ContainsKey("cake", 1));
        Assert.Equal("apple", dictionary["fruit"][1]);

        TextWriter console = System.Console.Out;
        StringWriter log = new StringWriter();
        System.Console.SetOut(log);
        try
        {
            new GameObject("logger").AddComponent<test>();
            Run("wait 0.1");
        }
        finally
        {
            System.Console.SetOut(console);
        }
        Assert.Equal("a" + System.Environment.NewLine, log.ToString());
    }

    [Fact]
    public void ASingletonIsTheEnabledInstanceAndNoneOnceItTurnsOff()
    {
        Timer timer = Singleton<Timer>.Instance;
        Assert.Same(Game.Gui.Find("Timer").GetComponent<Timer>(), timer);
        timer.gameObject.SetActive(false);
        Assert.Null(Singleton<Timer>.Instance);
    }
}
