/*
 * Keeps the pet catalogue and the player's pet progress. The constructor loads pet definitions
 * from the PetData JSON resource and fills each Pet's level and owned flag from persisted
 * PlayerPrefs values. It then reads purchase entries from the tab- or space-separated buyPetData
 * resource. Random draws, purchases and upgrades change the shared Pet objects in the pets list
 * and write the same change to PlayerPrefs, under keys made of a prefix plus the pet id, so later
 * lookups and the next run see it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using PreviewLabs;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class PetService:IPetService
{
	//宠物的拥有状况
	public static string PET_OWN_KEY = "PET_OWN_KEY";
	//宠物的等级
	public static string PET_LEVEL_KEY = "PET_LEVEL_KEY";
	//选用的宠物id
	public static string USED_PET_ID_KEY = "USED_PET_ID_KEY";
	
	//宠物集
	IList<Pet> pets;
	//宠物购买数据集
	List<BuyPetData> buyPetsData;
	//默认用的宠物id
	int defaultPetId = -1;
	
	public IGameDataService gameDataService = new GameDataService();
	
	public PetService()
	{
		TextAsset file = (TextAsset)Resources.Load("PetData");

		JsonData objs = JsonMapper.ToObject(file.ToString());
		
		IList<Pet> result = new List<Pet>();
		for (int i = 0; i < objs.Count; i++) {
			string petName = objs [i] ["name"].ToString ();
			int petId = int.Parse (objs [i] ["id"].ToString ());
			int quality = int.Parse (objs [i] ["star"].ToString ());
			string desc = objs [i] ["desc"].ToString ();
			string model = objs [i] ["3dmodel"].ToString ();
			string image = objs [i] ["image"].ToString ();
			JsonData skills = objs [i] ["skills"];
			Pet p = new Pet();
			p.name = petName;
			p.id = petId;
			// Reading a pet's level and owned status also stores defaults (level 1, not owned) for
			// any pet seen for the first time.
			p.level = this.GetPetLevel(p.id);
			p.quality = quality;
			p.owned = this.GetPetOwnedStatus(p.id);
			p.desc = desc;
			p.model = model;
			p.image = image;
			p.skills = skills;
			result.Add (p);
		}
		pets = result;
		// Pet id 0 is marked owned on every construction, so PetData must contain a pet with id 0;
		// otherwise GetPet returns null here.
		this.OwnPet (0);
		
		
		buyPetsData = new List<BuyPetData>();
		TextAsset buyPetFile = (TextAsset)Resources.Load("buyPetData"); 
		string[] dataLines = buyPetFile.text.Split ('\n');
		
		for (int i = 1; i < dataLines.Length; i++)
		{
			if(dataLines[i].Trim().Length == 0)
			{
				break;
			}
			string[] dataValues = dataLines [i].Split ('\t',' ');
			dataValues = DeleteStringBlank.DeleteBlank(dataValues);
			BuyPetData data = new BuyPetData ();
			data.id = int.Parse (dataValues [0]);
			data.buyCount = int.Parse (dataValues [2]);
			data.buyType = int.Parse (dataValues [3]);
			buyPetsData.Add(data);
		}
	}
	
	public BuyPetData GetBuyDataWithId (int petId)
	{
		foreach (BuyPetData d in buyPetsData) {
			if(d.id == petId)
				return d;
		}
		return null;
	}
	
	/// <summary>
	/// Linear search by id over the loaded list; returns null when no pet has that id.
	/// </summary>
	public Pet GetPet (int petId)
	{
		for (int i = 0; i < pets.Count; i++) {
			if(pets[i].id == petId)
				return pets[i];
		}
		return null;
	}
	
	/// <summary>
	/// Converts each JsonData skill entry to its string form. Returns null when no pet has been
	/// chosen with UsePet.
	/// </summary>
	public string[] GetNowUsedPetSkills ()
	{
		Pet p = this.GetUsedPet();
		if(p != null)
		{
			string[] ss = new string[p.skills.Count];
			for(int i = 0; i < p.skills.Count; i ++)
			{
				ss[i] = p.skills[i].ToString();
			}
			return ss;
		}

		return null;
	}
	
	public IList<Pet> GetAllPets ()
	{
		return pets;
	}
	
	public string[] GetPetSkillsWithID (int id)
	{
		Pet p = this.GetPet(id);
		if(p != null)
		{
			string[] ss = new string[p.skills.Count];
			for(int i = 0; i < p.skills.Count; i ++)
			{
				ss[i] = p.skills[i].ToString();
			}
			return ss;
		}
		return null;
	}
	
	/// <summary>
	/// A draw either unlocks the pet or, if it is already owned, tries to upgrade it.
	/// </summary>
	public Pet BuyPetSet(bool ishighQuality)
	{
		Pet result;
		float[] buyPetProbability;
		if (ishighQuality) {
			buyPetProbability = this.gameDataService.GetBuyPetDiamondProbability ();
		} else {
			buyPetProbability = this.gameDataService.GetBuyPetCoinProbability ();
		}

		// RandomPet returns an index into the probability table, and that index is used directly
		// as the pet id.
		result = this.GetPet(this.RandomPet (buyPetProbability));
		if(result.owned)
		{
			this.UpgradePet(result.id);
		}else
		{
			this.OwnPet(result.id);
		}
		
		return result;
	}
	
	/// <summary>
	/// Treats the table as ascending cumulative thresholds on a 0 to 100 scale. With {50, 80, 100},
	/// a roll of 65 lies in (50, 80] and gives 1. Returns -1 and logs an error when no interval
	/// contains the roll.
	/// </summary>
	private int RandomPet(float[] buyPetProbability)
	{
		float ranPro = Random.value * 100;
		int result = -1;
		if (ranPro <= buyPetProbability[0]) {
			result = 0;
		} else {
			for (int i = 1; i < buyPetProbability.Length; i++) {
				if(ranPro > buyPetProbability[i-1] && ranPro <= buyPetProbability[i])
				{
					result = i;
				}
			}
		}
		
		if(result == -1)
			Debug.LogError("imposible probability");
		return result;
	}
	
	public void BuyTargetPet(int targetId)
	{
		Pet p = this.GetPet (targetId);
		if(p.owned)
		{
			this.UpgradePet(targetId);
		}else
		{
			this.OwnPet(targetId);
		}
	}
	
	public void UpgradePet(int petId)
	{
		// A level rises only while it is below the top level for the pet's quality. The new level
		// is persisted and reported to the task service as pet-upgrade progress.
		if (this.CanGoToNextLevel (petId)) {
			Pet p = this.GetPet(petId);
			p.level ++;
			SetPetLevel(petId, p.level);
			ServiceFactory.SharedFactory.GetTaskService().OnKPIChanged(TaskService.TARGET_TYPE_PET_UPGRADE, p.level);
		} else {
			Debug.Log("level max");
		}
	}
	
	private void OwnPet(int petId)
	{
		Pet p = this.GetPet(petId);
		p.owned = true;
		this.SetPetOwnedStatus(petId, p.owned);
	}
	
	public bool CanGoToNextLevel(int petId)
	{
		if(this.GetPet (petId).level >= this.gameDataService.GetPetTopLevelForQuality (this.GetPet(petId).quality))
		{
			return false;
		}
		return true;
	}
	
	public Pet GetUsedPet()
	{
		if(!PlayerPrefs.HasKey(USED_PET_ID_KEY))
		{
			return null;
		}
		return GetPet(PlayerPrefs.GetInt(USED_PET_ID_KEY));
	}
	
	public void UsePet(int petId)
	{
		PlayerPrefs.SetInt(USED_PET_ID_KEY, petId, true);
	}
	
	public void SetDefaultPet(int petId)
	{
		this.defaultPetId = petId;
	}
	
	public Pet GetDefaultPet()
	{
		// -1 means no default has been set, so the first pet in PetData order is used instead.
		if(defaultPetId == -1)
		{
			return this.GetAllPets()[0];
		}
		return GetPet(defaultPetId);
	}
	
	public void SetPetOwnedStatus(int petId, bool owned)
	{
		// Keys are the prefix followed by the id, e.g. PET_OWN_KEY3 for pet 3.
		string key = PET_OWN_KEY + petId.ToString();
		PlayerPrefs.SetBool(key, owned, true);
	}
	
	public bool GetPetOwnedStatus(int petId)
	{
		string key = PET_OWN_KEY + petId.ToString();
		if(!PlayerPrefs.HasKey(key))
		{
			PlayerPrefs.SetBool(key, false, true);
		}
		return PlayerPrefs.GetBool(key);
	}
	
	public void SetPetLevel(int petId, int level)
	{
		string key = PET_LEVEL_KEY + petId.ToString();
		PlayerPrefs.SetInt(key, level, true);
	}
	
	public int GetPetLevel(int petId)
	{
		string key = PET_LEVEL_KEY + petId.ToString();
		if(!PlayerPrefs.HasKey(key))
		{
			PlayerPrefs.SetInt(key, 1, true);
		}
		return PlayerPrefs.GetInt(key);
	}
}
