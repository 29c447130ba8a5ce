// The start program, Unity's part: builds each scene in code, runs the frames on the engine
// stand-in in stubs/ and takes typed commands (README.md).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Player
{
    public static void Main() => Run(Console.In);

    public static void Run(TextReader input)
    {
        // Indices follow this order, and all fifteen numbered scenes plus testdrive are built by
        // the non-menu branch of Build.
        Application.levels = new[] { "mainMenu", "levelSelectMenu", "testdrive" }
            .Concat(Enumerable.Range(1, 15).Select(i => "scene" + i)).ToArray();
        Application.build = Build;
        Application.LoadLevel("mainMenu");
        Application.Switch();
        // A null line ends the input, so a StringReader stops the run at its last command.
        for (string line; (line = input.ReadLine()) != null; )
        {
            var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0) continue;
            try
            {
                Command(w);
            }
            catch (Exception e)
            {
                // Unity logs an error and goes on; so does the start program.
                Console.WriteLine("error: " + e.GetBaseException().Message);
            }
        }
    }

    static void Command(string[] w)
    {
        // Every action command runs one frame so its effect is processed. load, show and unknown
        // words run none.
        int frames = 1;
        GameObject car = GameObject.FindGameObjectWithTag("Player");
        switch (w[0])
        {
            case "wait":
                // Seconds become whole frames, rounded, so "wait" shorter than half a frame runs
                // no frame.
                frames = (int)Math.Round(Number(w[1]) / Time.deltaTime);
                break;
            case "tap":
                GUI.tap = new Vector3(Number(w[1]), Number(w[2]), 0);
                break;
            case "touch":
                Application.Send(car, "OnTriggerEnter", Find(w[1]).GetComponent<Collider>());
                break;
            case "hit":
                Application.Send(car, "OnCollisionEnter", new Collision(Find(w[1])));
                break;
            case "drive":
                // Degrees measured from +z toward +x: 90 faces (1, 0, 0), 0 faces (0, 0, 1).
                double yaw = Number(w[3]) * Math.PI / 180;
                car.transform.position = new Vector3(Number(w[1]), 0, Number(w[2]));
                car.transform.rotation = Quaternion.LookRotation(new Vector3((float)Math.Sin(yaw), 0, (float)Math.Cos(yaw)));
                break;
            case "load":
                Application.LoadLevel(w[1]);
                Application.Switch();
                return;
            case "show":
                Show();
                return;
            default:
                Console.WriteLine("unknown command: " + w[0]);
                return;
        }
        while (frames-- > 0) Application.Frame();
    }

    static void Show()
    {
        foreach (var drawn in GUI.drawn) Console.WriteLine(drawn);
        var arrow = Find("Arrow");
        if (arrow == null) return;
        // The arrow's forward, (0, 0, 1) turned by its rotation.
        Quaternion q = arrow.transform.rotation;
        Console.WriteLine("arrow points " + new Vector3(2 * (q.x * q.z + q.w * q.y), 2 * (q.y * q.z - q.w * q.x), 1 - 2 * (q.x * q.x + q.y * q.y)));
        // Arrow and CopCar are built together, so a scene with an arrow also has the cop car.
        Console.WriteLine("cop car at " + Find("CopCar").transform.position);
    }

    static void Build(string scene)
    {
        // Every scene has this camera, and the menu scripts hang on it.
        var camera = new GameObject("Main Camera", "MainCamera");
        if (scene == "mainMenu")
        {
            camera.AddComponent<AudioSource>();
            camera.AddComponent<mainMenu>();
            return;
        }
        if (scene == "levelSelectMenu")
        {
            camera.AddComponent<levelMenuBanner>();
            return;
        }
        var car = Make("Car", "Player", 0, 0, 0);
        car.AddComponent<AudioSource>();
        var timer = car.AddComponent<finishCollision>();
        // finishCollision does not list testdrive, so its time is this Inspector value.
        timer.timeLeft = 600;
        camera.AddComponent<Camera>();
        camera.AddComponent<restart>();
        camera.AddComponent<finishedScreen>().carrr = car;
        camera.AddComponent<timeoutScreen>().on = false;
        camera.AddComponent<crashedScreen>().on = false;
        // The cop starts at (10, 0, 0) and drives up to z 50, across to x -10, then back down.
        var cop = Make("CopCar", "CopCar", 10, 0, 0).AddComponent<followWayPoint>();
        cop.waypoints = new[] { Make("Waypoint1", "Untagged", 10, 0, 50).transform,
            Make("Waypoint2", "Untagged", -10, 0, 50).transform, Make("Waypoint3", "Untagged", -10, 0, 0).transform };
        // The finish trigger stands above the road.
        var finish = Make("finishCollider", "Finish", 0, 2, 100);
        // Coins stand at z 20, 40 and 60 on the road.
        for (int i = 1; i <= 3; i++) Make("Coin" + i, "Coins", 0, 0, 20 * i);
        Make("Water", "water", 30, 0, 50);
        var arrow = Make("Arrow", "Untagged", 0, 0, 0).AddComponent<JShowDirection>();
        arrow.target = finish.transform;
        arrow.car = car;
    }

    static GameObject Make(string name, string tag, float x, float y, float z)
    {
        var o = new GameObject(name, tag);
        o.transform.position = new Vector3(x, y, z);
        // Every made object gets a Collider so "touch" has one to send.
        o.AddComponent<Collider>();
        return o;
    }

    static GameObject Find(string name)
    {
        // Returns null for an unknown name, and touch or hit on it then fails inside the frame and
        // is printed as an error.
        return Application.objects.FirstOrDefault(o => o.name == name);
    }

    static float Number(string text)
    {
        // Invariant culture so "0.1" parses the same under any system locale.
        return float.Parse(text, CultureInfo.InvariantCulture);
    }
}
