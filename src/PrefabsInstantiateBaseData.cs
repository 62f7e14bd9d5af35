/*
 * Resource paths and the card or pet that one slider slot is built from.
 */
using System;

public class PrefabsInstantiateBaseData
{
    public String offsetPrefabName;
    public String modelPrefabName;
	public Card card;
	public Pet pet;
}
