/*
 * An empty component marked to run in edit mode; its Awake does nothing.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Audios : MonoBehaviour {
    void Awake() {
    }
}
