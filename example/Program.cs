// Plays Unity's part: builds the scenes, runs the frames, hands on the player's actions.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    static void Main()
    {
        // Each builder runs inside Engine.Load while building is set, so the components it adds
        // are not woken until the whole scene exists and Load wakes its new root objects.
        Engine.scenes["Lobby"] = Lobby;
        Engine.scenes["Game"] = Game;
        // This object is made before any scene, so AddComponent wakes AudioManager at once. Its
        // Awake sets the static instance and marks the object kept, so it survives every scene
        // load, and the fields below are filled only after that Awake.
        GameObject audio = Go("AudioManager");
        var manager = Add<AudioManager>(audio, "musicSource", Add<AudioSource>(audio, "clip", new AudioClip { name = "bgm" }),
            "soundSource", audio.AddComponent<AudioSource>());
        foreach (string clip in new[] { "touchStar", "fallFood", "selectHead", "dianhan" })
            Set(manager, clip, new AudioClip { name = clip });
        // Only records the scene; the lobby is built at the end of the first 0.02 s tick of the
        // first Step.
        SceneManager.LoadScene("Lobby");
        // The empty first line runs no command but still steps 0.1 s, which loads the lobby before
        // any input is read; end of input ends the loop.
        for (string line = ""; line != null; line = Console.ReadLine())
        {
            string[] w = line.Split(' ');
            GameObject[] g = w.Skip(1).Select(GameObject.Find).ToArray();
            // wait and key are tested before the lookup check because their arguments are not
            // object names. For the other commands, the first name with no active object prints
            // as, e.g., 'Lock1 none' and nothing else runs.
            if (w[0] == "wait")
                Engine.Step(float.Parse(w[1]));
            else if (w[0] == "key")
                Engine.Press(Enum.Parse<KeyCode>(w[1]));
            else if (g.Contains(null))
                Console.WriteLine(w[Array.IndexOf(g, null) + 1] + " none");
            else if (w[0] == "click")
                Engine.Click(g[0].GetComponent<Button>());
            else if (w[0] == "drag")
                Engine.Drag(g[0], g[1].transform.position);
            else if (w[0] == "touch")
                Engine.Touch(g[0], g[1]);
            else if (w[0] == "show")
                Show(g[0]);
            // Every command, wait included, is followed by five 0.02 s ticks, so Start, Update and
            // coroutines catch up before the next line.
            Engine.Step(0.1f);
        }
    }

    static void Show(GameObject g)
    {
        Vector3 p = g.transform.position;
        // Prints the position, then one pair for each recognized component in the order they were
        // added; a fresh truck prints 'Truck0 5,1,0 constraints=None motor=300'.
        Console.WriteLine($"{g.name} {p.x},{p.y},{p.z}" + string.Concat(g.components.Select(c => c switch
        {
            Text t => " text=" + t.text,
            Button b => " interactable=" + b.interactable,
            Image i => " alpha=" + i.color.a,
            Rigidbody2D r => " constraints=" + r.constraints,
            WheelJoint2D j => " motor=" + j.motor.motorSpeed,
            _ => ""
        })));
    }

    /// <summary>
    /// fields holds name/value pairs; private fields are reached too, filling [SerializeField]
    /// members the way the Inspector would.
    /// </summary>
    static T Set<T>(T c, params object[] fields)
    {
        for (int i = 0; i < fields.Length; i += 2)
            c.GetType().GetField((string)fields[i], BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(c, fields[i + 1]);
        return c;
    }

    static T Add<T>(GameObject g, params object[] fields) where T : Component, new() => Set(g.AddComponent<T>(), fields);

    static GameObject Go(string name, GameObject parent = null, float x = 0, float y = 0, string tag = null)
    {
        var g = new GameObject(name) { tag = tag };
        g.transform.SetParent(parent?.transform);
        g.transform.position = new Vector3(x, y, 0);
        // Every tagged object gets a Collider2D, since Touch passes the other object's Collider2D
        // to OnTriggerEnter2D and the scripts test its tag.
        if (tag != null)
            g.AddComponent<Collider2D>();
        return g;
    }

    static GameObject Off(GameObject g)
    {
        g.SetActive(false);
        return g;
    }

    static Button Btn(string name, GameObject parent) => Go(name, parent).AddComponent<Button>();

    static void Lobby()
    {
        // DialogUnlock, LoadTruck and Assembly start hidden; Assembly is also a child of
        // LoadTruck, so it is active only while both are.
        GameObject select = Go("SelectTruck"), dialog = Off(Go("DialogUnlock")), load = Off(Go("LoadTruck")), assembly = Off(Go("Assembly", load));
        Add<UISelectTruck>(select, "txtCoin", Add<Text>(Go("TxtCoin", select), "text", "0"));
        var unlock = Add<UIDialogUnlock>(dialog, "btnByCoin", Btn("BtnByCoin", dialog), "btnByFree", Btn("BtnByFree", dialog));
        // Wheel points sit at x -100 and 100 and the body point at (0, 100), while parts start at
        // y -300, outside the stub's 50-unit hit square around every point.
        var truck = Add<UITruck>(assembly, "imgWheels", new[] { Point("WheelPoint1", assembly, -100), Point("WheelPoint2", assembly, 100) },
            "imgBody", Point("BodyPoint", assembly, 0, 100));
        Part(Go("Wheel1", assembly, -100, -300).AddComponent<UIWheelPart>(), truck);
        Part(Go("Wheel2", assembly, 0, -300).AddComponent<UIWheelPart>(), truck);
        Part(Go("Body", assembly, 100, -300).AddComponent<UIBodyPart>(), truck);
        Add<UILoadTruck>(load, "loadTrucks", new[] { assembly, assembly });
        for (int id = 0; id < 2; id++)
        {
            GameObject head = Btn("BtnTruck" + id, select).gameObject;
            Add<UIBtnTruck>(head, "headId", id, "isLocked", id == 1, "imgLock", Go("Lock" + id, head),
                "uiDialogUnlock", unlock, "selectTruck", select, "loadTruck", load);
        }
    }

    static Image Point(string name, GameObject parent, float x, float y = 0)
    {
        GameObject g = Go(name, parent, x, y);
        Off(Go("Effect", g));
        // Points start at alpha 0.3; the drop test expects alpha 1 on a point once its part is
        // placed.
        return Add<Image>(g, "color", new Color { r = 1, g = 1, b = 1, a = 0.3f });
    }

    static void Part(Component part, UITruck truck)
        => Set(part, "imgTail", part.gameObject.AddComponent<Image>(), "selectTailRect", part.transform.parent, "uiTruck", truck);

    static void Game()
    {
        Go("EventManager").AddComponent<EventManager>();
        GameObject ui = Go("UIManager"), complete = Off(Go("DialogComplete", ui)), theme = Go("ThemeManager"), camera = Go("Camera"),
            trucks = Go("TruckManager");
        // UIManager.instance is read only at click time, so the listener can be attached before
        // UIManager is added.
        Btn("BtnNext", complete).onClick.AddListener(() => UIManager.instance.NextMission());
        Add<UIManager>(ui, "dialogComplete", complete, "txtReward", Go("TxtReward", complete).AddComponent<Text>());
        Add<ThemeManager>(theme, "dayBg", Off(Go("Day", theme)), "nightBg", Off(Go("Night", theme)),
            "maps", new[] { Off(Go("Map0", theme)), Off(Go("Map1", theme)) });
        camera.transform.position = new Vector3(0, 0, -10);
        Add<TruckManager>(trucks, "camFollow", camera.AddComponent<CamFollow>(), "trucks", new[] { Truck(0, trucks), Truck(1, trucks) });
        Add<Star>(Go("Star1", null, 10), "expPrefab", Off(Go("Explosion")));
        GameObject[] goods = { Off(Go("Goods1", null, 0, 0, "Goods")), Off(Go("Goods2", null, 0, 0, "Goods")) };
        // Supply2 is built first and hidden so Supply1 can take it as nextSupply.
        Supply(1, goods, Off(Supply(2, goods, null)));
        Go("Finish").AddComponent<Finish>();
    }

    static GameObject Truck(int id, GameObject parent)
    {
        GameObject truck = Go("Truck" + id, parent, 5, 1, "Truck");
        truck.AddComponent<Rigidbody2D>();
        Add<WheelJoint2D>(truck, "motor", new JointMotor2D { motorSpeed = 300 });
        Go("StarCollider", truck, 5, 1, "StarCollider");
        Go("WareHouse", truck).AddComponent<WareHouse>();
        return truck;
    }

    static GameObject Supply(int n, GameObject[] goods, GameObject next)
    {
        GameObject supply = Go("Supply" + n);
        Button[] load = { Btn("BtnLoad" + n + "1", supply), Btn("BtnLoad" + n + "2", supply) };
        // Both ports are named Port and sit at (n, 1) and (n, 2); goods clones are expected at
        // these points.
        var ctrl = Add<SupplyCtrl>(supply, "shippingPorts", new[] { Go("Port", supply, n, 1).transform, Go("Port", supply, n, 2).transform },
            "goods", goods, "btnTurnOn", Btn("BtnTurnOn" + n, supply).gameObject, "btnLoadGoodss", load, "nextSupply", next);
        load[0].onClick.AddListener(() => ctrl.LoadGoodsById(0));
        load[1].onClick.AddListener(() => ctrl.LoadGoodsById(1));
        Go("Station" + n, supply).AddComponent<Station>();
        return supply;
    }
}
