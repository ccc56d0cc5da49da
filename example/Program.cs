// Does the engine's part for the menu: builds what the scene file would hold, sends Start, then
// takes each line of standard input as a button press, runs one frame and prints the screen.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static Menu BuildScene()
    {
        GameObject camera = new GameObject("Main Camera");
        Menu menu = camera.AddComponent<Menu>();
        CamOrbit orbit = camera.AddComponent<CamOrbit>();
        SmothFollow follow = camera.AddComponent<SmothFollow>();
        orbit.enabled = false;
        follow.enabled = false;
        orbit.target = new GameObject("CarStand").transform;
        follow.target = new GameObject("LevelView").transform;
        follow.target.position = new Vector3(0, 12, -20);
        follow.target.rotation = Quaternion.AngleAxis(90, Vector3.up);
        menu.Test = new GameObject("Test").transform;
        menu.Test.position = new Vector3(0, 2, -6);
        camera.transform.position = menu.Test.position;

        menu.cars = Objects("Car", 4);
        menu.LevelLock = Objects("LevelLock", 11);
        menu.Power = new Slider();
        menu.Braking = new Slider();
        menu.Steering = new Slider();
        menu.Main = new GameObject("Main");
        menu.CarSelection = Hidden("CarSelection");
        menu.LevelSelection = Hidden("LevelSelection");
        menu.BackBtn = Hidden("BackBtn");
        menu.LoadingObj = Hidden("LoadingObj");
        menu.BtnGo = new GameObject("BtnGo");
        menu.BtnBuy = new GameObject("BtnBuy");
        menu.TouchTexture = new GameObject("TouchTexture");
        menu.Amounttxt = new Text();
        menu.Cartxt = new Text();
        return menu;
    }

    static GameObject[] Objects(string name, int count)
    {
        GameObject[] objects = new GameObject[count];
        for (int i = 0; i < count; i++)
        {
            objects[i] = new GameObject(name + (i + 1));
        }
        return objects;
    }

    static GameObject Hidden(string name)
    {
        GameObject hidden = new GameObject(name);
        hidden.SetActive(false);
        return hidden;
    }

    public static void Main()
    {
        Menu menu = BuildScene();
        menu.gameObject.SendMessage("Start");
        Frame(menu);
        string press;
        while (!Application.QuitRequested && (press = Console.ReadLine()) != null)
        {
            menu.gameObject.SendMessage(press.Trim());
            Frame(menu);
        }
    }

    // Runs Update on each enabled behaviour, then prints one line of what the screen shows.
    static void Frame(Menu menu)
    {
        menu.gameObject.SendMessage("Update");
        string screen = "";
        foreach (GameObject panel in new[] { menu.Main, menu.CarSelection, menu.LevelSelection, menu.BackBtn, menu.LoadingObj })
        {
            screen += panel.activeSelf ? panel.name + " " : "";
        }
        string locks = "";
        foreach (GameObject icon in menu.LevelLock)
        {
            locks += icon.activeSelf ? "1" : "0";
        }
        string car = Array.Find(menu.cars, c => c.activeSelf).name;
        string cameraOn = menu.GetComponent<CamOrbit>().enabled ? "CamOrbit"
            : menu.GetComponent<SmothFollow>().enabled ? "SmothFollow" : "none";
        screen += string.Create(CultureInfo.InvariantCulture,
            $"| money {menu.Amounttxt.text} | locks {locks} | {car} {menu.Power.value}/{menu.Braking.value}/{menu.Steering.value} | ");
        screen += (menu.BtnGo.activeSelf ? "Go" : $"Buy \"{menu.Cartxt.text}\"") + $" | camera {cameraOn} at {menu.transform.position}";
        screen += Handheld.ActivityIndicatorRunning ? " | spinner" : "";
        screen += SceneManager.LoadedScene >= 0 ? " | scene " + SceneManager.LoadedScene : "";
        screen += Application.OpenedURL != null ? " | url " + Application.OpenedURL : "";
        screen += Application.QuitRequested ? " | quit" : "";
        Console.WriteLine(screen);
    }
}
