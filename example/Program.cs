// The host's part: builds the "gameplay" scene from the scripts and plays it from typed commands.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        // Print formats positions with the current culture, so this keeps a dot as the decimal
        // separator on any machine; Run parses with the invariant culture on its own.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Load();
        Print();
        // Reads until end of input, where ReadLine gives null; the scene is printed again only
        // after a command that Run accepts.
        for (string line; (line = Console.ReadLine()) != null;)
        {
            if (Run(line))
            {
                Print();
            }
            else
            {
                Console.WriteLine("unknown command: " + line);
            }
        }
    }

    // Loads the scene and runs its first frame.
    public static void Load()
    {
        SceneManager.builders["gameplay"] = Gameplay;
        SceneManager.LoadScene("gameplay");
        // The first frame only completes the load: LoadScene just records the name, and the end of
        // the frame clears the scene and calls Gameplay. The second frame is the scene's own first
        // frame, where its scripts get Start.
        Engine.Frame();
        Engine.Frame();
    }

    public static bool Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Every word after the command must parse as a number, or the whole line is refused;
        // "click 0 x" gives NaN and returns false.
        float[] numbers = words.Skip(1).Select(w => float.TryParse(w, CultureInfo.InvariantCulture, out float n) ? n : float.NaN).ToArray();
        if (numbers.Any(float.IsNaN))
        {
            return false;
        }
        // The key joins the command with its count of numbers, so "click 0 4" matches "click 2",
        // while "click 4" matches nothing and an empty line (null + " " + 0 gives " 0") also
        // returns false.
        switch (words.FirstOrDefault() + " " + numbers.Length)
        {
            case "click 2":
                // These are world x and y, since the stub camera maps a pixel to a world unit; the
                // gun stands at (-6, 1).
                Input.mousePosition = new Vector3(numbers[0], numbers[1], 0f);
                Input.mouseDown = true;
                Engine.Frame();
                return true;
            case "wait 1":
                // Frames run = seconds / 0.02, rounded: "wait 0.5" runs 25 frames and "wait 0.02"
                // runs one. Round absorbs float error in the division, and "wait 0.01" rounds 0.5
                // to even and runs none.
                for (int i = 0; i < MathF.Round(numbers[0] / Engine.deltaTime); i++)
                {
                    Engine.Frame();
                }
                return true;
            case "mine 0":
                mineButton mines = Find<mineButton>();
                // The mine and play commands call the script's own click handler instead of
                // clicking with the mouse.
                return Press(mines.buttonMine, mines.Button_Click);
            case "play 0":
                PlayButton play = Find<PlayButton>();
                return Press(play.playbutton, play.Button_Click);
        }
        return false;
    }

    // A hidden button can't be pressed.
    static bool Press(GameObject button, Action click)
    {
        if (button.activeSelf)
        {
            click();
            Engine.Frame();
        }
        // A frame passes whether or not the button is showing, and the command still counts as
        // known. A real press takes two frames, so if the handler loads a scene, the scene is
        // built in the first frame and started in the second.
        Engine.Frame();
        return true;
    }

    /// <summary>
    /// Searches every object, hidden prefabs included, and returns the first component of type T;
    /// First throws InvalidOperationException when there is none.
    /// </summary>
    static T Find<T>() => Engine.scene.Select(g => g.GetComponent<T>()).First(c => c != null);

    static void Print()
    {
        foreach (GameObject g in Engine.scene.Where(g => g.activeSelf))
        {
            Vector3 at = g.transform.position;
            float angle = g.transform.eulerAngles.z;
            // One line per active object, such as "gun (-6, 1) 292.5°". The angle shows only when
            // nonzero, and TrimEnd drops the trailing space left when the object has no Text.
            Console.WriteLine(($"{g.name} ({at.x:0.##}, {at.y:0.##}) " + (angle != 0f ? $"{angle:0.#}° " : "") + g.GetComponent<Text>()?.text).TrimEnd());
        }
        Console.WriteLine();
    }

    static GameObject Thing(string name, float x, float y, string tag = "Untagged")
    {
        // The GameObject constructor already adds the object to Engine.scene, so every Thing is
        // live in the scene being built.
        GameObject thing = new GameObject(name) { tag = tag };
        thing.transform.position = new Vector3(x, y, 0f);
        return thing;
    }

    // A prefab is kept out of the running scene: it stays inactive, and its copies are active.
    static GameObject Prefab(string name, string tag = "Untagged")
    {
        GameObject prefab = Thing(name, 0f, 0f, tag);
        prefab.SetActive(false);
        // Each prefab carries a default 1×1 box, so its copies collide; the inactive prefab itself
        // is skipped by the engine's collision pass.
        prefab.AddComponent<Collider2D>();
        return prefab;
    }

    static GameObject Animation(string name)
    {
        GameObject animation = Prefab(name);
        // Effects remove themselves after half a second; the tests see a muzzle flash at 0.4 s and
        // none at 0.6 s.
        animation.AddComponent<Destroy>().destroyTime = 0.5f;
        return animation;
    }

    static AudioClip Sound(string name) => new AudioClip { name = name };

    static void Body(GameObject thing, float gravityScale)
    {
        thing.AddComponent<Rigidbody2D>().gravityScale = gravityScale;
    }

    static GameObject Bullet(string name, string tag, float gravityScale)
    {
        GameObject bullet = Prefab(name, tag);
        Body(bullet, gravityScale);
        // Only the "bullet" tag gets impact effects and a 4-second lifetime, so bullet0 and
        // bullet2 have them and the bomb bullet1 does not.
        if (tag == "bullet")
        {
            bloodandbullet impacts = bullet.AddComponent<bloodandbullet>();
            impacts.bloodAnim = Animation("blood");
            impacts.dustAnim = Animation("dust");
            impacts.blood_wing = Animation("wingBlood");
            bullet.AddComponent<Destroy>().destroyTime = 4f;
        }
        return bullet;
    }

    static GameObject Enemy(string name, string tag)
    {
        GameObject enemy = Prefab(name, tag);
        Body(enemy, 0f);
        enemyController controller = enemy.AddComponent<enemyController>();
        controller.speed = -2f;
        controller.deathAnim = Animation(name + "Death");
        return enemy;
    }

    static void Spawner(string name, float y, GameObject enemy)
    {
        Spawner spawner = Thing(name, 8f, y).AddComponent<Spawner>();
        spawner.enemy = enemy;
        spawner.spawnMin = 2f;
        spawner.spawnMax = 5f;
    }

    static GameObject Hud(string name, float x, float y)
    {
        GameObject hud = Thing(name, x, y);
        hud.AddComponent<Text>();
        return hud;
    }

    public static void Gameplay()
    {
        // bullet0 flies straight with gravity 0, while the bomb bullet1 and the arrow bullet2 fall
        // at 9.81 × 1 per second squared in the engine.
        GameObject bullet0 = Bullet("bullet0", "bullet", 0f);
        GameObject bullet1 = Bullet("bullet1", "bulletBomb", 1f);
        bullet1.AddComponent<Bomb>().explosion = Animation("explosion");
        GameObject bullet2 = Bullet("bullet2", "bullet", 1f);
        bullet2.AddComponent<Arrow>().fv = new Vector3(0f, 3f, 0f);

        GameObject gun = Thing("gun", -6f, 1f);
        Body(gun, 0f);
        gun.AddComponent<shot22>().gun = gun.transform;
        bulletProjecy shooter = gun.AddComponent<bulletProjecy>();
        shooter.bullet0 = bullet0;
        shooter.bullet1 = bullet1;
        shooter.bullet2 = bullet2;
        shooter.sounds = new[] { Sound("gunshot"), Sound("laser"), Sound("bombLaunch") };
        gun.AddComponent<AudioSource>();
        gun.AddComponent<audio>().sound = new[] { Sound("bombWhistle") };

        // The laser dot at (-5, 1) is where each weapon's flash or explosion effect appears in the
        // tests.
        LaserDot dot = Thing("laserDot", -5f, 1f).AddComponent<LaserDot>();
        dot.muzzleFlash = Animation("muzzleFlash");
        dot.bombFlash = Animation("bombFlash");
        dot.laserExplosion = Animation("laserExplosion");

        // RenderPacket gets its own inactive prefab named bullet0, separate from the shooter's
        // bullet0; the tests see its copy at (-6, 3).
        Thing("renderPacket", -6f, 3f).AddComponent<RenderPacket>().bullet0 = Prefab("bullet0");

        Spawner("spawner", 0f, Enemy("enemy", "enemy"));
        Spawner("wingSpawner", 3f, Enemy("wingEnemy", "wing"));
        // The flag's 1×8 box at x = -8 spans y -4 to 4 and covers both spawner lanes (y 0 and 3);
        // the ground's 40×1 box has its top at y = -0.5.
        Thing("flag", -8f, 0f, "flag").AddComponent<Collider2D>().size = new Vector2(1f, 8f);
        Thing("ground", 0f, -1f, "ground").AddComponent<Collider2D>().size = new Vector2(40f, 1f);

        GameObject pack = Prefab("pack");
        pack.AddComponent<Packet>();
        Thing("packs", 0f, 4f).AddComponent<PackScript>().obj = new[] { pack };

        GameObject target = Thing("bar", -2f, 6f);
        target.AddComponent<Collider2D>();
        target.AddComponent<bar>().BAR = Thing("BAR", -2f, 7f);

        GameObject mine = Prefab("mine", "mine");
        mine.AddComponent<mineExplosion>().mineExplosionAnim = Animation("mineExplosion");
        Thing("minePosition", 2f, 0f).AddComponent<minePosition>().mine = mine;
        Thing("mines", 0f, 0f).AddComponent<mineButton>().buttonMine = Thing("mineButton", 6f, -3f);

        PlayButton replay = Thing("replay", 0f, 0f).AddComponent<PlayButton>();
        replay.playbutton = Thing("playButton", 0f, 0f);
        replay.imageScore = Thing("imageScore", 0f, 3f);
        // AddComponent returns the component, so .gameObject hands the script the HUD object
        // itself; both finalScore and score carry a Score.
        replay.finalScore = Hud("finalScore", 0f, 2f).AddComponent<Score>().gameObject;
        replay.lives = Hud("lives", -7f, 5f).AddComponent<LivesPlayer>().gameObject;
        replay.score = Hud("score", 7f, 5f).AddComponent<Score>().gameObject;
    }
}
