// The host's part: builds the scene the scripts expect, sets them going and plays four throws.
using System;
using UnityEngine;
using UnityEngine.UI;

var bottle = Scene.Build();
var gm = bottle.gm;
gm.fadeOut();
Engine.Play(1.5f);
Console.WriteLine($"Menu alpha {gm.Menu.GetComponent<CanvasGroup>().alpha}, level {gm.levelText.text}");
void Report() => Console.WriteLine($"Level {gm.levelText.text}: {gm.currentLevelGroup.name}");
Scene.Throw(bottle, true);
Report();
bottle.transform.forward = new Vector3(0, 0, -1);
Scene.Throw(bottle, true);
Report();
Scene.Throw(bottle, false);
Report();
bottle.transform.forward = new Vector3(0, 0, 1);
Scene.Throw(bottle, true);
Report();

public static class Scene
{
    public static BottleController Build()
    {
        Engine.scene.Clear();
        var gm = new GameObject("GameManager").AddComponent<GameManager>();
        gm.Menu = new GameObject("Menu");
        gm.Menu.AddComponent<CanvasGroup>();
        gm.levelText = new GameObject("LevelText").AddComponent<Text>();
        gm.levels.Add(new GameObject("Level1"));
        gm.levels.Add(new GameObject("Level2"));
        var bottle = new GameObject("Bottle").AddComponent<BottleController>();
        bottle.gm = gm;
        new GameObject("WinBox").AddComponent<Collider>().transform.position = new Vector3(0, 1.3f, 3);
        gm.gameObject.SendMessage("Start");
        return bottle;
    }

    // What the physics engine would do for one throw: the line crossed or not, then the landing on the altar.
    public static void Throw(BottleController bottle, bool crossed)
    {
        if (crossed)
            bottle.gameObject.SendMessage("OnTriggerEnter", new GameObject("Treshold").AddComponent<Collider>());
        bottle.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = new GameObject("Altar") });
        Engine.Play(3);
    }
}
