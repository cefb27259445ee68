// The host's part, as the engine would play it: builds the game's two scenes in code, as their scene
// files would hold them, runs frames of 1/60 s and turns typed commands into the player's input.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Each entry is a button that the host can click by its label. It is listed and clickable only
    /// while its panel object is active, and the action is what the click runs. The scene builders
    /// clear and refill the list, since the old scene's objects are gone after a load.
    /// </summary>
    static readonly List<(GameObject panel, string label, System.Action click)> buttons = new();
    static Text score;
    static Slider health, stamina;
    static gameoverscreen gameOver;

    /// <summary>
    /// Registers the scene builders under the names that LoadScene takes. Engine.Frame calls the
    /// builder at the end of the frame in which the load was asked for. As a static constructor it
    /// runs before any use of Host, so a test that calls Host.Load first still finds both scenes.
    /// </summary>
    static Host()
    {
        Engine.scenes["mainmenu"] = MainMenuScene;
        Engine.scenes["SampleScene"] = SampleScene;
    }

    public static void Main()
    {
        Load("mainmenu");
        Show();
        // Reads commands until input ends (ReadLine returns null) or a quit is requested, and
        // prints the screen line after each one.
        for (string line; !Application.quitRequested && (line = System.Console.ReadLine()) != null; Show())
            Command(line);
    }

    /// <summary>Loads the scene and runs its first frame.</summary>
    public static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        // The first frame ends by building the requested scene; the second gives the new
        // behaviours their Start and their first Update.
        Run(2);
    }

    public static void Command(string line)
    {
        var words = line.Split(' ');
        // The words after the first are joined again, so a label such as "Main menu" stays whole.
        var rest = string.Join(" ", words.Skip(1));
        switch (words[0])
        {
            case "move":
                // The axes stay held across frames until the next move. The presses below are
                // cleared by Engine.Frame at the end of the next frame, so fire, dash and esc take
                // effect only once a frame runs, for example through run N.
                Input.horizontal = float.Parse(words[1]);
                Input.vertical = float.Parse(words[2]);
                break;
            case "mouse":
                Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]));
                break;
            case "fire":
                Input.buttonsDown.Add(0);
                break;
            case "dash":
                Input.keysDown.Add(KeyCode.LeftShift);
                break;
            case "esc":
                Input.keysDown.Add(KeyCode.Escape);
                break;
            case "click":
                // Only a button whose panel is active can match, so "Restart" picks the pause
                // panel's or the game over screen's by which one is shown. When nothing matches,
                // the default tuple has a null click.
                var button = buttons.FirstOrDefault(b => b.label == rest && b.panel.activeSelf);
                if (button.click == null)
                    System.Console.WriteLine("no button " + rest);
                else
                {
                    // The scene's EventSystem runs the action in the next Update. The second frame
                    // lets a scene load asked for by the action be built and started, as in Load.
                    EventSystem.clicked = button.click;
                    Run(2);
                }
                break;
            case "run":
                Run(int.Parse(rest));
                break;
            case "look":
                // Inactive objects, such as the templates that spawns are copied from, are not
                // listed.
                foreach (var o in Engine.objects.Where(o => o.activeSelf))
                    System.Console.WriteLine($"{o.name} [{o.tag}] {o.transform.position.x:0.##} {o.transform.position.y:0.##}");
                break;
            default:
                System.Console.WriteLine("commands: move X Y, mouse X Y, fire, dash, esc, click LABEL, run N, look");
                break;
        }
    }

    static void Run(int frames)
    {
        for (int i = 0; i < frames && !Application.quitRequested; i++)
            Engine.Frame(1 / 60f);
    }

    /// <summary>One line for the screen: the scene, what its UI shows and the buttons shown.</summary>
    static void Show()
    {
        var screen = Engine.scene;
        // The score, bars and game over screen exist only in SampleScene, so the main menu line
        // shows only its name and buttons.
        if (screen == "SampleScene")
            screen += $" | {score.text} | health {health.value}/{health.maxValue} | stamina {stamina.value}/{stamina.maxValue}"
                + (gameOver.gameObject.activeSelf ? " | " + gameOver.pointsText.text : "");
        var shown = buttons.Where(b => b.panel.activeSelf).Select(b => b.label);
        System.Console.WriteLine(screen + " | buttons: " + string.Join(", ", shown));
    }

    static void MainMenuScene()
    {
        buttons.Clear();
        Make("EventSystem").AddComponent<EventSystem>();
        var menu = Make("MainMenu").AddComponent<MainMenu>();
        menu.click = Sound("click");
        buttons.Add((menu.gameObject, "Play", menu.PlayGame));
        buttons.Add((menu.gameObject, "Exit", menu.ExitGame));
    }

    static void SampleScene()
    {
        buttons.Clear();
        Make("EventSystem").AddComponent<EventSystem>();
        var camera = Make("Main Camera", "MainCamera").AddComponent<Camera>();

        var me = Make("player", "player");
        var hero = me.AddComponent<player>();
        hero.rb = Body(me, 1, false);
        hero.moveSpeed = 5;
        hero.dashAmount = 250;
        hero.SceneCamera = camera;
        hero.healing = Particles("healing");
        hero.playerhit = Sound("playerhit");
        hero.playerheal = Sound("playerheal");
        hero.gun = me.AddComponent<Gun>();
        hero.gun.player = hero.rb;
        hero.gun.firePoint = me.transform;
        hero.gun.fireForce = 20;
        // Templates are made inactive, because the engine gives inactive objects no Start, no
        // updates and no contacts. Instantiate makes copies that are active.
        hero.gun.bullet = Make("bullet", "bullet", active: false);
        hero.gun.bullet.AddComponent<Bullet>().rb = Body(hero.gun.bullet, 0.3f, true);

        var bar = Make("HealthBar");
        hero.healtbar = bar.AddComponent<HealtBar>();
        health = hero.healtbar.slider = bar.AddComponent<Slider>();
        hero.healtbar.target = me;
        hero.healtbar.rb = bar.AddComponent<Rigidbody2D>();
        bar = Make("StaminaBar");
        hero.staminabar = bar.AddComponent<StaminaBar>();
        stamina = hero.staminabar.slider = bar.AddComponent<Slider>();
        hero.staminabar.target = me;
        hero.staminabar.rb = bar.AddComponent<Rigidbody2D>();

        var text = Make("Score");
        score = text.AddComponent<Text>();
        text.AddComponent<ScoreScript>();
        Make("BossFight").AddComponent<BossFight>();
        // Walls round the ±32 × ±18 field where the spawner places things.
        foreach (var (x, y, w, h) in new[] { (0, 19, 66, 2), (0, -19, 66, 2), (-33, 0, 2, 40), (33, 0, 2, 40) })
        {
            // Boxes are centred on (x, y). The top wall at y 19 with height 2 spans 18 to 20, and
            // at 66 wide it spans x from −33 to 33. Walls are triggers without a Rigidbody2D.
            var wall = Make("wall", "wall", x, y).AddComponent<Collider2D>();
            wall.size = new Vector2(w, h);
            wall.isTrigger = true;
        }

        // Templates for what is spawned.
        var blood = Particles("blood");
        var fireball = Make("fireball", "fireball", active: false);
        fireball.AddComponent<projectile>().rb = Body(fireball, 0.5f, true);
        var foe = Make("enemy", active: false);
        // Its chaser updates first, so the enemy fires on the shooting flag that it has just set.
        Chase(foe, 2, 8, 4);
        var shooter = foe.AddComponent<enemy>();
        shooter.rb = Body(foe, 1, false);
        shooter.blood = blood;
        shooter.enemyhit = Sound("enemyhit");
        shooter.projectile = fireball;
        shooter.startTimebtwShots = 1.5f;
        shooter.fireSpeed = 0.5f;
        var bones = Make("skeleton", "skeleton", active: false);
        var biter = bones.AddComponent<Skeleton>();
        biter.rb = Body(bones, 1, false);
        biter.blood = blood;
        biter.player = hero;
        Chase(bones, 3, 0.5f, 0);
        var healer = Make("healer", "healer", active: false);
        healer.AddComponent<Collider2D>().isTrigger = true;

        // The king and its detector start together at the top right corner of the field; the
        // detector's box of 4 is twice the king's.
        var kingObject = Make("king", x: 30, y: 17);
        var boss = kingObject.AddComponent<king>();
        boss.player = hero;
        boss.maxHealth = 100;
        boss.explode = Particles("explode");
        boss.blood = blood;
        boss.rb = Body(kingObject, 2, true);
        Chase(kingObject, 0.5f, 3, 1);
        var detector = Make("kingdetector", x: 30, y: 17).AddComponent<kingdetector>();
        detector.player = hero;
        detector.explode = boss.explode;
        detector.king = kingObject;
        // The same Rigidbody2D is handed to both the detector and the king.
        detector.rb = boss.detector = Body(detector.gameObject, 4, true);

        var spawns = Make("spawner").AddComponent<spawner>();
        spawns.king = kingObject;
        spawns.healer = healer;
        spawns.enemy = foe;
        spawns.skeleton = bones;
        spawns.spawntimeEnemy = 3;
        spawns.spawntimeHealer = 10;
        spawns.starttBetweenHealer = 10;

        var pause = Make("PauseMenu").AddComponent<PauseMenu>();
        pause.pauseMenu = Make("PausePanel", active: false);
        buttons.Add((pause.pauseMenu, "Resume", pause.Resume));
        buttons.Add((pause.pauseMenu, "Restart", pause.Restartbutton));
        buttons.Add((pause.pauseMenu, "Main menu", pause.Mainmenu));
        // The game over screen starts inactive, so its components get no messages and its buttons
        // are not listed until it is shown.
        var over = Make("GameOverScreen", active: false);
        hero.gameoverscreen = gameOver = over.AddComponent<gameoverscreen>();
        gameOver.pointsText = over.AddComponent<Text>();
        gameOver.gamepointstext = over.AddComponent<Text>();
        gameOver.gamepointstext.text = "GAME OVER";
        buttons.Add((over, "Restart", gameOver.Restartbutton));
        buttons.Add((over, "Main menu", gameOver.Mainmenu));
        buttons.Add((over, "Exit", gameOver.Exitbutton));
    }

    /// <summary>
    /// Every GameObject adds itself to Engine.objects when it is made, so what Make returns belongs
    /// to the scene being built.
    /// </summary>
    static GameObject Make(string name, string tag = "Untagged", float x = 0, float y = 0, bool active = true)
    {
        var o = new GameObject(name) { tag = tag };
        o.transform.position = new Vector3(x, y);
        o.SetActive(active);
        return o;
    }

    /// <summary>
    /// Adds a square box collider of the given side, centred on the object, then adds and returns a
    /// new Rigidbody2D.
    /// </summary>
    static Rigidbody2D Body(GameObject o, float size, bool isTrigger)
    {
        var collider = o.AddComponent<Collider2D>();
        collider.size = new Vector2(size, size);
        collider.isTrigger = isTrigger;
        return o.AddComponent<Rigidbody2D>();
    }

    static AudioSource Sound(string name) => Make(name).AddComponent<AudioSource>();
    static ParticleSystem Particles(string name) => Make(name, active: false).AddComponent<ParticleSystem>();

    static void Chase(GameObject o, float speed, float stop, float retreat)
    {
        var chaser = o.AddComponent<folowTarget>();
        chaser.chaserSpeed = speed;
        chaser.stopingDistance = stop;
        chaser.retreatDistance = retreat;
    }
}

/// <summary>The scene's UI event system: a clicked button calls its method in the frame's Update.</summary>
public class EventSystem : MonoBehaviour
{
    /// <summary>
    /// Holds at most one pending click; a second click before the next Update replaces the first.
    /// </summary>
    public static System.Action clicked;

    void Update()
    {
        clicked?.Invoke();
        // Cleared after the call, so the action runs once and not in every later frame.
        clicked = null;
    }
}
