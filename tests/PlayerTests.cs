/*
 * Checks the player's own rules in Fase1: walking with the virtual buttons, the jump wait and
 * ground check, ground and air attacks and what they kill, coins, the countdown, the blink after a
 * hit, and the ad on a second death. Andar holds a direction until another Andar, key presses one
 * key and frames advances time; results are read as positions, velocities, animator bools, UI
 * texts and printed sounds.
 */
using UnityEngine;
using Xunit;
using static Play;

public class PlayerTests
{
    [Fact]
    public void PlayerWalksWithTheVirtualButtonsFacingTheWayItWalks()
    {
        Level();
        Run("Jogador Andar 1", "frames 10");
        // 1.4 over ten frames is 0.14 a frame; five frames back return to 0.7.
        Assert.Equal(1.4, At("Jogador").x, 3);
        Assert.Equal(1f, Find("Jogador").transform.localScale.x);
        Assert.True(Anim("Jogador").GetBool("Andando"));

        Run("Jogador Andar -1", "frames 5");
        Assert.Equal(0.7, At("Jogador").x, 3);
        Assert.Equal(-1f, Find("Jogador").transform.localScale.x);

        Run("Jogador Andar 0", "frames 1");
        Assert.True(Anim("Jogador").GetBool("Parado"));
        Assert.False(Anim("Jogador").GetBool("Andando"));

        // Locked, the held Andar 1 does nothing; freed, it carries the player 0.7 in five frames.
        Run("Jogador TravaMovimentacao", "Jogador Andar 1", "frames 5");
        Assert.Equal(0.7, At("Jogador").x, 3);
        Run("Jogador LiberaMovimentacao", "frames 5");
        Assert.Equal(1.4, At("Jogador").x, 3);
    }

    [Fact]
    public void JumpingNeedsTheGroundAndWaitsEightTenthsOfASecond()
    {
        Level();
        var printed = Run("key W", "frames 1", "key W", "frames 1");
        Assert.Equal(14f, Body("Jogador").velocity.y);
        Assert.Equal(1, Count(printed, "sound: Pulo"));

        // About 37 frames after the jump W is refused; about 43 after, past the wait, it jumps
        // again and velocity rises by 14 to 28.
        Run("frames 35", "key W", "frames 1");
        Assert.Equal(14f, Body("Jogador").velocity.y);
        Run("frames 5", "key W", "frames 1");
        Assert.Equal(28f, Body("Jogador").velocity.y);

        Put("Jogador", 45);
        Run("frames 45", "key W", "frames 1");
        Assert.Equal(28f, Body("Jogador").velocity.y);
    }

    [Fact]
    public void AnAttackKillsTheEnemyItTouches()
    {
        Level();
        Put("Jogador", At("Inimigo").x - 1.5f);
        var printed = Run("key Space", "frames 3");
        Assert.True(Anim("Inimigo").GetBool("Morrendo"));
        Assert.True(Body("Inimigo").velocity.x > 0);
        Assert.Equal(10, Cj.GetPontos());
        Assert.Equal("Pontos: 10", Text("Pontuacao"));
        Assert.Contains("sound: Ataque (Jogador)", printed);
        Assert.Contains("sound: InimigoMorre", printed);
        Run("frames 101");
        Assert.Null(Find("Inimigo"));
    }

    [Fact]
    public void AttacksKillTheBeeAndTheFrogWhoseTriggerGoesWithIt()
    {
        Level();
        // At (18.5, 4) the player is in the air by the bee, so Space gives the jumping attack.
        Put("Jogador", 18.5f, 4);
        Run("frames 1", "key Space", "frames 3");
        Assert.True(Anim("Abelha").GetBool("Morrendo"));
        Assert.True(Anim("Jogador").GetBool("Pulando_Ataque"));
        Run("frames 50");
        Assert.Null(Find("Abelha"));

        Put("Jogador", -3.3f);
        // The frog dies pushed left, its trigger AtivaSapo goes with it, and points reach 20, 10 a
        // kill.
        Run("Jogador Andar -1", "frames 1", "Jogador Andar 0", "frames 45", "key Space", "frames 2");
        Assert.True(Body("Sapo").velocity.x < 0);
        Assert.Null(Find("AtivaSapo"));
        Assert.Equal(20, Cj.GetPontos());
    }

