using UnityEngine;

/// <summary>
/// A closed door of the room; abrir opens it by taking the door away.
/// </summary>
public class DoorScript : MonoBehaviour {
    public void abrir() {
        gameObject.SetActive(false);
    }
}
