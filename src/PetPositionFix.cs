/*
 * Spawns the player's pet model under the player, either the chosen pet or a tutorial pet when the
 * guide is at its first step.
 */
using UnityEngine;

public class PetPositionFix : MonoBehaviour {


	public void SetupPetPosition()
	{
		// Falls back to pet 100 when none is chosen, then reads that default pet back.
		Pet usedPet = ServiceFactory.SharedFactory.GetPetDataService().GetUsedPet();
		if (usedPet == null) {
			ServiceFactory.SharedFactory.GetPetDataService().SetDefaultPet(100);
			usedPet = ServiceFactory.SharedFactory.GetPetDataService().GetDefaultPet();

		}
        // fake dog for inital tutorial
        bool firstPlay = ServiceFactory.SharedFactory.GetGuideService().GetGuideIndex() == 0;
		// The tutorial branch never reads usedPet, so it runs even if no default pet came back.
		if (usedPet != null || firstPlay) {
			GameObject petContainer = new GameObject("petContainer");
			// Precondition: the player needs at least four children, or GetChild(3) throws.
			petContainer.transform.parent = Player.sharedPlayer().transform.GetChild(3);
			petContainer.transform.localPosition = Vector3.zero;
            
			GameObject pet;
            if (firstPlay)
            {
                pet = (GameObject)GameObject.Instantiate(Resources.Load("pets/pet100"));
            }
            else
            {
                // The prefab path comes from the pet id, so id 100 loads pets/pet100.
                pet = (GameObject)GameObject.Instantiate(Resources.Load("pets/pet" + usedPet.id));
            }
			
			pet.transform.parent = petContainer.transform;
			pet.transform.localPosition = new Vector3(-0.99f, 0.75f, -1.15f);
		}

	}
	
}
