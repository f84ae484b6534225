public class Interfejs
{
    // Shared by all cards: which ad prefab the next ad place shows.
    public static int counter;
}
