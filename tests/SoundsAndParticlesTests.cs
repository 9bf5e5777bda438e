/*
 * Checks the sound controller's one-shots, its audio shot objects that remove themselves, and a
 * spawned particle, comparing each object's lifetime against the time waited.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SoundsAndParticlesTests : GameTest
{
    [Fact]
    public void OneShotsPlayTheirKindAndShotsAndParticlesGoInTime()
    {
        SoriJojulja sounds = Game.m_Sounds;
        AudioSource source = sounds.GetComponent<AudioSource>();
        // PlayedShots gathers every one-shot the shared source has played, so it is cleared first.
        // Playing None is expected to add nothing to it.
        source.PlayedShots.Clear();
        sounds.PlayOneShot(SoriJongryu.Drink);
        sounds.PlayOneShot(SoriJongryu.None);
        Assert.Equal(new[] { "Drink" }, source.PlayedShots.Select(c => c.name));

        GameObject shot = sounds.CreateAudioShot(SoriJongryu.Bang);
        Assert.Equal("Bang", shot.GetComponent<AudioSource>().clip.name);
        Assert.True(shot.GetComponent<AudioSource>().isPlaying);
        Assert.Null(sounds.CreateAudioShot((AudioClip)null));
        // The Bang shot still exists at 0.4 s and is gone by 0.6 s. The star lives past 1.9 s but
        // not past 2.1 s. Unity's overloaded == makes a destroyed object compare equal to null.
        Run("wait 0.4");
        Assert.True(shot != null);
        Run("wait 0.2");
        Assert.True(shot == null);

        Game.m_Particles.CreateParticle(ParticleJongryu.GoldStar, new Vector3(3f, 4f, -5f));
        ParticleSystem star = Object.FindObjectsOfType<ParticleSystem>().Single(p => p.name == "GoldStar(Clone)");
        Assert.Equal(new Vector3(3f, 4f, -5f), star.transform.position);
        Assert.True(star.isPlaying);
        Run("wait 1.9");
        Assert.True(star != null);
        Run("wait 0.2");
        Assert.True(star == null);
    }
}
