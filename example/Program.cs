using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the host's part: lays out the opening scene as Unity would load it, and plays it, each
/// line of standard input half a second with the key it names held and let go at its end.
/// </summary>
public static class Program
{
    public static (Scena1Script dialogue, spawnfood food) Scene()
    {
        Engine.Reset();
        var helper = Add<SoundEffectsHelper>("SoundEffectsHelper");
        // Every public AudioClip field gets a clip named after the field, so playing nesSound6
        // logs "sound nesSound6".
        foreach (var field in typeof(SoundEffectsHelper).GetFields())
            if (field.FieldType == typeof(AudioClip)) field.SetValue(helper, new AudioClip { name = field.Name });
        var dialogue = Add<Scena1Script>("Scena1");
        dialogue.sombra = new GameObject("sombra");
        dialogue.movesc = Add<MoveScript>("Player");
        dialogue.imagentext = new GameObject("imagentext");
        dialogue.texto = dialogue.imagentext.AddComponent<Text>();
        dialogue.teclado = new GameObject("teclado");
        dialogue.teclado.SetActive(false);
        dialogue.sexo = new GameObject("sexo");
        dialogue.sexo.SetActive(false);
        dialogue.door1 = Add<DoorScript>("door1");
        dialogue.door2 = Add<DoorScript>("door2");
        dialogue.door3 = Add<DoorScript>("door3");
        dialogue.door4 = Add<DoorScript>("door4");
        var food = Add<spawnfood>("spawnfood");
        food.transform.position = new Vector3(0, 0, 2);
        food.miny = new GameObject("miny");
        food.miny.transform.position = new Vector3(-4, -3, 0);
        food.maxy = new GameObject("maxy");
        food.maxy.transform.position = new Vector3(4, 3, 0);
        food.obj = new[] { new GameObject("Pan"), new GameObject("Manzana") };
        return (dialogue, food);
    }

    static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    public static void Main()
    {
        var player = Scene().dialogue.movesc.transform;
        var at = player.position;
        for (string line; (line = Console.ReadLine()) != null; )
        {
            var key = line.Trim();
            // A blank line holds nothing; any other text must match a KeyCode name exactly, so "x"
            // or "Space" makes Enum.Parse throw and ends Main.
            Engine.Play(0.5f, key == "" ? KeyCode.None : Enum.Parse<KeyCode>(key));
            if (!player.position.Equals(at)) Console.WriteLine($"Player at {at = player.position}");
        }
    }
}
