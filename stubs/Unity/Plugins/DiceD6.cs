// Stand-in for the dice plug-in's Die_d6: the face comes from UnityEngine.Random when first read.
using UnityEngine;

public class Die_d6 : MonoBehaviour {
	int v;
	public int value { get { if (v == 0) v = Random.Range(1, 7); return v; } }
}
