// The scenes and prefabs that Unity would load from its scene files, built the way the scripts expect them:
// plain values, blank sprites and clips.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

public static class Scenes
{
    public const string Level = "root.users.kilroy.documents.hw";

    public static void Register()
    {
        SceneManager.scenes["MainMenu"] = MainMenuScene;
        SceneManager.scenes[Level] = LevelScene;
        SceneManager.scenes["root.documents"] = BossScene;
        SceneManager.scenes["GameOver"] = FileScene;
        SceneManager.scenes["bluescreen"] = FileScene;
    }

    static void MainMenuScene()
    {
        Make("Main Camera").AddComponent<Camera>();
        AudioSource music = Make("Music").AddComponent<AudioSource>();
        music.clip = Clip("menu");
        music.Play();
        Volume(Make("Volume"), music);
        Make("StartButton").AddComponent<StartGame>().levelName = Level;
        Make("QuitButton").AddComponent<QuitGame>();
    }

    static void LevelScene()
    {
        Room(-7, 0);
        GameObject dirName = Make("DirName", 0, 4.5f);
        dirName.AddComponent<DirName>();
        Text(Make("Text", parent: dirName));
        NavigatorScript navigator = Make("Navigator").AddComponent<NavigatorScript>();
        navigator.exe = Exe();
        navigator.pic = Png();
        navigator.aud = Mp3();
        navigator.dir = Folder();
        navigator.key = Key();
        navigator.bossFolder = BossFolder();
    }

    static void BossScene()
    {
        Room(-6, -2);
        foreach ((string name, float x, float y) in new[] { ("topWaypoint", -2f, 2.2f), ("bottomWaypoint", 2f, -3.04f),
            ("leftWaypoint", -6.87f, 0f), ("rightWaypoint", 6.22f, 0f), ("topLeftWaypoint", -6.87f, 2.2f), ("bottomRightWaypoint", 6.22f, -3.04f) })
            Box(Make(name, x, y), true);
        BossController boss = Body(Make("AntiVirus", 0, 0, "Enemy"), "antivirus", 3, 2, mass: 4).AddComponent<BossController>();
        boss.health = 10;
        boss.wallSpeed = 3;
        boss.dashSpeed = 30;
        GameObject fire = Box(Prefab("Fire", "Fire"), true);
        Show(fire, "fire");
        fire.AddComponent<FireManager>();
        boss.firewall = Body(Prefab("Firewall"), "firewall", trigger: true);
        boss.firewall.AddComponent<FirewallController>().fire = fire;
        boss.dvdLogo = Body(Prefab("DVD", "DVD"), "dvd");
        boss.dvdLogo.AddComponent<DvdController>().speed = 4;
        boss.summonFolder = Prefab("SummonFolder");
        Show(boss.summonFolder, "folder");
        SummonEnemies summon = boss.summonFolder.AddComponent<SummonEnemies>();
        summon.pngEnemy = Png();
        summon.exeEnemy = Exe();
    }

    /// <summary>GameOver and bluescreen: a file that leads back to the start directory.</summary>
    static void FileScene()
    {
        Make("Main Camera").AddComponent<Camera>();
        Player(0, 0);
        GameObject file = Box(Make("File", 0, -2), true);
        Show(file, "file");
        FileController controller = file.AddComponent<FileController>();
        controller.fileName = "restart";
        controller.filePath = "root/users/kilroy/documents/hw";
        Text(Make("Text", parent: Make("Label", parent: file)));
    }

    /// <summary>What the level and the boss scene share: camera, player, bars, pause menu, music and walls.</summary>
    static void Room(float x, float y)
    {
        Make("Main Camera").AddComponent<Camera>();
        Player(x, y);
        GameObject bar = Bar("HealthBar", 4.5f);
        bar.AddComponent<HealthBar>().fillImage = Fill(bar);
        bar = Bar("ExeBar", 4);
        bar.AddComponent<ExeBar>().fillImage = Fill(bar);
        bar = Bar("PngBar", 3.5f);
        bar.AddComponent<PngBar>().fillImage = Fill(bar);
        bar = Bar("Mp3Bar", 3);
        bar.AddComponent<Mp3Bar>().fillImage = Fill(bar);

        GameObject music = Make("Music");
        MusicSwitch musicSwitch = music.AddComponent<MusicSwitch>();
        musicSwitch.BGM = music.AddComponent<AudioSource>();
        musicSwitch.BGM.clip = musicSwitch.corrupt = Clip("corrupt");
        musicSwitch.battle = Clip("battle");
        musicSwitch.BGM.Play();

        GameObject menu = Make("PauseMenu");
        MainMenu mainMenu = menu.AddComponent<MainMenu>();
        mainMenu.mainMenu = "MainMenu";
        mainMenu.pauseMenu = menu;
        Volume(Make("Volume", parent: menu), musicSwitch.BGM);
        Make("Pause").AddComponent<Pause>().pauseMenu = menu;

        foreach ((float wx, float wy, float w, float h) in new[] { (-9.39f, 0f, 1f, 10f), (9.39f, 0f, 1f, 10f), (0f, 5.5f, 18.8f, 1f), (0f, -5.5f, 18.8f, 1f) })
            Box(Make("Window", wx, wy, "Window"), false, w, h);
    }

