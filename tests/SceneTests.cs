/*
 * Plays the scene through Engine.Play and checks what a player would see: texts, shown or hidden
 * objects, the player's position and the food clones, partly by searching the log for time-stamped
 * lines. xUnit builds a new SceneTests for each test, so each test points Engine.Log at its own
 * writer and rebuilds the scene, which resets the frame count to zero. ToQuestion and ToLastStep
 * replay the presses that the other tests need before their own steps.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Plays the example's scene as a player would; one class, as the engine stand-in's state is static.
/// </summary>
public class SceneTests
{
    readonly StringWriter log = new StringWriter();
    readonly Scena1Script dialogue;
    readonly spawnfood food;

    public SceneTests()
    {
        Engine.Log = log;
        (dialogue, food) = Program.Scene();
    }

    void Press(KeyCode key)
    {
        // Ten frames, with the key held in the first nine and released in the tenth, then ten idle
        // frames.
        Engine.Play(0.5f, key);
        Engine.Play(0.5f);
    }

    void ToQuestion()
    {
        Engine.Play(3.05f);
        for (int i = 0; i < 3; i++) Press(KeyCode.X);
    }

    void ToLastStep()
    {
        ToQuestion();
        Press(KeyCode.Alpha1);
        Press(KeyCode.X);
        Press(KeyCode.X);
    }

    [Fact]
    public void OpeningShowsNothingUntilTheFootstepsEndThenHey()
    {
        Engine.Play(3f);
        Assert.False(dialogue.sombra.activeSelf || dialogue.imagentext.activeSelf || dialogue.movesc.enabled);
        Assert.Contains("2.50s sound stepEnemySound", log.ToString());
        Engine.Play(0.1f);
        // 3.00s is frame 60, the first frame of this 0.1 s play.
        Assert.DoesNotContain("3.00s sound stepEnemySound", log.ToString());
        Assert.True(dialogue.sombra.activeSelf && dialogue.imagentext.activeSelf);
        // Write stamps frame times Step, so 3.05s is frame 61, after frames 0 to 59 above;
        // removing \r lets the check hold for either line ending.
        Assert.Contains("3.05s sound nesSound6\n3.05s imagentext: \"Hey !!!\"", log.ToString().Replace("\r", ""));
    }

    [Fact]
    public void XWalksTheStepsWithTheKeyboardHintOnTheSecond()
    {
        Engine.Play(3.05f);
        Press(KeyCode.X);
        Assert.Equal("Quien eres??", dialogue.texto.text);
        Assert.True(dialogue.teclado.activeSelf);
        Press(KeyCode.X);
        Assert.Equal("Bueno no importa", dialogue.texto.text);
        Assert.False(dialogue.teclado.activeSelf);
        Press(KeyCode.X);
        Assert.Equal("Eres Hombre o mujer?", dialogue.texto.text);
        Assert.True(dialogue.sexo.activeSelf);
    }

    [Fact]
    public void TheQuestionWantsANumberAndTakesOnlyTheFirst()
    {
        ToQuestion();
        Press(KeyCode.X);
        Assert.Equal("Porque no intentas usar numeros?", dialogue.texto.text);
        Assert.True(dialogue.sexo.activeSelf);
        Press(KeyCode.Alpha1);
        Press(KeyCode.Alpha3);
        Assert.Equal("Asi que eres un hombre", dialogue.texto.text);
        Press(KeyCode.X);
        Assert.False(dialogue.sexo.activeSelf);
        Assert.Equal("Supongo que quieres salir", dialogue.texto.text);
    }

    [Fact]
    public void TwoPicksOneOfTheAnswersAtRandom()
    {
        ToQuestion();
        Press(KeyCode.Alpha2);
        // Either answer passes, as the choice is random.
        Assert.Contains(dialogue.texto.text, new[] { "Escogere por ti eres un hombre", "Escogere por ti eres una mujer" });
    }

    [Fact]
    public void TheLastXHandsOverMovementAndOpensTheDoors()
    {
        ToLastStep();
        var doors = new[] { dialogue.door1, dialogue.door2, dialogue.door3, dialogue.door4 };
        Assert.Equal("Ve a una puerta donde no este yo", dialogue.texto.text);
        Assert.True(doors.All(d => d.gameObject.activeSelf) && !dialogue.movesc.enabled);
        Press(KeyCode.X);
        Assert.True(doors.All(d => !d.gameObject.activeSelf) && dialogue.movesc.enabled);
    }

    [Fact]
    public void ArrowsMoveThePlayerOnlyAfterTheDialogue()
    {
        var player = dialogue.movesc.transform;
        Press(KeyCode.RightArrow);
        // Still zero, because the player's MoveScript starts disabled, as the first test checks.
        Assert.Equal(0, player.position.x);
        ToLastStep();
        Press(KeyCode.X);
        Press(KeyCode.RightArrow);
        // The right arrow alone sets only the horizontal axis, so y stays 0.
        Assert.True(player.position.x > 0 && player.position.y == 0);
    }

    [Fact]
    public void FoodSpawnsOneOfEachPrefabInsideTheBox()
    {
        Engine.Play(Engine.Step);
        foreach (var prefab in food.obj)
        {
            // Assert.Single fails when a prefab has no clone or more than one.
            var clone = Assert.Single(Engine.objects, o => o.name == prefab.name + "(Clone)").transform.position;
            Assert.InRange(clone.x, food.miny.transform.position.x, food.maxy.transform.position.x);
            Assert.InRange(clone.y, food.miny.transform.position.y, food.maxy.transform.position.y);
            Assert.Equal(food.transform.position.z, clone.z);
        }
    }
}
