namespace Mapa
{
    /// <summary>
    /// Pakiet mapy do pobrania (element listy Download.Package).
    /// </summary>
    public class Pakiet
    {
    }
}
