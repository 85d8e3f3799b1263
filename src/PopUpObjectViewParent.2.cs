using UnityEngine;

public class PopUpObjectViewParent : MonoBehaviour 
{
}
