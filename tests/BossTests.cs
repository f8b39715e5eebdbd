/*
 * Drives the Gorila boss in Fase1 through Play's typed commands: the camera intro that holds and
 * frees the player, stones thrown faster as the boss loses lives, the five-hit kill, and the
 * victory screen with its score, unlock and buttons. Each test begins with Level, a new run loaded
 * into Fase1.
 */
using System.Collections.Generic;
using GooglePlayGames;
using UnityEngine;
using Xunit;
using static Play;

public class BossTests
{
    [Fact]
    public void BossIntroLocksThePlayerThenFreesItAndWakesTheBoss()
    {
        Level();
        Run("ChefeCamera TravaJogador", "Jogador Andar 1", "frames 5");
        Assert.Equal(0f, At("Jogador").x);
        Assert.Null(Find("Pedra(Clone)"));

        // The earlier Andar 1 is still held, so once the player is freed, five frames at 0.14 a
        // frame take it to 0.7 with no new command, and the boss makes its first throw.
        var printed = Run("ChefeCamera LiberaJogador", "frames 5");
        Assert.Equal(0.7, At("Jogador").x, 3);
        Assert.Contains("sound: Arremesso (Gorila)", printed);
        Assert.NotNull(Find("Pedra(Clone)"));

        Run("ChefeNomeAnimacao SomeTexto");
        Assert.Equal(new[] { "Fadeout" }, Anim("ChefeNomeAnimacao").flagsSet);
    }

    [Fact]
    public void StonesBurstOnThePlayerOrTheGroundAndTouchingTheBossHurts()
    {
        Level();
        Put("Jogador", 58);
        Run("ChefeCamera LiberaJogador", "frames 2");
        var from = At("Pedra(Clone)");
        Run("frames 10");
        // 1.8 over ten frames is 0.18 a frame, taken as a straight-line distance so the throw's
        // direction does not matter.
        Assert.Equal(1.8, Distance(from, At("Pedra(Clone)")), 3);
        var printed = Run("frames 20");
        Assert.Equal(2, Cj.GetVidas());
        Assert.Contains("sound: DanoPedra", printed);
        Assert.Null(Find("Pedra(Clone)"));
        Assert.Equal(2f, At("Particula(Clone)").y, 3);

        while (Find("Pedra(Clone)") == null) Run("frames 1");
        // With the next stone out, 60 frames walking left (8.4) clear its path, so it bursts on
        // the ground, costs no life and leaves its particle below y 1.
        Run("Jogador Andar -1", "frames 60", "Jogador Andar 0");
        Assert.Equal(2, Cj.GetVidas());
        Assert.Null(Find("Pedra(Clone)"));
        Assert.True(At("Particula(Clone)").y < 1);

        var velocity = Body("Jogador").velocity;
        Touch("Gorila");
        Assert.Equal(velocity.x - 5, Body("Jogador").velocity.x);
        Assert.Equal(1, Cj.GetVidas());
    }

    [Fact]
    public void ThrowsComeFasterWithEachLifeTheBossLoses()
    {
        Level();
        Run("ChefeCamera LiberaJogador");
        // Expected seconds between throws after 0 to 4 hits, that is with five down to one boss
        // lives left.
        var paces = new[] { 2.2, 1.8, 1.5, 1.2, 1.0 };
        for (int hits = 0; hits < paces.Length; hits++)
        {
            if (hits > 0) Run("Gorila TiraVida 1");
            var throws = new List<float>();
            for (int frame = 0; frame < 250; frame++)
            {
                // Stones are destroyed every frame so none reaches the player; 250 frames must
                // hold at least two throws at each pace for throws[^2] to exist.
                if (Run("frames 1").Contains("Arremesso")) throws.Add(Time.time);
                foreach (var stone in Engine.Objects)
                    if (stone.name == "Pedra(Clone)") Object.Destroy(stone);
            }
            // Using the last gap reads the pace after 250 frames under the new life count.
            Assert.Equal(paces[hits], throws[^1] - throws[^2], 0.05);
        }

        // A hit larger than the one life left kills the boss too.
        Assert.Contains("sound: MorteChefe", Run("Gorila TiraVida 2", "frames 1"));
        Assert.True(Anim("Gorila").GetBool("Morrendo"));
    }

