namespace AssemblyCSharp
{
    /// <summary>
    /// The current run's score; GUIManager clears it when the scene starts.
    /// </summary>
    public class StaticClass
    {
        public static float score;
    }
}
