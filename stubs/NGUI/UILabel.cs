// Stands in for NGUI's label: only the text these scripts set.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text;
}
