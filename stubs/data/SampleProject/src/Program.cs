/// <summary>
/// Prints a single fixed line to the console and exits.
/// </summary>
class Program
{
    static void Main()
    {
        System.Console.WriteLine("Sample");
    }
}
