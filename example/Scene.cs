/*
 * Builds the whole playing field in code. It creates the music source with its band analyser, two
 * launchers with five-object pools, the player, a cannon with a three-bullet pool and a muzzle,
 * the face and score display, the sun with its ray template, the mover and the tyre. Each
 * GameObject joins Engine.scene as it is constructed, while templates are pulled out with
 * Engine.Prefab so that only their clones run. The public fields give the tests and the example
 * handles to what they inspect or change.
 */
using TMPro;
using UnityEngine;
using UnityEngine.U2D;

/// <summary>
/// The game's scene, loaded in code as the editor's scene would hold it.
/// </summary>
public class Scene
{
    public AudioSource music;
    public bomblauncher bombLauncher, rainLauncher;
    public GameObject player;
    public shoot cannon;
    public Transform muzzle;
    public SpriteRenderer face;
    public emotions emotions;
    public TextMeshProUGUI scoreText;
    public saulesstari sun;
    public green_mover mover;
    public riepa_rote tyre;

    public Scene()
    {
        // The scene list is static, so clearing it first drops objects left by an earlier Scene.
        // Engine.Frame then also discards coroutines whose owners are gone.
        Engine.scene.Clear();
        var audio = Make("Music", 0, 0);
        music = audio.AddComponent<AudioSource>();
        audio.AddComponent<bassdetector>();

        // This is a template: it is out of the scene, so its scripts never run. Instantiate copies
        // of it are named "Bomb(Clone)" and carry the tag and script fields set here.
        var bomb = Engine.Prefab(new GameObject("Bomb") { tag = "bomb" });
        bomb.AddComponent<Bombexplode>();
        bombLauncher = Launcher("Bomb launcher", 6, 1, bomb, false);
        var rain = Engine.Prefab(new GameObject("Rain") { tag = "rain" });
        rain.AddComponent<Rain>();
        rainLauncher = Launcher("Rain launcher", 7, 2, rain, true);

        player = Make("Player", 0, -4, "player");

        var bullet = Engine.Prefab(new GameObject("Bullet") { tag = "bullet" });
        bullet.AddComponent<amo>()._speed = 8;
        var gun = Make("Cannon", 0, -5);
        // The pool holds three bullets and cannot grow, so a freed bullet is the one handed out
        // next.
        Pool(gun, bullet, 3, false);
        cannon = gun.AddComponent<shoot>();
        cannon._speed = 40;
        // The muzzle is made at world (0, −4) and then parented. The parent setter keeps the world
        // position, so the muzzle sits one unit up in the cannon's frame and turns with it.
        cannon.fireposition = muzzle = Make("Muzzle", 0, -4).transform;
        muzzle.parent = gun.transform;

        var head = Make("Face", -6, 4);
        face = head.AddComponent<SpriteRenderer>();
        emotions = head.AddComponent<emotions>();
        // The face test expects neutral after loading, happy after a trigger of 1 and hurt after
        // −1.
        emotions._emotion = new[] { new Sprite { name = "neutral" }, new Sprite { name = "hurt" }, new Sprite { name = "happy" } };
        emotions.emotiontimer = 1;
        var text = Make("Score", -6, 5);
        scoreText = text.AddComponent<TextMeshProUGUI>();
        text.AddComponent<score>();
        Make("Game", 0, 0).AddComponent<score_script>();

        var ray = Engine.Prefab(new GameObject("Ray"));
        ray.AddComponent<SpriteShapeRenderer>();
        var jump = ray.AddComponent<cubejump>();
        jump._startscale = 1;
        jump._scaleMultiplier = 0.5f;
        sun = Make("Sun", 6, 4).AddComponent<saulesstari>();
        sun._spawnerprefab = ray;
        sun._scale = 1;
        sun._step = 0.2f;
        sun._band = 1;
        sun._direction = 1;

        mover = Make("Mover", -3, -2).AddComponent<green_mover>();
        mover._speed = 2;
        tyre = Make("Tyre", 3, -2).AddComponent<riepa_rote>();
    }

    static GameObject Make(string name, float x, float y, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.position = new Vector3(x, y, 0);
        return go;
    }

    static Bulets Pool(GameObject go, GameObject prefab, int amount, bool willGrow)
    {
        var pool = go.AddComponent<Bulets>();
        pool._pooledobject = prefab;
        pool._pooledamount = amount;
        pool._willgrow = willGrow;
        return pool;
    }

    static bomblauncher Launcher(string name, float y, int band, GameObject prefab, bool willGrow)
    {
        // Each launcher gets its own five-object pool on the same object, plus markers at x −8 and
        // 8 at its height. Only the rain pool may grow, so six loud frames give 5 bombs but 6
        // drops.
        var launcher = Pool(Make(name, 0, y), prefab, 5, willGrow).gameObject.AddComponent<bomblauncher>();
        launcher._band = band;
        launcher._left = Make(name + " left", -8, y).transform;
        launcher._right = Make(name + " right", 8, y).transform;
        return launcher;
    }
}
