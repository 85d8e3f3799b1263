/*
 * Item data that also carries a string-keyed map of nested ItemData entries.
 */
using UnityEngine;
using System.Collections.Generic;

// fieldアイテムクラス
public class FieldItemData : ItemData {
	public Dictionary<string,ItemData> filed_item_data = new Dictionary<string, ItemData>();
}
