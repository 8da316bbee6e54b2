/*
 * Places one copy of each prefab in obj at a random point inside the rectangle spanned by the miny
 * and maxy objects, at this object's depth, and on the first frame starts a coroutine that only
 * waits one second.
 */
using UnityEngine;
using System.Collections;

public class spawnfood : MonoBehaviour {
    public GameObject sombra;
    public GameObject[] obj;
    public GameObject maxy, miny;
    public IEnumerator shadow;
    private bool first = true;

    // Use this for initialization
    void Start()
    {
        shadow = ChangeSombra();
        for (int q = 0; q < obj.Length; q++)
        {
            Instantiate(obj[q], new Vector3(Random.Range(miny.transform.position.x, maxy.transform.position.x),
            Random.Range(miny.transform.position.y, maxy.transform.position.y),
            transform.position.z), Quaternion.identity);
        }
    }

    // Update is called once per frame
    void Update() {
        if (first)
        {
            StartCoroutine(shadow);
            first = false;
        }
    }

    IEnumerator ChangeSombra()
    {
        yield return new WaitForSeconds(1);
        StopCoroutine(shadow);
    } 
}
