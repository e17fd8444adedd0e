// Builds the game scene "second".
public static class SecondScene
{
    public static void Build()
    {
    }
}
