/*
 * Checks the Boy on the Beach: dragging changes his layer and drag animation, dropping him on
 * water adds floating, a splash and water material and sets Swimming with a bob, back on land he
 * idles, and facial expressions drive their particles and sounds.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CharacterTests : GameTest
{
    [Fact]
    public void ADraggedCharacterAnimatesSwimsAndBobsOnTheWaterAndStandsIdleOnLand()
    {
        StartGame();
        Juingong boy = Get<Juingong>("Beach/Boy");
        Animator body = boy.GetComponent<Animator>();
        Run("down @Beach/Boy", "move 900 500");
        // Layer 21 while held, 14 after release.
        Assert.Equal(21, boy.gameObject.layer);
        Assert.True(body.GetLayerWeight(3) > 0f);
        // Animator layer 3 and both drag powers rise while he is pulled.
        Assert.True(body.GetFloat("DragPowerHorizontal") > 0f && body.GetFloat("DragPowerVertical") > 0f);
        Run("wait 0.1", "up", "wait 1");
        Assert.Equal(14, boy.gameObject.layer);
        Assert.Equal(0f, body.GetLayerWeight(3));
        Assert.Null(boy.GetComponent<Onthewater>());
        Assert.Equal("default", boy.spList[0].material.name);

        // Holding at the right edge scrolls the view for 2 seconds before he is released over the
        // water.
        Run("down @Beach/Boy", "move 1900 500", "wait 2", "move 1100 250", "wait 0.1", "up", "wait 0.1");
        Assert.NotNull(boy.GetComponent<Onthewater>());
        Assert.NotNull(Object.FindObjectsOfType<ParticleSystem>().FirstOrDefault(p => p.name == "WaterSplash(Clone)"));
        Assert.NotNull(boy.transform.Find("Splash(Clone)"));
        Assert.All(boy.spList, s => Assert.Equal("water", s.material.name));
        Assert.Equal(StateTypes.Swimming, boy.curStateTypes);
        Assert.True(body.GetBool("Swimming"));
        // Six heights taken 0.4 s apart must span more than 0.1 to count as bobbing.
        float[] ys = Enumerable.Range(0, 6).Select(i => { Run("wait 0.4"); return boy.transform.position.y; }).ToArray();
        Assert.True(ys.Max() - ys.Min() > 0.1f);

        Run("down @Beach/Boy", "move 300 400", "wait 0.1", "up", "wait 0.5");
        Assert.All(boy.spList, s => Assert.Equal("default", s.material.name));
        Assert.Equal(StateTypes.Idle, boy.curStateTypes);
        Assert.False(body.GetBool("Swimming"));
        // The splash stays as a child but is switched off on land.
        Assert.False(boy.transform.Find("Splash(Clone)").gameObject.activeSelf);
    }

    [Fact]
    public void EatingAndSleepingPlayTheirParticlesAndASmileLaughs()
    {
        StartGame();
        Juingong boy = Get<Juingong>("Beach/Boy");
        Animator face = boy.m_EmotionsPlayer;
        boy.PlayFacialExpressionFast(ExpressionType.Eat);
        Assert.True(face.GetCurrentAnimatorStateInfo(0).IsName("Eat"));
        Assert.True(boy.m_MouthParticle.isPlaying);
        Run("wait 1.1");
        Assert.False(boy.m_MouthParticle.isPlaying);

        boy.PlayFacialExpression(ExpressionType.Sleep);
        // Sleep particles start after a delay under 0.4 s, not at once.
        Assert.False(boy.m_SleepParticle.isPlaying);
        Run("wait 0.4");
        Assert.True(boy.m_SleepParticle.isPlaying);
        Assert.True(face.GetCurrentAnimatorStateInfo(0).IsName("Sleep"));

        // Cleared first so only the Smile's laugh is compared.
        Game.m_Sounds.GetComponent<AudioSource>().PlayedShots.Clear();
        boy.PlayFacialMomentExpression(ExpressionType.Smile);
        Assert.True(face.GetCurrentAnimatorStateInfo(0).IsName("Smile"));
        Assert.Equal(new[] { "ToddlerLaughA" }, Game.m_Sounds.GetComponent<AudioSource>().PlayedShots.Select(c => c.name));
        Run("wait 0.7");
        Assert.True(face.GetCurrentAnimatorStateInfo(0).IsName("Neutral"));
    }
}