    [Fact]
    public void AttacksLastTheirTimeAndNoneStartsWhileOneRuns()
    {
        Level();
        var printed = Run("key Space", "frames 1", "key Space", "frames 1");
        Assert.Equal(1, Count(printed, "sound: Ataque (Jogador)"));
        Run("frames 33");
        Assert.NotNull(Find("Ataque_1"));
        // The ground attack and its Ataque_1 object last past frame 35 and end by frame 45.
        Run("frames 10");
        Assert.False(Anim("Jogador").GetBool("Ataque_Chao"));
        Assert.Null(Find("Ataque_1"));

        // At x 45, in the air, the attack is the jumping one, still on 26 frames in and over by
        // 36.
        Put("Jogador", 45);
        printed = Run("frames 1", "key Space", "frames 25");
        Assert.Contains("sound: AtaquePulando (Jogador)", printed);
        Assert.True(Anim("Jogador").GetBool("Pulando_Ataque"));
        Run("frames 10");
        Assert.False(Anim("Jogador").GetBool("Pulando_Ataque"));
    }

    [Fact]
    public void TouchingACoinTakesIt()
    {
        Level();
        var printed = Run("Jogador Andar 1", "frames 20");
        // Twenty frames walking right reach a coin worth 4 points, and one object named Moeda is
        // left.
        Assert.Equal((1, 4), (Cj.GetMoedas(), Cj.GetPontos()));
        Assert.Equal("1", Text("TextoMoeda"));
        Assert.Equal("Pontos: 4", Text("Pontuacao"));
        Assert.Contains("sound: Moeda (Jogador)", printed);
        Assert.Single(Engine.Objects, o => o.name == "Moeda");
    }

    [Fact]
    public void TimeCountsDownAndRunningOutOfItShowsTheDeathScreen()
    {
        Level();
        Run("frames 50");
        Assert.Equal("199", Text("Tempo"));
        Touch("ArmadilhaLamina");
        Assert.Equal(2, Cj.GetVidas());
        // The life bar shrinks with lives: at two of three it is 164 × 2 / 3 ≈ 109.333 wide.
        Assert.Equal(164f * 2 / 3, Find("BarraVida").GetComponent<UnityEngine.UI.Image>().rectTransform.sizeDelta.x, 3);
        Assert.Equal(0.4f, Find("Jogador").GetComponent<SpriteRenderer>().color.a);

        var printed = Run("frames 10000");
        Assert.Equal(0f, float.Parse(Text("Tempo")));
        Assert.NotNull(Find("TelaMorte"));
        Assert.Null(Find("Botoes"));
        Assert.Contains("sound: MorteJogador", printed);
        Assert.Equal(0f, Time.timeScale);

        Run("Jogador VoltaParaMenu", "frames 1");
        Assert.Equal("SelecaoFases", Scene);
    }

    [Fact]
    public void HitsInTheBlinkAreIgnoredAndEverySecondDeathShowsTheAd()
    {
        Level();
        Touch("ArmadilhaLamina");
        Run("frames 90");
        Touch("ArmadilhaRoda");
        // The wheel comes 91 frames after the blade, inside the blink, and costs nothing; by about
        // 106 frames the player is opaque again.
        Assert.Equal(2, Cj.GetVidas());
        Run("frames 15");
        Assert.Equal(1f, Find("Jogador").GetComponent<SpriteRenderer>().color.a);
        Touch("ArmadilhaLamina");
        Assert.Equal(1, Cj.GetVidas());
        Run("frames 101");
        // Deaths count across restarts: this first one shows no ad, the next shows it and resets
        // the count to 0.
        var printed = Touch("ArmadilhaRoda");
        Assert.NotNull(Find("TelaMorte"));
        Assert.DoesNotContain("Ads:", printed);

        Run("TelaMorte ReiniciaFase", "frames 2");
        printed = Touch("Morte");
        Assert.Contains("Ads: interstitial", printed);
        Assert.Equal(0, Cj.GetMortes());
    }

    [Fact]
    public void TheInterstitialRequestedAtTheStartShowsOnce()
    {
        Level();
        var printed = Run("Admob ExibeAnuncio", "Admob ExibeAnuncio");
        // Two requests show the one interstitial only once.
        Assert.Equal(1, Count(printed, "Ads: interstitial"));
    }
}
