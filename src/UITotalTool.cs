/*
 * Shows how many of one tool the user has in this object's UILabel, choosing the tool from the
 * name of its grandparent object.
 */
using UnityEngine;

public class UITotalTool : MonoBehaviour
{
    void Awake ()
	{
        // Registration is in Awake, so it happens even when Start skips the first refresh.
        NotificationCenter.DefaultCenter.AddObserver(this, NotificationConstant.UI_REFRESH_TOOL_COUNT);	
	}

	void Start ()
	{
        // Under an object named "Prefanb", the initial fill is skipped.
        if (transform.parent.parent.parent.name == "Prefanb")
        {
            return;
        }

        RefreshToolCount ();
	}

	void Update ()
	{
	
	}
	
	void RefreshToolCount(){
        string _index = transform.parent.parent.gameObject.name;
        // Names "0" to "3" pick a specific tool; any other name falls back to SHIELD.
        TOOL_TYPE _type = TOOL_TYPE.SHIELD;
        if (_index == "0")
        {
            _type = TOOL_TYPE.DIE_RUSH;
        }
        else if (_index == "1")
        {
            _type = TOOL_TYPE.SCORE_MULTIPLIER_UP;
        }
        else if (_index == "2")
        {
            _type = TOOL_TYPE.PET_ADDITION;
        }
        else if (_index == "3")
        {
            _type = TOOL_TYPE.TAIL_ADDITION;
        }
        
        int _count = ServiceFactory.SharedFactory.GetToolService().GetToolCount(_type);
        gameObject.GetComponent<UILabel> ().text = string.Empty + _count;
	}

}
