/// <summary>
/// Groups Entitas systems under one type; neither constructor does anything, and the name argument
/// goes unused.
/// </summary>
public class Feature : Entitas.Systems
{
    public Feature(string name)
    {
    }

    public Feature()
    {
    }
}
