/*
 * Empty MonoBehaviour; attaching it adds only a component type, no behavior.
 */
using UnityEngine;

public class TailContainerButton : MonoBehaviour {
}
