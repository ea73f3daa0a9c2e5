/*
 * Declares a component with no members, so it adds nothing beyond being attachable to an object.
 */
using UnityEngine;

public class PickPoint : MonoBehaviour {
}
