using UnityEngine;

/// <summary>
/// A pattern shelf of the painting screen: holds a pattern and shows it on its Quad as the thumb
/// does.
/// </summary>
public class Patern : MonoBehaviour
{
    public PaternItem dataItem;

    public void SetPatern(PaternItem item)
    {
        dataItem = item;
        Material m = transform.FindChild("Quad").GetComponent<Renderer>().material;
        m.SetColor("_node_7", item.mainColor);
        m.SetTextureScale("_node_2", new Vector2(0.1f, 0.1f));
        m.SetTextureOffset("_node_2", new Vector2((0.25f * item.texOffsetX + 0.075f), (0.25f * item.texOffsetY + 0.075f)));
    }
}
