/*
 * Empty CommonModel subclass for loading; adds no state or behaviour.
 */
using UnityEngine;

public class LoadingModel : CommonModel {

	public LoadingModel()
	{
	}
}
