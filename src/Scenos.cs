/// <summary>
/// Serializable arrays, which UiControl indexes by menu then level.
/// </summary>
[System.Serializable]
public class Scenos
{
    public int[] lygis;
    public string[] pavadinimas;
}

[System.Serializable]
public class costumMeniu
{
    public int[] meniu;
   
}
