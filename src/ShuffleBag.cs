using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A bag that holds each item as many times as it was added. Next draws one at random and does
/// not put it back; once the bag is empty it is filled again with everything added, so every full
/// round of draws holds each item exactly as often as it was added.
/// </summary>
public class ShuffleBag<T> {

	private List<T> items = new List<T>();
	private List<T> bag = new List<T>();

	public T Current { get; private set; }

	public void Add(T item, int amount){
		for(int i = 0; i < amount; i++){
			items.Add(item);
			bag.Add(item);
		}
	}

	public T Next(){
		if(bag.Count == 0){
			bag.AddRange(items);
		}
		int index = Random.Range(0, bag.Count);
		Current = bag[index];
		bag.RemoveAt(index);
		return Current;
	}
}
