/*
 * A MonoBehaviour component whose Start and Update bodies have no statements.
 */
using UnityEngine;
using UnityEngine.Rendering;

public class Sorting : MonoBehaviour {
    private void Start () {
    }

    private void Update () {
    }
}
