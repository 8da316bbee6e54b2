/*
 * Runs a scripted intro dialogue. On the first frame, player movement is switched off and a
 * coroutine plays six footstep sounds half a second apart, then opens the first conversation
 * stage. Update polls one boolean flag per stage. While a flag is set, the first frame with
 * playsound true shows the text box, plays a sound and writes the line, and a later release of X
 * starts ChangeTexto to hide the box and, after 0.2 seconds, move on to the next flag. The fourth
 * stage needs a number-key answer before X advances it, and the sixth re-enables movement and
 * opens four doors.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Scena1Script : MonoBehaviour {
    public GameObject sombra;
    /// <summary>
    /// caminar holds the footstep coroutine built in Start so Update can start it once; Hablar
    /// holds the most recently started ChangeTexto coroutine.
    /// </summary>
    public IEnumerator caminar, Hablar;
    public MoveScript movesc;
    public Text texto;
    public GameObject imagentext;
    public GameObject teclado;
    public GameObject sexo;
    /// <summary>
    /// playsound tells the active stage to run its one-time setup (sound, text, UI) on the next
    /// frame; each conversaN marks one dialogue stage; continua records that the fourth stage's
    /// question has been answered.
    /// </summary>
    private bool playsound, conversa1,conversa2,conversa3,conversa4,conversa5,conversa6,conversa7,conversa8,conversa9,continua;
    public DoorScript door1, door2, door3, door4;
    /// <summary>
    /// Stays true until the first Update, which starts the intro sequence once and then clears it.
    /// </summary>
    public bool first = true;

    // Use this for initialization
    void Start() {
        caminar = MoveSoundP();
        imagentext.SetActive(false);
        sombra.SetActive(false);
    }

    // Update is called once per frame
    void Update() {
        if (first)
        {
            // Movement stays off through the dialogue until the sixth stage turns it back on.
            movesc.enabled = false;
            StartCoroutine(caminar);
            first = false;
        }
        if (conversa1)
        {
            // playsound is cleared at once so the setup of each stage runs on only one frame.
            if (playsound)
            {
                imagentext.SetActive(true);
                SoundEffectsHelper.Instance.MakeNesSound6Sound();
                playsound = false;
                texto.text = "Hey !!!";
                sombra.SetActive(true);
            }
            if (Input.GetKeyUp(KeyCode.X))
            {
                Hablar = ChangeTexto(1);
                StartCoroutine(Hablar);
            }
        }
        if (conversa2)
        {
            if (playsound)
            {
                imagentext.SetActive(true);
                SoundEffectsHelper.Instance.MakeNesSound5Sound();
                playsound = false;
                texto.text = "Quien eres??";
                // teclado is shown only during this stage and is hidden when X moves past it.
                teclado.SetActive(true);
            }
            if (Input.GetKeyUp(KeyCode.X))
            {
                Hablar = ChangeTexto(2);
                StartCoroutine(Hablar);
                teclado.SetActive(false);
            }
        }
        if (conversa3)
        {
            if (playsound)
            {
                imagentext.SetActive(true);
                SoundEffectsHelper.Instance.MakeNesSound0Sound();
                playsound = false;
                texto.text = "Bueno no importa";
            }
            if (Input.GetKeyUp(KeyCode.X))
            {
                Hablar = ChangeTexto(3);
                StartCoroutine(Hablar);
            }
        }
        if (conversa4)
        {
            if (playsound)
            {
                sexo.SetActive(true);
                imagentext.SetActive(true);
                SoundEffectsHelper.Instance.MakeNesSound5Sound();
                playsound = false;
                texto.text = "Eres Hombre o mujer?";
            }
            if (Input.GetKeyUp(KeyCode.X))
            {
                // Pressing X before any number key keeps the stage open and shows a hint instead
                // of advancing.
                if (!continua)
                {
                    SoundEffectsHelper.Instance.MakeNesSound10Sound();
                    texto.text = "Porque no intentas usar numeros?";
                }
                else
                {
                    sexo.SetActive(false);
                    Hablar = ChangeTexto(4);
                    StartCoroutine(Hablar);
                }
            }
            // Each number key counts only while no answer has been given, so the first one pressed
            // fixes the reply and later presses do nothing.
            if (Input.GetKeyUp(KeyCode.Alpha1) && !continua)
            {
                SoundEffectsHelper.Instance.MakeNesSound14Sound();
                texto.text = "Asi que eres un hombre";
                continua = true;
            }
            if (Input.GetKeyUp(KeyCode.Alpha2) && !continua)
            {
                SoundEffectsHelper.Instance.MakeNesSound16Sound();
                // The integer overload of Random.Range excludes its upper bound, so q is 1 or 2
                // and one of the two lines below is always chosen.
                int q = Random.Range(1, 3);
                if (q == 1)
                {
                    texto.text = "Escogere por ti eres un hombre";
                }
                if (q == 2)
                {
                    texto.text = "Escogere por ti eres una mujer";
                }
                continua = true;
            }
            if (Input.GetKeyUp(KeyCode.Alpha3) && !continua)
            {
                SoundEffectsHelper.Instance.MakeNesSound14Sound();
                texto.text = "Asi que eres una mujer";
                continua = true;
            }
        }
        if (conversa5)
        {
            if (playsound)
            {
                imagentext.SetActive(true);
                SoundEffectsHelper.Instance.MakeNesSound11Sound();
                playsound = false;
                texto.text = "Supongo que quieres salir";
            }
            if (Input.GetKeyUp(KeyCode.X))
            {
                Hablar = ChangeTexto(5);
                StartCoroutine(Hablar);
            }
        }
        if (conversa6)
        {
            if (playsound)
            {
                imagentext.SetActive(true);
                SoundEffectsHelper.Instance.MakeNesSound3Sound();
                playsound = false;
                texto.text = "Ve a una puerta donde no este yo";
            }
            if (Input.GetKeyUp(KeyCode.X))
            {
                Hablar = ChangeTexto(6);
                StartCoroutine(Hablar);
                // Finishing this stage hands control back to the player and opens all four doors.
                movesc.enabled = true;
                door1.abrir();
                door2.abrir();
                door3.abrir();
                door4.abrir();
            }
        }
    }

    /// <summary>
    /// Clears and hides the text box, waits 0.2 seconds, then clears the flag of the given stage
    /// and sets the next one, with playsound set so the new stage runs its setup; for example
    /// ChangeTexto(4) clears conversa4 and sets conversa5.
    /// </summary>
    IEnumerator ChangeTexto(int conversa)
    {
        texto.text = string.Empty;
        imagentext.SetActive(false);
        // The current stage's flag stays set during this pause, so the next stage begins only
        // after it.
        yield return new WaitForSeconds(0.2f);
        playsound = true;
        switch (conversa)
        {
            case 1:
                conversa1 = false;
                conversa2 = true;
                break;
            case 2:
                conversa2 = false;
                conversa3 = true;
                break;
            case 3:
                conversa3 = false;
                conversa4 = true;
                break;
            case 4:
                conversa4 = false;
                conversa5 = true;
                break;
            case 5:
                conversa5 = false;
                conversa6 = true;
                break;
            case 6:
                conversa6 = false;
                conversa7 = true;
                break;
            case 7:
                conversa7 = false;
                conversa8 = true;
                break;
            case 8:
                conversa8 = false;
                conversa9 = true;
                break;
            // Any other number leaves every stage flag unchanged.
            default:
                break;
        }
        StopCoroutine(Hablar);
    }

    /// <summary>
    /// Plays six step sounds 0.5 seconds apart, about three seconds in all, then sets conversa1 and
    /// playsound to open the first stage; the loop body ends in yield break, so it runs once.
    /// </summary>
    IEnumerator MoveSoundP()
    {
        while (true)
        {
            SoundEffectsHelper.Instance.MakeStepEnemySound();
            yield return new WaitForSeconds(0.5f);
            SoundEffectsHelper.Instance.MakeStepEnemySound();
            yield return new WaitForSeconds(0.5f);
            SoundEffectsHelper.Instance.MakeStepEnemySound();
            yield return new WaitForSeconds(0.5f);
            SoundEffectsHelper.Instance.MakeStepEnemySound();
            yield return new WaitForSeconds(0.5f);
            SoundEffectsHelper.Instance.MakeStepEnemySound();
            yield return new WaitForSeconds(0.5f);
            SoundEffectsHelper.Instance.MakeStepEnemySound();
            yield return new WaitForSeconds(0.5f);
            conversa1 = true;
            playsound = true;
            StopCoroutine(caminar);
            yield break;
        }
    }
}
