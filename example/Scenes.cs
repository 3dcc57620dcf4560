// The build list, set up as the engine's inspector would: the scripts' private [SerializeField] fields are set by reflection.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static List<(string name, Action make)> BuildList()
    {
        // List order is the build index that LoadScene(int) and Engine.Load use: MainMenu is 0,
        // Level1 is 1 and End is 2.
        return new List<(string name, Action make)> { ("MainMenu", MainMenu), ("Level1", Level1), ("End", End) };
    }

    static void MainMenu()
    {
        new GameObject("MainMenu").AddComponent<menu>();
    }

    static void End()
    {
        new GameObject("End").AddComponent<end>();
    }

    static void Level1()
    {
        GameObject hero = Body("Hero", 0, 0);
        hero.tag = "Hero";
        Set(hero.AddComponent<Hero>(), "HP", Hud("HP"), "nameSome", new GUIStyle());
        GameObject camera = new GameObject("Main Camera");
        // The parent is set while the camera is still at the origin, so the position set next
        // becomes a fixed offset of (0, 0, 1) from the hero, and the camera follows it.
        camera.transform.parent = hero.transform;
        camera.transform.position = new Vector3(0, 0, 1);
        // The bomb is a Spades prefab renamed SpadeSplosion, so it keeps the Spades tag; its Card
        // field is a second Spades prefab.
        GameObject bomb = Card("Spades");
        bomb.name = "SpadeSplosion";
        Set(bomb.AddComponent<SpadeSplosion>(), "Card", Card("Spades"));
        GameObject[] cards = { Card("Clubs"), Card("Diamonds"), Card("Hearts"), bomb };
        Set(camera.AddComponent<weapon>(), "cards", cards, "AMMO1", Hud("AMMO1"), "AMMO2", Hud("AMMO2"), "AMMO3", Hud("AMMO3"));
        // AudioSource.Play prints the object's name, giving lines such as EnemyDeath plays.
        new GameObject("PlayerDeath").AddComponent<AudioSource>();
        new GameObject("EnemyDeath").AddComponent<AudioSource>();
        AddEnemy(1, 0, 20);
        AddEnemy(0, -15, 35);
        AddEnemy(2, 15, 35);
        Set(Body("Coffee", 0, 45).AddComponent<Coffee>(), "someName", new GUIStyle());
    }

    static void AddEnemy(int direction, float x, float z)
    {
        // Enemies are named by direction, not by order, so Enemy1 is the one at (0, 0, 20).
        GameObject enemy = Body("Enemy" + direction, x, z);
        Set(enemy.AddComponent<Enemy>(), "direction", direction);
        Set(enemy.AddComponent<anim>(), "LegL", Leg(enemy, "LegL", -0.3f), "LegR", Leg(enemy, "LegR", 0.3f));
    }

    static Transform Leg(GameObject enemy, string name, float x)
    {
        GameObject leg = new GameObject(name);
        leg.transform.parent = enemy.transform;
        // Legs get no Rigidbody, so physics skips them; as children they follow the enemy and
        // leave the scene with it when it is destroyed.
        leg.transform.position = enemy.transform.position + new Vector3(x, -0.5f, 0);
        return leg.transform;
    }

    static GameObject Body(string name, float x, float z)
    {
        GameObject obj = new GameObject(name);
        obj.transform.position = new Vector3(x, 0, z);
        obj.AddComponent<Rigidbody>();
        return obj;
    }

    // A prefab lives outside the scene.
    static GameObject Card(string suit)
    {
        GameObject card = Body(suit, 0, 0);
        card.tag = suit;
        // Once out of Engine.objects, the prefab gets no frames or physics and is neither printed
        // nor counted, yet Instantiate can still copy it.
        Engine.objects.Remove(card);
        return card;
    }

    static Text Hud(string name)
    {
        return new GameObject(name).AddComponent<Text>();
    }

    static void Set(object target, params object[] namesAndValues)
    {
        for (int i = 0; i < namesAndValues.Length; i += 2)
        {
            // Arguments come as name, value pairs; a name that matches no field makes GetField
            // give null, so the call fails.
            FieldInfo field = target.GetType().GetField((string)namesAndValues[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            field.SetValue(target, namesAndValues[i + 1]);
        }
    }
}
