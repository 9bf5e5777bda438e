/*
 * Checks that several tweens reach their end values, that MultiKeyDictionary looks values up by
 * two keys, and what the component named test writes to the console.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class TweensAndHelpersTests : GameTest
{
    [Fact]
    public void TheOtherTweensReachTheirTargets()
    {
        GameObject plain = new GameObject("plain");
        // The Y tween runs from 1 to 2 over 0.5 s. The panel tween leaves the panel at zero after
        // 0.1 s and at its target after 0.8 s.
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
        // A colour tween of zero length on an Image sets the colour at once, before any frame
        // runs.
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
        // Indexing with the first key alone gives an inner map that writes go through. ContainsKey
        // is true only for the exact pair, and a missing first or second key gives false.
        dictionary["fruit"][1] = "apple";
        Assert.True(dictionary.ContainsKey("fruit", 1));
        Assert.False(dictionary.ContainsKey("fruit", 2));
        Assert.False(dictionary.ContainsKey("cake", 1));
        Assert.Equal("apple", dictionary["fruit"][1]);

        TextWriter console = System.Console.Out;
        StringWriter log = new StringWriter();
        // Console output is redirected to capture what the component writes, and finally restores
        // it even when the run throws. After one 0.1 s run, exactly "a" and a newline are
        // expected.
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
}
