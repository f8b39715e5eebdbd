/*
 * Checks Fase1's enemies, traps, swinging guillotine and moving platform by placing the player
 * with Put or Touch, running frames and reading positions, velocities, lives and printed sounds.
 * Touch stands the player 0.8 left of an object for one frame, which is how the hits from traps
 * and the patrolling enemy are made; speeds are worked out as distance over a counted number of
 * frames.
 */
using UnityEngine;
using Xunit;
using static Play;

public class EnemyTests
{
    [Fact]
    public void PatrollingEnemyTurnsAtItsLimitsAndKnocksThePlayerAway()
    {
        Level();
        float start = At("Inimigo").x;
        Run("frames 10");
        // 0.44 over ten frames is 0.044 a frame.
        Assert.Equal(start + 0.44, At("Inimigo").x, 3);
        Run("frames 60");
        Assert.True(Find("Inimigo").GetComponent<Inimigo>().vel < 0);
        Assert.Equal(-1f, Find("Inimigo").transform.localScale.x);

        var printed = Touch("Inimigo");
        Assert.Equal(-4f, Body("Jogador").velocity.x);
        Assert.Equal(2, Cj.GetVidas());
        Assert.Contains("sound: InimigoAtaca", printed);
        Put("Jogador", 5);
        Run("frames 1");
        Put("Jogador", At("Inimigo").x + 0.8f);
        Run("frames 1");
        Assert.Equal(0f, Body("Jogador").velocity.x);

        // x -10.5 is the pit that also kills the player; an enemy placed there is removed within a
        // frame.
        Put("Inimigo", -10.5f, 0.5f);
        Run("frames 1");
        Assert.Null(Find("Inimigo"));
    }

    [Fact]
    public void BeeChasesThePlayerInsideItsRadarAndGoesHomeOutside()
    {
        Level();
        Put("Jogador", 16);
        Run("frames 20");
        Assert.True(At("Abelha").x < 19.5f);
        Assert.Equal(1f, Find("Abelha").transform.localScale.x);

        Put("Jogador", 5);
        float away = At("Abelha").x;
        Run("frames 20");
        Assert.True(At("Abelha").x > away);

        // At 24 the player is to the bee's right: one frame turns the bee, and within 150 frames
        // it stings, pushing the player right at 4 and taking a life.
        Put("Jogador", 24);
        Run("frames 1");
        Assert.Equal(-1f, Find("Abelha").transform.localScale.x);
        var printed = Run("frames 150");
        Assert.Equal(2, Cj.GetVidas());
        Assert.Equal(4f, Body("Jogador").velocity.x);
        Assert.Contains("sound: Picada", printed);
    }

    [Fact]
    public void FrogWakesInItsTriggerJumpsOnItsEventsAndDiesInThePit()
    {
        Level();
        Run("Sapo Movimenta", "frames 5");
        Assert.Equal(-5f, At("Sapo").x);

        // Eight frames left (1.12) bring the player into the frog's trigger; Movimenta then gives
        // a jump at 5 and 0.6 to the left.
        Run("Jogador Andar -1", "frames 8", "Jogador Andar 0", "frames 1", "Sapo Movimenta", "frames 10");
        Assert.Equal(5f, Body("Sapo").velocity.y);
        Assert.Equal(-5.6, At("Sapo").x, 3);
        Run("Sapo Para", "frames 5");
        Assert.Equal(-5.6, At("Sapo").x, 3);

        var printed = Run("Jogador Andar -1", "frames 26", "Jogador Andar 0");
        Assert.Equal(2, Cj.GetVidas());
        Assert.Contains("sound: SapoAtaca", printed);
        Run("Sapo Movimenta", "frames 50");
        Assert.Null(Find("Sapo"));
        Assert.Null(Find("AtivaSapo"));
    }

    [Fact]
    public void TrapsThrowThePlayerUpAndThePitKillsAtOnce()
    {
        Level();
        var printed = Touch("ArmadilhaLamina");
        Assert.Equal(8f, Body("Jogador").velocity.y);
        Assert.Equal(2, Cj.GetVidas());
        Assert.Contains("sound: Lamina", printed);
        // 101 frames wait out the blink after the first hit, so the wheel's hit counts.
        Run("frames 101");
        printed = Touch("ArmadilhaRoda");
        Assert.Equal(16f, Body("Jogador").velocity.y);
        Assert.Equal(1, Cj.GetVidas());
        Assert.Contains("sound: Roda", printed);
        float turned = Find("ArmadilhaRoda").transform.rotation.eulerAngles.z;
        Run("frames 3");
        // The wheel turns 5 degrees a frame; % 360 matches the 0 to 360 range of eulerAngles.
        Assert.Equal((turned + 15) % 360, Find("ArmadilhaRoda").transform.rotation.eulerAngles.z, 3);

        // The pit kills at once: the death screen opens without the last life being counted down.
        Touch("Morte");
        Assert.NotNull(Find("TelaMorte"));
        Assert.Equal(1, Cj.GetVidas());
    }

    [Fact]
    public void GuillotineSwingsBetweenItsTurningPoints()
    {
        Level();
        float low = 0, high = 360;
        for (int frame = 0; frame < 1000; frame++)
        {
            Run("frames 1");
            float z = Find("Corrente").transform.rotation.eulerAngles.z;
            // low keeps the largest angle under 180 and high the smallest above it, so 1000 frames
            // find both turning points, about 92 degrees either side of 0.
            if (z < 180) low = System.Math.Max(low, z);
            else high = System.Math.Min(high, z);
        }
        Assert.InRange(low, 91.5f, 93f);
        Assert.InRange(high, 267f, 268f);
    }

    [Fact]
    public void MovingPlatformTurnsAtItsLimitsAndCarriesThePlayer()
    {
        Level();
        float start = At("PlataformaMovel1").x;
        Put("Jogador", start);
        Run("frames 20");
        // 0.88 in 20 frames is the same 0.044 a frame as the patrolling enemy, and the player
        // rides along at the platform's x.
        Assert.Equal(start + 0.88, At("PlataformaMovel1").x, 3);
        Assert.Equal(At("PlataformaMovel1").x, At("Jogador").x, 3);

        Run("frames 120");
        Assert.True(Find("PlataformaMovel1").GetComponent<PlataformaMovel1>().vel < 0);
        Assert.Equal(At("PlataformaMovel1").x, At("Jogador").x, 3);

        // Thirty frames right (4.2) take the player off the platform: it is unparented and, with
        // no input, stays where it stopped.
        Run("Jogador Andar 1", "frames 30", "Jogador Andar 0");
        float left = At("Jogador").x;
        Run("frames 20");
        Assert.Null(Find("Jogador").transform.parent);
        Assert.Equal(left, At("Jogador").x);
    }
}
