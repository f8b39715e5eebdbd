/*
 * Checks the title screen, level select, death menu and the 200-points achievement, each test from
 * a new run begun by Start or Level. Start(Prefs) reruns the game on the last run's preferences
 * file, which is how unlocks and the achievement are shown to last between runs; ControleDoJogo
 * and the Play Games instance are expected to outlive scene loads.
 */
using GooglePlayGames;
using UnityEngine;
using Xunit;
using static Play;

public class MenuTests
{
    [Fact]
    public void TitleScreenSetsUpPlayGamesOnceSignsInAndOpensTheLevelSelect()
    {
        Start();
        var cj = Cj;
        var platform = PlayGamesPlatform.Instance;
        Assert.Equal("TelaInicial", Scene);
        Assert.Same(platform, Social.Active);
        Assert.True(Social.localUser.authenticated);

        // Reloading the title screen must not make a second ControleDoJogo or a new Play Games
        // instance.
        UnityEngine.SceneManagement.SceneManager.LoadScene("TelaInicial");
        Run("frames 2");
        Assert.Single(Engine.Objects, o => o.name == "ControleDoJogo");
        Assert.Same(platform, PlayGamesPlatform.Instance);

        Run("TelaInicial CarregaMenu", "frames 2");
        Assert.Equal("SelecaoFases", Scene);
        Assert.Same(cj, Cj);
    }

    [Fact]
    public void LevelSelectShowsTheSavedLevelsAndItsButtonsWork()
    {
        Start();
        Run("TelaInicial CarregaMenu", "frames 2");
        Assert.NotNull(Find("Fase1"));
        Assert.Null(Find("Fase2"));
        Assert.NotNull(Find("Fase2Travado"));

        // A saved value n opens levels up to Fase n+1: 0 gives only Fase1, 2 opens Fase3 and
        // leaves Fase4 locked.
        PlayerPrefs.SetInt("MaxFaseLiberado", 2);
        Start(Prefs);
        var printed = Run("TelaInicial CarregaMenu", "frames 2", "SelecaoFases BotaoConquista", "SelecaoFases BotaoLideres", "SelecaoFases SairJogo");
        Assert.NotNull(Find("Fase3"));
        Assert.Null(Find("Fase3Travado"));
        Assert.Null(Find("Fase4"));
        Assert.NotNull(Find("Fase4Travado"));
        Assert.Contains("achievements UI shown", printed);
        Assert.Contains("leaderboard UI shown", printed);
        Assert.Contains("the game quits", printed);

        Run("SelecaoFases abreFase Fase1", "frames 1");
        Assert.Equal("Fase1", Scene);
    }

    [Fact]
    public void DeathMenuRestartsTheLevelOrGoesToTheLevelSelectWithTimeRunning()
    {
        Level();
        Run("Jogador Andar 1", "frames 20", "Jogador Andar 0");
        Put("Jogador", -10.5f);
        Run("frames 1");
        Assert.Equal(0f, Time.timeScale);

        Run("TelaMorte ReiniciaFase", "frames 2");
        Assert.Equal("Fase1", Scene);
        // The 20-frame walk had taken a coin, as in the coin test; restarting sets lives back to
        // 3, coins to 0 and the time scale to 1.
        Assert.Equal((3, 0, 1f), (Cj.GetVidas(), Cj.GetMoedas(), Time.timeScale));
        Assert.Null(Find("TelaMorte"));
        Run("frames 50");
        // The clock restarts too, reading 199 after 50 frames as in a new level.
        Assert.Equal("199", Text("Tempo"));

        Put("Jogador", -10.5f);
        Run("frames 1", "TelaMorte TelaSelecaoFases", "frames 1");
        Assert.Equal("SelecaoFases", Scene);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void TwoHundredPointsUnlockTheAchievementOncePerDevice()
    {
        Start();
        var printed = Run("ControleDoJogo setPontos 199");
        Assert.DoesNotContain("ACHIEVEMENT_ID_200_POINTS", printed);
        // The achievement is reported when the total first reaches 200, 199 plus 1, and not again
        // at 210.
        Assert.Contains("achievement ACHIEVEMENT_ID_200_POINTS at 100", Run("ControleDoJogo setPontos 1"));
        Assert.DoesNotContain("ACHIEVEMENT_ID_200_POINTS", Run("ControleDoJogo setPontos 10"));

        // A new run on the same preferences file stays silent even at 300, so the report lasts
        // between runs.
        Start(Prefs);
        printed = Run("ControleDoJogo setPontos 300");
        Assert.DoesNotContain("ACHIEVEMENT_ID_200_POINTS", printed);

        Cj.ProgressoConquista("ACHIEVEMENT_ID_COINS", 2);
        Cj.ProgressoConquista("ACHIEVEMENT_ID_COINS", 3);
        Cj.AddPontos(120, "LEADERBOARD_ID_PONTOS");
        // The stub sums increments: 2 and 3 give 5.
        Assert.Equal(5, PlayGamesPlatform.Instance.increments["ACHIEVEMENT_ID_COINS"]);
        Assert.Equal(120, PlayGamesPlatform.Instance.scores["LEADERBOARD_ID_PONTOS"]);
    }
}