    [Fact]
    public void FiveHitsKillTheBossAndItsDeathOpensTheVictory()
    {
        Level();
        Put("Jogador", 62.5f);
        var printed = Run("key Space", "frames 2");
        Assert.Equal(0.4f, Find("Gorila").GetComponent<SpriteRenderer>().color.a);
        // Of the two attacks so far only one plays DanoChefe: the second comes 50 frames after the
        // first hit landed.
        printed += Run("frames 48", "key Space", "frames 110");
        Assert.Equal(1, Count(printed, "sound: DanoChefe"));
        // Four more attacks 160 frames apart bring DanoChefe to only four in all, because the
        // fifth hit plays MorteChefe instead.
        for (int hit = 1; hit < 5; hit++) printed += Run("key Space", "frames 160");
        Assert.Equal(4, Count(printed, "sound: DanoChefe"));
        Assert.Contains("sound: MorteChefe", printed);
        Assert.True(Anim("Gorila").GetBool("Morrendo"));
        Assert.False(Find("Gorila").GetComponent<BoxCollider2D>().enabled);
        Assert.Equal(At("Jogador").x, At("Vitoria").x);
        Assert.NotNull(Find("TelaVitoria"));
    }

    [Fact]
    public void VictoryAddsTheTimeLeftPostsTheScoreAndUnlocksTheNextLevel()
    {
        Level();
        Run("frames 100", "Gorila AbreVitoria", "frames 1");
        // With no coins or kills, all 197 points are time left on the clock, and the same value is
        // shown and posted to the leaderboard.
        Assert.Equal(197, Cj.GetPontos());
        Assert.Equal("Pontos: 197", Text("Pontuacao"));
        Assert.Equal(197, PlayGamesPlatform.Instance.scores["LEADERBOARD_ID_PONTOS"]);
        Assert.NotNull(Find("TelaVitoria"));
        Assert.Null(Find("Botoes"));
        Assert.Equal(0f, Time.timeScale);
        // MaxFaseLiberado 1 is what opens Fase2 in the level select, where 0 opens only Fase1.
        Assert.Equal(1, PlayerPrefs.GetInt("MaxFaseLiberado"));

        var printed = Run("TelaVitoria ProximaFase", "frames 2");
        Assert.Contains("Ads: interstitial", printed);
        Assert.Equal("Fase2", Scene);

        // Start(Prefs) begins a new run on the same preferences file, so the unlock is read back
        // and Fase2 shows open.
        Start(Prefs);
        Run("TelaInicial CarregaMenu", "frames 2");
        Assert.NotNull(Find("Fase2"));
    }

    [Fact]
    public void VictoryMenuButtonsWorkAndAnEarlierLevelLocksNothing()
    {
        Level();
        PlayerPrefs.SetInt("MaxFaseLiberado", 3);
        var printed = Run("Gorila AbreVitoria", "frames 1", "TelaVitoria AbrirLideresUI", "TelaVitoria ReiniciaFase", "frames 2");
        Assert.Equal(3, PlayerPrefs.GetInt("MaxFaseLiberado"));
        Assert.Contains("leaderboard UI shown", printed);
        Assert.Equal("Fase1", Scene);
        Assert.Null(Find("TelaVitoria"));
        Assert.Equal(1f, Time.timeScale);

        Run("Gorila AbreVitoria", "frames 1", "TelaVitoria TelaSelecaoFases", "frames 1");
        Assert.Equal("SelecaoFases", Scene);
        Assert.Equal(1f, Time.timeScale);
    }

    static double Distance(Vector2 a, Vector2 b) => (a - b).magnitude;
}
