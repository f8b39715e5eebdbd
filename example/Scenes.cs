// Builds each scene's objects with the game's scripts, wiring their inspector fields as the scenes would,
// and plays the animator's part where the scripts wait on an animation. Art and sounds are blank placeholders.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Both fields outlive a single frame for Animate. When their scene unloads, the objects are
    /// destroyed, the engine's == null then holds, and Animate skips them.
    /// </summary>
    static GameObject hitbox, boss;
    /// <summary>
    /// Keeps AbreVitoria to a single send per level; Level clears it for each new build.
    /// </summary>
    static bool vitoriaAberta;

    /// <summary>
    /// Called with the loaded scene's name; a name that matches none of the branches builds
    /// nothing.
    /// </summary>
    public static void Build(string scene)
    {
        if (scene == "TelaInicial")
        {
            Obj("ControleDoJogo", 0, 0).AddComponent<ControleDoJogo>();
            Obj("TelaInicial", 0, 0).AddComponent<TelaInicial>();
        }
        else if (scene == "SelecaoFases")
        {
            var menu = Obj("SelecaoFases", 0, 0).AddComponent<SelecaoFases>();
            // Fase1 gets no locked twin and is not wired to the menu.
            Obj("Fase1", 0, 0);
            // Levels 2 to 6 each get an inactive button and a locked twin. Reflection stores them
            // in SelecaoFases fields named Fase2 to Fase6 and Fase2Travado to Fase6Travado, so
            // those public fields must exist, or GetField gives null and SetValue throws.
            for (int n = 2; n <= 6; n++)
            {
                var shown = Obj("Fase" + n, 0, 0);
                shown.SetActive(false);
                typeof(SelecaoFases).GetField("Fase" + n).SetValue(menu, shown);
                typeof(SelecaoFases).GetField("Fase" + n + "Travado").SetValue(menu, Obj("Fase" + n + "Travado", 0, 0));
            }
        }
        else if (scene.StartsWith("Fase"))
        {
            // "Fase3" minus its first four characters is "3", which builds level 3; a suffix that
            // is not a number throws FormatException.
            Level(int.Parse(scene.Substring(4)));
        }
    }

    /// <summary>The attack hitbox is out only while an attack plays; the boss's animations send their events.</summary>
    public static void Animate()
    {
        // The hitbox's parent is Jogador, so the player's attack flags decide each frame whether
        // the hitbox is out.
        if (hitbox != null)
        {
            var anim = hitbox.transform.parent.gameObject.GetComponent<Animator>();
            hitbox.SetActive(anim.GetBool("Ataque_Chao") || anim.GetBool("Pulando_Ataque"));
        }
        if (boss == null) return;
        var bossAnim = boss.GetComponent<Animator>();
        // Both messages go out in every frame that the flag stays set.
        if (bossAnim.GetBool("Atacando"))
        {
            boss.SendMessage("AtiraPedra");
            boss.SendMessage("AnimacaoParado");
        }
        // Morrendo can stay set for many frames, but the flag lets AbreVitoria go out only once
        // per level.
        if (bossAnim.GetBool("Morrendo") && !vitoriaAberta)
        {
            vitoriaAberta = true;
            boss.SendMessage("AbreVitoria");
        }
    }

    // One layout for every level, along x: the pit and the frog behind the start, then coins, the patrolling
    // enemy, the bee, the traps, the gap that the moving platform crosses, the boss and Vitoria at the end.
    static void Level(int fase)
    {
        // Ground tops are at y 0. The three pieces span x -30 to -12, -9 to 38 and 46 to 90, which
        // leaves the pit from -12 to -9 and the gap from 38 to 46.
        Ground(-21, 18);
        Ground(14.5f, 47);
        Ground(68, 44);

        var moeda = Obj("TextoMoeda", 0, 0).AddComponent<Text>();
        var pontuacao = Obj("Pontuacao", 0, 0).AddComponent<Text>();
        var tempo = Obj("Tempo", 0, 0).AddComponent<Text>();
        var barra = Obj("BarraVida", 0, 0).AddComponent<Image>();
        // The bar starts 164 wide, which State prints as its width.
        barra.rectTransform.sizeDelta = new Vector2(164, 40);
        var botoes = Obj("Botoes", 0, 0);
        var admob = Obj("Admob", 0, 0);
        admob.AddComponent<Admob>();
        var telaMorte = Obj("TelaMorte", 0, 0);
        telaMorte.AddComponent<MenuMorte>();
        // Both end screens start hidden until the game's scripts show them.
        telaMorte.SetActive(false);
        var telaVitoria = Obj("TelaVitoria", 0, 0);
        var menuVitoria = telaVitoria.AddComponent<MenuVitoria>();
        // Level 1 leads to Fase2, and level 6 returns to the level menu.
        menuVitoria.FaseSeguinte = fase < 6 ? "Fase" + (fase + 1) : "SelecaoFases";
        menuVitoria.admob = admob;
        telaVitoria.SetActive(false);
        var musica = Obj("Musica", 0, 0).AddComponent<AudioSource>();
        musica.clip = Clips("TemaFase")[0];
        musica.loop = true;

        // The 1 by 2 box centred at y 1 puts the player's feet on the ground top at y 0.
        var jogador = Obj("Jogador", 0, 1, "Player");
        var corpo = jogador.AddComponent<Rigidbody2D>();
        corpo.constraints = RigidbodyConstraints2D.FreezeRotation;
        Box(jogador, 1, 2);
        var movimentacao = jogador.AddComponent<Movimentacao>();
        var vida = jogador.AddComponent<VidaJogador>();
        jogador.AddComponent<AudioSource>();
        movimentacao.jogador = jogador.transform;
        movimentacao.JogadorRB = corpo;
        movimentacao.anim = jogador.AddComponent<Animator>();
        movimentacao.cor = jogador.AddComponent<SpriteRenderer>();
        movimentacao.transparente = Blink();
        // Obj sets the world position before parenting, and SetParent keeps it. The ground check
        // therefore sits at world y -0.2, just below the ground top, at local offset (0, -1.2)
        // from the player.
        movimentacao.verifica_chao = Obj("VerificaChao", 0, -0.2f, parent: jogador).transform;
        movimentacao.textoMoeda = moeda;
        movimentacao.Pontuacao = pontuacao;
        movimentacao.Audios = Clips("Pulo", "Ataque", "AtaquePulando", "DanoJogador", "Moeda");
        vida.TelaMorte = telaMorte;
        vida.Botoes = botoes;
        vida.admob = admob;
        vida.BarraVida = barra;
        vida.ExibeTempo = tempo;
        vida.AudioPrincipal = musica;
        vida.Audios = Clips("MorteJogador", "DanoPedra");
        Obj("Dano", 0, 1, parent: jogador);
        // The offset is 1.2 ahead of the player in local x, so a negative player x scale mirrors
        // it to -1.2.
        hitbox = Obj("Ataque_1", 1.2f, 1, parent: jogador);
        Box(hitbox, 1.4f, 1.6f, true);
        var ataque = hitbox.AddComponent<Ataque_1>();
        ataque.forcaHorizontal = 3;
        ataque.forcaVertical = 4;
        // Starts hidden; Animate shows it only while an attack flag is set.
        hitbox.SetActive(false);

        // The 3 wide trigger centred at -10.5 fills the pit from -12 to -9.
        var morte = Obj("Morte", -10.5f, 0, "Morte");
        Box(morte, 3, 1, true);
        morte.AddComponent<MorteJogador>();

        var sapo = Enemy("Sapo", -5, "Sapo").AddComponent<Sapo>();
        sapo.forcaPulo = 5;
        sapo.velocidade = -3;
        sapo.Audios = Clips("SapoAtaca", "SapoMorre");
        // A trigger at x -2, between the start and the frog at -5.
        var ativaSapo = Obj("AtivaSapo", -2, 1);
        Box(ativaSapo, 1, 2, true);
        ativaSapo.AddComponent<AtivaSapo>();

        foreach (var x in new[] { 3f, 4f }) Box(Obj("Moeda", x, 1, "Moeda"), 0.5f, 0.5f, true);

        var inimigo = Enemy("Inimigo", 10, "Inimigo");
        var patrulha = inimigo.AddComponent<Inimigo>();
        patrulha.inimigo = inimigo.transform;
        patrulha.inimigoRb = inimigo.GetComponent<Rigidbody2D>();
        patrulha.Audios = Clips("InimigoAtaca", "InimigoMorre");
        // The edges at 7 and 13 bracket the enemy, which starts at 10.
        foreach (var x in new[] { 7f, 13f }) Box(Obj("LimiteInimigo", x, 0.5f, "LimiteInimigo"), 0.2f, 1, true);

        var abelha = Obj("Abelha", 20, 4, "Abelha");
        Box(abelha, 0.6f, 0.6f, true);
        abelha.AddComponent<Animator>();
        abelha.AddComponent<AudioSource>();
        var voo = abelha.AddComponent<Abelha>();
        voo.PosicaoAbelha = abelha.transform;
        voo.PosicaoCasa = Obj("CasaAbelha", 20, 4).transform;
        voo.Audios = Clips("Picada", "AbelhaMorre");
        var radar = Obj("RadarAbelha", 20, 3);
        // The radar box, 10 by 6 around (20, 3), covers x 15 to 25 and y 0 to 6 under the bee.
        Box(radar, 10, 6, true);
        radar.AddComponent<RadarAbelha>().abelha = abelha;

        var lamina = Obj("ArmadilhaLamina", 28, 0.5f);
        Box(lamina, 1, 1);
        lamina.AddComponent<AudioSource>();
        var corte = lamina.AddComponent<ArmadilhaLamina>();
        corte.impulso = 8;
        corte.Audios = Clips("Lamina");
        var roda = Obj("ArmadilhaRoda", 31, 0.5f);
        Box(roda, 1, 1);
        roda.AddComponent<AudioSource>();
        var giro = roda.AddComponent<ArmadilhaRoda>();
        giro.velocidade = 5;
        giro.impulso = 8;
        giro.Audios = Clips("Roda");
        var guilhotina = Obj("Guilhotina", 34, 4);
        guilhotina.AddComponent<Guilhotina>().Corrente = Obj("Corrente", 34, 4, parent: guilhotina).transform;

        var plataforma = Obj("PlataformaMovel1", 39.5f, -0.25f);
        // Same layer as the ground pieces.
        plataforma.layer = LayerMask.NameToLayer("Plataforma");
        Box(plataforma, 3, 0.5f);
        plataforma.AddComponent<Rigidbody2D>();
        var movel = plataforma.AddComponent<PlataformaMovel1>();
        movel.Jogador = jogador;
        movel.plataforma = plataforma;
        // The edges at 37.5 and 46.5 sit just outside the gap from 38 to 46.
        foreach (var x in new[] { 37.5f, 46.5f }) Box(Obj("LimitePlataforma", x, -0.25f, "LimitePlataforma"), 0.2f, 1, true);

        var vitoria = Obj("Vitoria", 85, 1);
        Box(vitoria, 1, 2, true);
        var fim = vitoria.AddComponent<Vitoria>();
        fim.TelaVitoria = telaVitoria;
        fim.Botoes = botoes;
        fim.FaseLiberada = fase;

        // KeepOut takes the prefabs out of the engine's list. Frames therefore never step them,
        // Find never returns them and unloading skips them, and only copies made by Instantiate
        // enter the scene.
        var particula = new GameObject("Particula");
        Engine.KeepOut(particula);
        var pedra = new GameObject("Pedra");
        Engine.KeepOut(pedra);
        Box(pedra, 0.5f, 0.5f);
        pedra.AddComponent<Rigidbody2D>();
        pedra.AddComponent<Pedra>().Particula = particula;

        // vitoriaAberta is cleared alongside the new boss, so each level's win screen can open
        // once.
        boss = Obj("Gorila", 65, 1.5f, "Chefe1");
        vitoriaAberta = false;
        Box(boss, 2, 3, true);
        boss.AddComponent<AudioSource>();
        var gorila = boss.AddComponent<Gorila>();
        gorila.anim = boss.AddComponent<Animator>();
        // The boss starts in its idle flag, as its animation would.
        gorila.anim.SetBool("Parado", true);
        gorila.cor = boss.AddComponent<SpriteRenderer>();
        gorila.transparente = Blink();
        gorila.EnemyBulletGO = pedra;
        // The stone start sits at x 63.5, 1.5 to the left of the boss at 65.
        gorila.PosicaoInicialBala = Obj("PosicaoInicialBala", 63.5f, 2.5f, parent: boss).transform;
        gorila.Vitoria = vitoria.transform;
        gorila.Jogador = jogador.transform;
        gorila.Audios = Clips("Arremesso", "Soco");
        gorila.DisparaPedraAduio = Obj("ChefeAudio", 65, 1.5f, parent: boss);
        gorila.DisparaPedraAduio.AddComponent<AudioSource>();
        gorila.DisparaPedraAduio.AddComponent<ChefeAudio>().Audios = Clips("DanoChefe", "MorteChefe");
        var camera = Obj("ChefeCamera", 55, 3).AddComponent<ChefeCamera>();
        camera.Jogador = jogador;
        camera.Gorila = boss;
        var nome = Obj("ChefeNomeAnimacao", 60, 5).AddComponent<ChefeNomeAnimacao>();
        nome.anim = nome.gameObject.AddComponent<Animator>();
        nome.anim.SetBool("Fadein", true);
    }

    /// <summary>
    /// x and y are world coordinates even for a child, because the position is set before
    /// SetParent, which keeps it; the tag defaults to Untagged.
    /// </summary>
    static GameObject Obj(string name, float x, float y, string tag = "Untagged", GameObject parent = null)
    {
        var o = new GameObject(name) { tag = tag };
        o.transform.position = new Vector3(x, y);
        if (parent != null) o.transform.SetParent(parent.transform);
        return o;
    }

    /// <summary>
    /// A box is solid unless trigger is passed; solid and trigger boxes differ in which contact
    /// messages the engine sends.
    /// </summary>
    static void Box(GameObject o, float width, float height, bool trigger = false)
    {
        var box = o.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
    }

    /// <summary>
    /// Centred at y -0.5 with height 1, so every ground top is at y 0.
    /// </summary>
    static void Ground(float x, float width)
    {
        var chao = Obj("Chao", x, -0.5f, "Cenario");
        chao.layer = LayerMask.NameToLayer("Plataforma");
        Box(chao, width, 1);
    }

    // An enemy on the ground: a body that a hit knocks about, with its animator and sounds.
    static GameObject Enemy(string name, float x, string tag)
    {
        // At y 0.5, a 1 by 1 box rests on the ground top.
        var o = Obj(name, x, 0.5f, tag);
        Box(o, 1, 1);
        o.AddComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeRotation;
        o.AddComponent<Animator>();
        o.AddComponent<AudioSource>();
        return o;
    }

    /// <summary>
    /// The first colour is translucent at alpha 0.4, and the second is opaque white.
    /// </summary>
    static Color[] Blink() => new[] { new Color(1, 1, 1, 0.4f), new Color(1, 1, 1) };

    /// <summary>
    /// Each name becomes a blank clip with that name, in the order given, so a clip's index follows
    /// its place in the list.
    /// </summary>
    static AudioClip[] Clips(params string[] names) => names.Select(n => new AudioClip { name = n }).ToArray();
}
