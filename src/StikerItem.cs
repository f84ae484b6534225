/// <summary>
/// A sticker of the catalogue, shown with the sprite "Stikeri/<id>"; price 0 marks an owned one.
/// </summary>
public class StikerItem
{
    public string idStiker;
    public int price;
}
