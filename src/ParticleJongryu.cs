/// <summary>
/// Names the particle effects, numbered 0 (ClothesWear) through 4 (MixingParticle).
/// </summary>
public enum ParticleJongryu
{
    ClothesWear = 0,
    WaterSplash = 1,
    SandSplash = 2,
    GoldStar = 3,
    MixingParticle = 4
}
