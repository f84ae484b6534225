using UnityEngine;

/// <summary>
/// Holds a sticker and shows its sprite "Stikeri/<id>".
/// </summary>
public class Stiker : MonoBehaviour
{
    public StikerItem dataItem;

    public void SetStiker(StikerItem item)
    {
        dataItem = item;
        GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Stikeri/" + item.idStiker);
    }
}
