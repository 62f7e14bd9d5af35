/*
 * Forwards the start request to the ToolControler on the parent, which must have one.
 */
using UnityEngine;

public class ToolPageButton : MonoBehaviour
{	
	void Start () {
	
	}

    void StartGameNormal()
    {
        transform.parent.GetComponent<ToolControler>().StartGameNormal();
    }
}
