/*
 * Shows one shop item at a time by name and cost in two GUIText labels. Left and right touches
 * step through the items with wraparound, and a purchase spends the player's points on an item not
 * yet owned. items and costs are parallel arrays indexed by current.
 */
using UnityEngine;

/// <summary>
/// The shop's items, the guns the player can own. TouchedArrow and TouchedPurchase message it.
/// </summary>
[System.Serializable]
public class ShopHandler : MonoBehaviour
{
	public GameObject itemName;
	
	public GameObject cost;
	
	public string[] items = { "MP40", "SPAS12" };
	
	public int[] costs = { 500, 1000 };
	
	public int current;
	
	public virtual void Start()
	{
		ShowItem();
	}
	
	public virtual void TouchedLeft()
	{
		// Adding Length - 1 rather than subtracting keeps the remainder non-negative: from 0 with
		// two items, (0 + 1) % 2 gives 1.
		current = (current + items.Length - 1) % items.Length;
		ShowItem();
	}
	
	public virtual void TouchedRight()
	{
		current = (current + 1) % items.Length;
		ShowItem();
	}
	
	public virtual void TouchedPurchase()
	{
		PlayerVars scriptPlayer = (PlayerVars)GameObject.Find("First Person Controller").GetComponent(typeof(PlayerVars));
		bool owned = items[current] == "MP40" ? scriptPlayer.mp40 : scriptPlayer.spas12;
		if (!owned && scriptPlayer.points >= costs[current])
		{
			scriptPlayer.points = scriptPlayer.points - costs[current];
			if (items[current] == "MP40") scriptPlayer.mp40 = true;
			else scriptPlayer.spas12 = true;
		}
	}
	
	void ShowItem()
	{
		itemName.guiText.text = items[current];
		cost.guiText.text = costs[current] + " points";
	}
}
