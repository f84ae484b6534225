using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The stickers applied on the painting screen.
/// </summary>
public class StikerManager : MonoBehaviour
{
    public List<StikerItem> stikeri = new List<StikerItem>();

    public void AddSticker(StikerItem item)
    {
        stikeri.Add(item);
    }
}
