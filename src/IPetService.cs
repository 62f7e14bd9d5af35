using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Pet ownership, level and selection, keyed by pet id.
/// </summary>
public interface IPetService {

    Pet GetPet(int petId);

    /// <summary>
    /// Gets all pets.
    /// </summary>
    /// <returns>The all pets.</returns>
    IList<Pet> GetAllPets();

    /// <summary>
    /// Buys the pet set.
    /// </summary>
    /// <returns>The pet set.</returns>
    /// <param name="ishighQuality">If set to <c>true</c> ishigh quality.</param>
    Pet BuyPetSet(bool ishighQuality);

    /// <summary>
    /// Buys by id, unlike BuyPetSet, which returns whichever pet it yields.
    /// </summary>
    void BuyTargetPet(int targetId);

    /// <summary>
    /// Upgrades the pet.
    /// </summary>
    /// <param name="petId">Pet identifier.</param>
    void UpgradePet(int petId);
    /// <summary>
    /// Sets the default pet.
    /// </summary>
    /// <param name="petId">Pet identifier.</param>
    void SetDefaultPet(int petId);

    /// <summary>
    /// Gets the default pet.
    /// </summary>
    /// <returns>The default pet.</returns>
    Pet GetDefaultPet();

    /// <summary>
    /// Used and default pet are separate selections with their own setters.
    /// </summary>
    Pet GetUsedPet();

    void UsePet(int petId);

    /// <summary>
    /// Ownership and level can be set directly by id, apart from the buy and upgrade paths.
    /// </summary>
    void SetPetOwnedStatus(int petId, bool owned);

    bool GetPetOwnedStatus(int petId);

    void SetPetLevel(int petId, int level);

    int GetPetLevel(int petId);

    /// <summary>
    /// Returns the purchase data for the given pet id.
    /// </summary>
    BuyPetData GetBuyDataWithId(int petId);

    /// <summary>
    /// 判断能否升级
    /// </summary>
    /// <returns><c>true</c>, if to next level was caned, <c>false</c> otherwise.</returns>
    /// <param name="petId">Pet identifier.</param>
    bool CanGoToNextLevel(int petId);

    /// <summary>
    /// Skills of the pet in use, while GetPetSkillsWithID looks up any pet by id.
    /// </summary>
    string[] GetNowUsedPetSkills();

    string[] GetPetSkillsWithID(int id);
}
