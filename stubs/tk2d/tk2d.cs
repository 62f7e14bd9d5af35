// Stands in for 2D Toolkit (tk2d): tk2dUIItem is a touchable rectangle (x, y, width, height in screen
// pixels, from its object's position), tk2dUIManager.RaycastForUIItem finds the topmost (latest created)
// active, enabled item holding a point, and tk2dBaseSprite shows one sprite of a list of names by id
// (nothing is drawn).
using System.Collections.Generic;
using UnityEngine;

public class tk2dSpriteCollectionData : MonoBehaviour { }

public class tk2dSpriteDefinition
{
	public string name;
}

public class tk2dBaseSprite : MonoBehaviour
{
	// The sprite collection's names; a sprite id is an index into it.
	public string[] spriteNames = new string[0];
	public int spriteId;

	public tk2dSpriteDefinition CurrentSprite {
		get { return new tk2dSpriteDefinition { name = spriteId >= 0 && spriteId < spriteNames.Length ? spriteNames[spriteId] : null }; }
	}

	// Like tk2d, an unknown name gives id 0.
	public int GetSpriteIdByName(string spriteName)
	{
		int id = System.Array.IndexOf(spriteNames, spriteName);
		return id < 0 ? 0 : id;
	}
}

public class tk2dUIItem : MonoBehaviour
{
	internal static readonly List<tk2dUIItem> items = new List<tk2dUIItem>();

	// Rectangle that takes touches, relative to the object's world position as a collider moves with its
	// object (pixels, origin bottom-left like Input.mousePosition).
	public float x, y, width, height;

	void Awake() { items.Add(this); }
	void OnDestroy() { items.Remove(this); }
}

public class tk2dUIManager : MonoBehaviour
{
	static tk2dUIManager instance;

	public static tk2dUIManager Instance {
		get {
			if (!instance) instance = new GameObject("tk2dUIManager").AddComponent<tk2dUIManager>();
			return instance;
		}
	}

	public tk2dUIItem RaycastForUIItem(Vector2 point)
	{
		for (int i = tk2dUIItem.items.Count - 1; i >= 0; i--) {
			tk2dUIItem it = tk2dUIItem.items[i];
			if (!it || !it.enabled || !it.gameObject.activeInHierarchy) continue;
			Vector3 at = it.transform.position;
			if (point.x >= at.x + it.x && point.x < at.x + it.x + it.width && point.y >= at.y + it.y && point.y < at.y + it.y + it.height)
				return it;
		}
		return null;
	}
}
