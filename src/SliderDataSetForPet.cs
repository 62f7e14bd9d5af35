/*
 * Prepares a pet slot's small model: stops its SwitchLaneParticleTurner and Animator, moves a
 * nested child to layer 8 and sets its rotation to yaw -180.
 */
using UnityEngine;

public class SliderDataSetForPet : SliderItemDataSet {

    public override void ResetModel(GameObject model, GameObject parentModel)
    {
        model.transform.GetChild(0).GetChild(0).GetComponent<SwitchLaneParticleTurner>().enabled = false;
        model.transform.GetChild(0).GetChild(0).GetChild(0).GetComponent<Animator>().enabled = false;
        model.transform.GetChild(0).GetChild(0).GetChild(0).GetChild(1).gameObject.layer = 8;
        model.transform.eulerAngles = new Vector3(0,-180,0);
    }
}
