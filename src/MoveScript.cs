using UnityEngine;

/// <summary>
/// Moves the player with the arrow keys; Scena1Script keeps it disabled until the dialogue ends.
/// </summary>
public class MoveScript : MonoBehaviour {
    public float speed = 5;

    // Update is called once per frame
    void Update() {
        transform.Translate(Input.GetAxisRaw("Horizontal") * speed * Time.deltaTime,
            Input.GetAxisRaw("Vertical") * speed * Time.deltaTime, 0);
    }
}