    static void Player(float x, float y)
    {
        GameObject player = Body(Make("Player", x, y, "Player"), "player");
        // The specials read the movement of the frame before, as they may in Unity, whose script order is not fixed.
        SpecialAttacks specials = player.AddComponent<SpecialAttacks>();
        specials.PngAlly = Body(Prefab("PngAlly"), "pngAlly");
        specials.PngAlly.AddComponent<SummonController>();
        specials.musicNote = Body(Prefab("Note"), "note", size: 0.5f);
        player.AddComponent<PlayerMovement>();
        PlayerStats stats = player.AddComponent<PlayerStats>();
        stats.hurt = player.AddComponent<AudioSource>();
        stats.hurt.clip = Clip("hurt");
        stats.GameOver = "GameOver";
        stats.bombs = 3;
        ZipAttack zip = player.AddComponent<ZipAttack>();
        zip.player = stats;
        zip.zipBomb = Prefab("ZipBomb");
        Show(zip.zipBomb, "zipBomb");

        GameObject hitbox = Box(Make("Attack", parent: player), true);
        BaseAttack attack = hitbox.AddComponent<BaseAttack>();
        attack.cursor = Show(hitbox, "cursor").sprite;
        attack.swipe1 = Art("swipe1");
        attack.swipe2 = Art("swipe2");
        attack.swipe3 = Art("swipe3");
    }

    static GameObject Exe()
    {
        GameObject exe = Body(Prefab("EXE", "Enemy"), "exe", 3, mass: 4);
        ExeController controller = exe.AddComponent<ExeController>();
        controller.dashRate = 2;
        controller.dashSpeed = 30;
        controller.sprite1 = Art("exe1");
        controller.sprite2 = Art("exe2");
        controller.sprite3 = Art("exe3");
        controller.sprite4 = Art("exe4");
        return exe;
    }

    static GameObject Png()
    {
        GameObject png = Body(Prefab("PNG", "Enemy"), "png", 3, mass: 4);
        PngController controller = png.AddComponent<PngController>();
        controller.enemySpeed = 2;
        controller.sprite1 = Art("png1");
        controller.sprite2 = Art("png2");
        controller.sprite3 = Art("png3");
        controller.sprite4 = Art("png4");
        controller.sprite5 = Art("png5");
        controller.sprite6 = Art("png6");
        return png;
    }

    static GameObject Mp3()
    {
        GameObject mp3 = Body(Prefab("MP3", "Enemy"), "mp3", 3, mass: 4);
        GameObject note = Body(Prefab("MusicNote", "MusicNote"), "musicNote", trigger: true, size: 0.5f);
        note.AddComponent<MusicProjectile>().frequency = 10;
        mp3.AddComponent<Mp3Controller>().MusicNote = note;
        return mp3;
    }

    static GameObject Folder()
    {
        GameObject folder = Box(Prefab("Folder"), true);
        Show(folder, "folder");
        folder.AddComponent<FolderClass>();
        Text(Make("Text", parent: Make("Label", parent: folder)));
        Show(Make("Lock", parent: folder), "lock").enabled = false;
        return folder;
    }

    static GameObject Key()
    {
        GameObject key = Box(Prefab("Key"), true);
        Show(key, "key").enabled = false;
        key.AddComponent<KeyControl>();
        Show(Make("KeyIcon", parent: key), "keyIcon");
        Show(Make("KeyGlow", parent: key), "keyGlow").enabled = false;
        return key;
    }

    static GameObject BossFolder()
    {
        GameObject folder = Box(Prefab("BossFolder"), true);
        Show(folder, "bossFolder").enabled = false;
        folder.AddComponent<BossFolder>();
        Make("Label", parent: folder);
        Show(Make("Lock", parent: folder), "lock");
        Show(Make("Key", parent: folder), "key").enabled = false;
        return folder;
    }

    static GameObject Bar(string name, float y)
    {
        GameObject bar = Make(name, -7, y);
        bar.AddComponent<Slider>().maxValue = 100;
        Make("Fill", parent: bar).AddComponent<Image>();
        return bar;
    }

    static Image Fill(GameObject bar) => bar.transform.GetChild(0).GetComponent<Image>();

    static void Volume(GameObject slider, AudioSource music)
    {
        VolumeControl control = slider.AddComponent<VolumeControl>();
        control.volumeSlider = slider.AddComponent<Slider>();
        control.audioSource = music;
    }

    static GameObject Make(string name, float x = 0, float y = 0, string tag = "Untagged", GameObject parent = null)
    {
        GameObject go = new GameObject(name) { tag = tag };
        go.transform.parent = parent?.transform;
        go.transform.localPosition = new Vector3(x, y);
        return go;
    }

    /// <summary>A template that stays inactive: nothing finds, updates or touches it until Instantiate copies it.</summary>
    static GameObject Prefab(string name, string tag = "Untagged")
    {
        GameObject go = Make(name, tag: tag);
        go.SetActive(false);
        return go;
    }

    static GameObject Box(GameObject go, bool trigger = false, float width = 1, float height = 1)
    {
        BoxCollider2D box = go.AddComponent<BoxCollider2D>();
        box.isTrigger = trigger;
        box.size = new Vector2(width, height);
        return go;
    }

    static GameObject Body(GameObject go, string art, float drag = 0, float size = 1, bool trigger = false, float mass = 1)
    {
        Rigidbody2D body = go.AddComponent<Rigidbody2D>();
        body.drag = drag;
        body.mass = mass;
        Show(go, art);
        return Box(go, trigger, size, size);
    }

    static SpriteRenderer Show(GameObject go, string art)
    {
        SpriteRenderer renderer = go.AddComponent<SpriteRenderer>();
        renderer.sprite = Art(art);
        return renderer;
    }

    static void Text(GameObject go) => go.AddComponent<TextMeshProUGUI>();

    static Sprite Art(string name) => new Sprite { name = name };

    static AudioClip Clip(string name) => new AudioClip { name = name };
}
