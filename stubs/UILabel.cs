// Stand-in for NGUI's UILabel: a label's text and colour, kept for whoever reads them; nothing is
// drawn.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text;
	public Color color = new Color(1f, 1f, 1f, 1f);
}
