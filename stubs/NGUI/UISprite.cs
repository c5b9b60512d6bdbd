// Stand-in for UISprite (NGUI): an atlas sprite widget; the scripts only use its GameObject.
using UnityEngine;

public class UISprite : UIWidget
{
}
